using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using static Budowa;

/// <summary>
/// The missions' goals: the win and loss screen, and each mission scene's own goal scripts, picked
/// by the scene being built: a training mission by its name, a chapter by its build index. Their
/// things keep to x 3..10, y 2..5 (off the buildings) and the tile east of the capital, clear of
/// the shared map's.
/// </summary>
public static partial class Sceny
{
    /// <summary>What each chapter is, as its entry on the start screen tells; the first three are the training missions.</summary>
    public static readonly string[] OpisyRozdzialow =
    {
        "Pokonaj wszystkie wrogie armie na mapie.", "Zbierz porozrzucane skarby.", "Pierwsze polowanie mlodego wodza.",
        "Oblezenie: pokonaj glowna armie wroga, zanim minie 25 tur.", "Odsiecz: oczysc wioski i glowna strefe, zanim skoncza sie tury.",
    };

    static readonly Action<MenadzerGracza>[] CeleMisji = { Eliminacja, Znajdzki, Polowanie, Oblezenie, Odsiecz };

    static readonly Vector3[] PozycjeZnajdzek = { new Vector3(5.5f, 3.5f, 0), new Vector3(7.5f, 3.5f, 0), new Vector3(9.5f, 3.5f, 0) };
    static readonly Vector3[] PozycjeJelonkow =
    {
        new Vector3(4.5f, 2.5f, 0), new Vector3(5.5f, 3.5f, 0), new Vector3(4.5f, 4.5f, 0),
        new Vector3(6.5f, 3.5f, 0), new Vector3(8.5f, 3.5f, 0), new Vector3(7.5f, 4.5f, 0),
    };
    /// <summary>East of the capital: the hunt's last army, the siege's main army, the relief's main zone.</summary>
    static readonly Vector3 PozycjaGlownejArmii = new Vector3(3.5f, 6.5f, 0);

    /// <summary>The win and loss screen: its text, the score and the OK that hides it.</summary>
    static void EkranWyniku(TurnAndGame tura)
    {
        var ekran = tura.victoryScreen.transform;
        tura.victorytext = Napis("victorytext", ekran);
        tura.wynik = Napis("wynik", ekran);
        tura.okWynik = Przycisk("okWynik", ekran, "OK");
    }

    static void Cele(MenadzerGracza gracz)
    {
        int trening = Array.IndexOf(Treningi, Loop.sceneName);
        CeleMisji[trening >= 0 ? trening : int.Parse(Loop.sceneName) - 1](gracz);
    }

    /// <summary>The neutral armies standing free on the map; a building's guard stands under its building.</summary>
    static NeutralArmii[] NaMapie() => Loop.Roots.Select(go => go.GetComponent<NeutralArmii>()).Where(n => n).ToArray();

    /// <summary>Elimination: the enemies are the neutral armies standing free on the map.</summary>
    static void Eliminacja(MenadzerGracza gracz)
    {
        Skrypt<Wygrana>("Wygrana").przeciwnicy = NaMapie();
    }

    /// <summary>Pickups: two treasures lie free, the third under its guard; all three win.</summary>
    static void Znajdzki(MenadzerGracza gracz)
    {
        Licznik(3);
        for (int i = 0; i < 2; i++)
            CelZnajdzka("Skarb" + i, PozycjeZnajdzek[i]).brakStrażnika = true;
        var skarb = CelZnajdzka("Skarb2", PozycjeZnajdzek[2]);
        skarb.mojStraznik = Neutralna("mojStraznik", PozycjeZnajdzek[2] + new Vector3(0, 0, -0.5f), 2, 2, 0, skarb.transform);
    }

