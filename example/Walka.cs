using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The battle: the manager's HUD and effect prefabs (kept), the battle field off the map (in the
/// mission scene, x from 20) and each squad slot's battle parts.
/// </summary>
public static partial class Sceny
{
    public static readonly Vector3 MinPola = new Vector3(20, 0, 0), MaxPola = new Vector3(28, 6, 0);

    /// <summary>
    /// The battle manager: the counts over the units and the summary sit in the HUD, the current
    /// unit, its buttons and its count in the battle UI; the damage, shield and heal effects.
    /// </summary>
    static void Walka(ManadzerWalki walka, MovementManager movMan, Transform hud, params Typy[] typy)
    {
        var ui = movMan.UIwalki.transform;
        walka.speed = 5f;
        walka.mnoznikSpeedu = 1f;
        walka.polaWalki = new PoleWalki[1];
        walka.armiaAtakujaca = new OddziałJednostek[5];
        walka.armiaBroniaca = new OddziałJednostek[5];
        walka.kolejnoscWInicjatywie = new int[10];
        walka.wartosci = new int[10];
        walka.numer = new int[10];
        walka.kolorAtaku = new Color(0, 0, 1);
        walka.kolorObrony = Color.red;
        walka.atak = Liczby("atak", hud);
        walka.obrona = Liczby("obrona", hud);
        walka.current = (Image)Pusty(typeof(Image), "current", ui);
        walka.liczbaObecna = Napis("liczbaObecna", ui);
        walka.def = Przycisk("def", ui, "Obrona");
        walka.skip = Przycisk("skip", ui, "Dalej");
        walka.umiejetnosc = Przycisk("umiejetnosc", ui, "Leczenie");
        walka.statusGraf = Obiekt("statusGraf", hud, false);
        walka.iloscNaStatusie = Napis("iloscNaStatusie", walka.statusGraf.transform);
        walka.miejsceZaczecia = Obiekt("miejsceZaczecia", walka.transform);
        walka.kratka = movMan.kratka;
        walka.dmgEfect = Loop.Prefab("dmgEfect");
        var obrazenia = walka.dmgEfect.AddComponent<DamageEfect>();
        obrazenia.speed = 1f;
        obrazenia.czasZycia = 1f;
        obrazenia.wyswietlenie = Napis("wyswietlenie", walka.dmgEfect.transform);
        walka.tarczka = Efekt("tarczka");
        var tarcza = walka.tarczka.AddComponent<ZnikajacaTarcza>();
        tarcza.predkoscZnikania = 2f;
        tarcza.okres = 0.2f;
        walka.leczenieEfekt = Efekt("leczenieEfekt");
        foreach (var t in typy)
        {
            t.jednostkaZero = Skrypt<OddziałJednostek>("jednostkaZero", t.transform);
            t.jednostkaZero.typZero = t.jednostkaZero.typ = t.typZero;
            t.jednostkaZero.bonusyDoStatystyk = new int[4];
        }
        // The summary: its texts and OK, hidden until the battle ends.
        walka.podsumowanieWalki = Obiekt("podsumowanieWalki", hud, false);
        walka.przyciskOk = Przycisk("przyciskOk", walka.podsumowanieWalki.transform, "OK");
        Uzupelnij(walka, walka.podsumowanieWalki.transform);
    }

    /// <summary>A side's count labels, each with its life and shield bars, shown over its units in battle.</summary>
    static LiczbaJednostek[] Liczby(string pole, Transform hud)
    {
        var liczby = Tablica<LiczbaJednostek>(pole, 5, hud);
        foreach (var l in liczby)
        {
            l.gameObject.AddComponent<Image>();
            l.gameObject.SetActive(false);
            l.speed = 10f;
            l.liczba = Napis("liczba", l.transform);
            l.pasekZycia = (Slider)Pusty(typeof(Slider), "pasekZycia", l.transform);
            l.pasekTarczy = (Slider)Pusty(typeof(Slider), "pasekTarczy", l.transform);
        }
        return liczby;
    }

