using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The neutral armies of the mission map: the one SzkieletNeutral (the encounter panel with both
/// sides' portraits, the fight and cancel buttons, the neutral unit table), an army to meet, the
/// wanderer with its target and an army behind a danger zone.
/// </summary>
public static partial class Sceny
{
    public static readonly Vector3 PozycjaNeutralnej = new Vector3(5.5f, 5.5f, 0), PozycjaWedrowca = new Vector3(8.5f, 5.5f, 0), PozycjaStrzezonej = new Vector3(8.5f, 7.5f, 0);

    /// <summary>The wanderer stands clear of the map's edges, so its first step, the frame the map opens, leads its target away from it.</summary>
    static void Neutralne()
    {
        SzkieletNeutral();
        Neutralna("NeutralArmii", PozycjaNeutralnej, 20);

        var wedrowiec = Neutralna("PoruszająceAI", PozycjaWedrowca, 10);
        var ai = wedrowiec.gameObject.AddComponent<PoruszająceAI>();
        ai.predkosc = 1;
        ai.target = Obiekt("TargetNeutral", PozycjaWedrowca).AddComponent<TargetNeutral>();
        ai.target.gameObject.layer = BezKlikniec;
        ai.target.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
        ai.target.myAi = ai;
        ai.target.kratka = Object.FindObjectOfType<MovementManager>().kratka;

        var strzezona = Neutralna("StrzezonaArmii", PozycjaStrzezonej, 10);
        var strefa = Obiekt("StrefaZagrożenia", strzezona.transform);
        strefa.layer = BezKlikniec;
        strefa.AddComponent<CircleCollider2D>().radius = 1.2f;
        strefa.AddComponent<StrefaZagrożenia>().armia = strzezona;
    }

    /// <summary>
    /// A neutral army at a place: its five squad slots, filled at its start from its supply and
    /// number of squads, and the battle field it fights on. Its collider meets a player army's
    /// "Interakcja" zone; tagged as a pickup, it clears the terrain tile under it.
    /// </summary>
    public static NeutralArmii Neutralna(string nazwa, Vector3 pozycja, int zaopatrzenie, int liczbaOddzialow = 5, int numerPola = 0, Transform rodzic = null)
    {
        var n = Skrypt<NeutralArmii>(nazwa, rodzic);
        n.transform.position = pozycja;
        n.tag = "Znajdzka";
        n.gameObject.AddComponent<SpriteRenderer>();
        n.gameObject.AddComponent<CircleCollider2D>().radius = 0.45f;
        n.zaopatrzenie = zaopatrzenie;
        n.liczbaOddziałow = liczbaOddzialow;
        n.numerPola = numerPola;
        n.jednostkaAtakujacy = new Image[5];
        n.jednostkaBroniacy = new Image[5];
        n.jednostkiNeutralne = Oddzialy(5, n.transform, Object.FindObjectOfType<Rozpoczecie>().netural);
        for (int i = 0; i < n.jednostkiNeutralne.Length; i++)
            n.jednostkiNeutralne[i].name = "jednostkiNeutralne[" + i + "]";
        return n;
    }

    /// <summary>The encounter panel all neutral armies share; it holds the map still while open.</summary>
    static void SzkieletNeutral()
    {
        var s = Skrypt<SzkieletNeutral>("SzkieletNeutral");
        s.panelSpotkania = Obiekt("panelSpotkania", s.transform, false);
        var p = s.panelSpotkania.transform;
        s.jednostkaAtakujacy = Portrety("jednostkaAtakujacy", p);
        s.jednostkaBroniacy = Portrety("jednostkaBroniacy", p);
        s.walka = Przycisk("walka", p, "Walka");
        s.walka.gameObject.AddComponent<PrzyciskDoBoju>().ja = s.walka;
        s.anulujWalki = Przycisk("anulujWalki", p, "Anuluj");
        s.global = Object.FindObjectOfType<Rozpoczecie>().netural;
        s.walki = Object.FindObjectOfType<ManadzerWalki>();
        s.muzyka = Object.FindObjectOfType<MusicManadzer>();
        s.manadzerTury = Object.FindObjectOfType<TurnAndGame>();
        var movMan = Object.FindObjectOfType<MovementManager>();
        movMan.interfejs = movMan.interfejs.Where(o => o).Append(s.panelSpotkania).ToArray();
    }

    /// <summary>A side's five portraits, each with its count.</summary>
    static Image[] Portrety(string pole, Transform rodzic)
    {
        var portrety = Tablica<Image>(pole, 5, rodzic);
        foreach (var portret in portrety)
            Napis("liczba", portret.transform);
        return portrety;
    }
}