    /// <summary>
    /// The first hunt: the meeting dialog starts it, the escort is the second army with Sabrina in
    /// its fourth slot, the six deer stand by the lake that shows once the hunt begins, and the
    /// last army waits east of the capital. Only the counter's values past 6 start a dialog.
    /// </summary>
    static void Polowanie(MenadzerGracza gracz)
    {
        var p = Skrypt<PierwszePolowanie>("PierwszePolowanie");
        p.obj = Licznik(9);
        DialogBox("DialogBoxCel", PozycjaDialoguCelu, PozycjaDialoguCelu, true, Dialog("DialogCel",
            ("Sabrina", false, true, "Jestes wreszcie!"),
            ("Wodz", true, true, "Prowadz na polowanie.")));
        p.Sabrina = gracz.armieGracza[1];
        p.Sabrina.nazwaArmii = "Sabrina";
        p.jednostkaSabi = p.Sabrina.jednostki[3];
        p.jednostkaSabi.poziomJednostki = 3;
        p.jednostkaSabi.liczebność = 1;
        p.Jeziorko = Obiekt("Jeziorko", new Vector3(6.5f, 3.5f, 0));
        p.jelonki = PozycjeJelonkow.Select((pozycja, i) => CelZnajdzka("jelonki[" + i + "]", pozycja, p.Jeziorko.transform)).ToArray();
        foreach (var jelonek in p.jelonki) jelonek.brakStrażnika = true;
        p.Jeziorko.SetActive(false);
        p.dialogiJelonkowe = new Dialog[9];
        p.dialogiJelonkowe[6] = Dialog("KoniecPolowania", ("Sabrina", false, true, "Dosc zwierzyny. Wracajmy do stolicy."));
        p.dialogiJelonkowe[8] = Dialog("OstatniaWalka", ("Sabrina", false, true, "Wrog pokonany, polowanie udane!"));
        p.ostatniaWalka = Neutralna("ostatniaWalka", PozycjaGlownejArmii, 10);
    }

    /// <summary>The siege: the main army east of the capital, the other neutral armies feed it past turn 25.</summary>
    static void Oblezenie(MenadzerGracza gracz)
    {
        var o = Skrypt<OblężenieWg>("OblężenieWg");
        o.armieNaMapie = NaMapie();
        o.głównaArmia = Neutralna("głównaArmia", PozycjaGlownejArmii, 40);
        o.maksCzas = 25;
        o.liczby = new int[3];
    }

    /// <summary>
    /// The relief: two villages, each held by two armies with two more that come out as villages
    /// are cleared, and the main zone east of the capital; ten turns to start with.
    /// </summary>
    static void Odsiecz(MenadzerGracza gracz)
    {
        // The zones before the goal script, so that a zone checks its armies before it reads them.
        var wioski = new[]
        {
            Strefa("objectives[0]", 2, new Vector3(4.5f, 4.5f, 0), new Vector3(5.5f, 3.5f, 0), new Vector3(4.5f, 2.5f, 0), new Vector3(3.5f, 4.5f, 0)),
            Strefa("objectives[1]", 2, new Vector3(7.5f, 3.5f, 0), new Vector3(9.5f, 3.5f, 0), new Vector3(6.5f, 3.5f, 0), new Vector3(8.5f, 3.5f, 0)),
        };
        var o = Skrypt<Odsiecz>("Odsiecz");
        o.objectives = wioski;
        o.mainObjective = Strefa("mainObjective", 1, PozycjaGlownejArmii);
        o.completed = new bool[wioski.Length];
        o.pozostaleTury = 10;
    }

    /// <summary>A zone of small armies; those past the first czynne wait hidden.</summary>
    static StrefyPrzeciwnikow Strefa(string nazwa, int czynne, params Vector3[] pozycje)
    {
        var s = Skrypt<StrefyPrzeciwnikow>(nazwa);
        s.armieWStrefie = pozycje.Select((p, i) => Neutralna("armieWStrefie[" + i + "]", p, 2, 2, 0, s.transform)).ToArray();
        foreach (var armia in s.armieWStrefie.Skip(czynne)) armia.gameObject.SetActive(false);
        return s;
    }

    /// <summary>The mission's counter: the pickups and goal dialogs raise it, koniec wins.</summary>
    static LicznikDlaCelów Licznik(int koniec)
    {
        var licznik = Skrypt<LicznikDlaCelów>("LicznikDlaCelów");
        licznik.koniec = koniec;
        return licznik;
    }

    /// <summary>A mission item: it clears the terrain tile under it and leaves one behind when picked up.</summary>
    static CelZnajdzka CelZnajdzka(string nazwa, Vector3 pozycja, Transform rodzic = null)
    {
        var z = Skrypt<CelZnajdzka>(nazwa, rodzic);
        z.transform.position = pozycja;
        z.tag = "Znajdzka";
        z.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
        z.kratka = UnityEngine.Object.FindObjectOfType<MovementManager>().kratka;
        return z;
    }
}