    /// <summary>A short-lived effect prefab.</summary>
    static GameObject Efekt(string nazwa)
    {
        var e = Loop.Prefab(nazwa);
        e.AddComponent<SpriteRenderer>();
        e.AddComponent<DestroyOverTime>().czasZycia = 1f;
        return e;
    }

    /// <summary>
    /// The battle field, registered under field number 0: its corners, centre, five places a side
    /// and the grid tile it lays between the corners.
    /// </summary>
    static void PoleWalki()
    {
        var pole = Skrypt<PoleWalki>("PoleWalki");
        var p = pole.transform;
        pole.PunktMin = Obiekt("PunktMin", MinPola, p);
        pole.PunktMaks = Obiekt("PunktMaks", MaxPola, p);
        pole.środekPlanszy = Obiekt("środekPlanszy", (MinPola + MaxPola) / 2, p);
        pole.miejscaNaAtakujace = Enumerable.Range(0, 5).Select(i => Obiekt("miejscaNaAtakujace[" + i + "]", new Vector3(MinPola.x + 0.5f, MinPola.y + 0.5f + i, 0), p)).ToArray();
        pole.miejscaNaBroniace = Enumerable.Range(0, 5).Select(i => Obiekt("miejscaNaBroniace[" + i + "]", new Vector3(MaxPola.x - 0.5f, MinPola.y + 0.5f + i, 0), p)).ToArray();
        pole.kratkaWalki = KratkaWalki();
    }

    /// <summary>The grid tile prefab: clickable, coloured by reach, with its arrival marker and its frame.</summary>
    static GameObject KratkaWalki()
    {
        var k = Loop.Prefab("KratkaWalki");
        k.tag = "KratkaWalki";
        k.AddComponent<SpriteRenderer>();
        k.AddComponent<CircleCollider2D>().radius = 0.5f;
        var kratka = k.AddComponent<KratkaWalki>();
        var znacznik = Obiekt("małyTeleport", k.transform);
        znacznik.layer = BezKlikniec;
        znacznik.AddComponent<CircleCollider2D>().radius = 0.1f;
        kratka.małyTeleport = znacznik.AddComponent<ZnacznikWalki>();
        kratka.Ramka = Obiekt("Ramka", k.transform, false);
        kratka.Ramka.AddComponent<SpriteRenderer>();
        kratka.aktywnyKolor = Color.green;
        kratka.brakKoloru = Color.white;
        kratka.zwiazanieKolor = Color.yellow;
        kratka.kolorAktualna = new Color(0, 0, 1);
        kratka.kolorCel = Color.red;
        return k;
    }

    /// <summary>
    /// A squad slot's battle parts: its collider on the field (clicks go to the tile under it), a
    /// model for each faction and level, its reach, its AI probe and the point its count follows.
    /// </summary>
    static void Walczacy(OddziałJednostek j)
    {
        j.tag = "Jednostka";
        j.gameObject.layer = BezKlikniec;
        j.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
        j.modeleJednostek = Enumerable.Range(0, 9).Select(i =>
        {
            var m = Skrypt<ModelJednostki>("modeleJednostek[" + i + "]", j.transform, false);
            m.gameObject.AddComponent<Animator>();
            m.numer = i;
            m.ja = j;
            return m;
        }).ToArray();
        j.zasieg = Skrypt<ZasięgAtaku>("zasieg", j.transform);
        j.zasieg.mojaJednostka = j;
        j.zasieg.numeryCeli = new int[5];
        j.zasieg.odleglosci = new float[5];
        j.zasieg.atakZasiegowy = new bool[5];
        j.probiusz = Skrypt<Próbnik>("probiusz", j.transform, false);
        j.probiusz.gameObject.layer = BezKlikniec;
        j.probiusz.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
        j.probiusz.speed = 5f;
        j.punktŚledzia = Obiekt("punktŚledzia", j.transform);
        j.punktŚledzia.transform.localPosition = new Vector3(0, 0.5f, 0);
    }
}
