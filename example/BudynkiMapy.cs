using UnityEngine;
using UnityEngine.PlayerLoop;
using static Budowa;

/// <summary>
/// The map buildings of the mission scene, in x 5..10, y 0..3: four mines, an armoury, the
/// pickups, the shrine and a town hall, each with its guard standing on it; and the one
/// SzkieletEkspansja with the town halls' shared build panel. Free tiles between them let an
/// army reach each one.
/// </summary>
public static partial class Sceny
{
    static void BudynkiMapy(MenadzerGracza gracz)
    {
        var drzewo = Loop.Prefab("Sadzonka");
        drzewo.AddComponent<Sadzonka>();
        gracz.Budynki = new[]
        {
            BudynekMapy(0, "Drewno", 5.5f, 2.5f, 2, drzewo),
            BudynekMapy(1, "ZbrojowniaAtak", 6.5f, 2.5f, 0, drzewo),
            BudynekMapy(2, "Zelazo", 5.5f, 1.5f, 2, drzewo),
            BudynekMapy(3, "Krysztaly", 6.5f, 1.5f, 1, drzewo),
            BudynekMapy(4, "Jasnostal", 7.5f, 0.5f, 1, drzewo),
        };

        var kratka = Object.FindObjectOfType<MovementManager>().kratka;
        Znajdzka("Zloto", 100, 7.5f, 2.5f, kratka);
        Znajdzka("Ksiazka", 50, 8.5f, 2.5f, kratka);
        Znajdzka("But", 3, 5.5f, 0.5f, kratka);
        Znajdzka("Drewno", 4, 9.5f, 0.5f, kratka);

        var kapliczka = Skrypt<Kapliczka>("Kapliczka");
        kapliczka.transform.position = new Vector3(8.5f, 1.5f, 0);
        kapliczka.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
        kapliczka.wizjaDookola = Obiekt("wizjaDookola", kapliczka.transform);
        kapliczka.wizjaDookola.tag = "Wizja";
        kapliczka.wizjaDookola.layer = BezKlikniec;
        kapliczka.wizjaDookola.AddComponent<CircleCollider2D>().radius = 4f;
        kapliczka.wizjaDookola.SetActive(false);

        var szkielet = Skrypt<SzkieletEkspansja>("SzkieletEkspansja");
        szkielet.panelBudowy = Obiekt("panelBudowy", szkielet.transform, false);
        Uzupelnij(szkielet, szkielet.panelBudowy.transform);
        var ratusz = Skrypt<Ratusz>("ekspansje[0]");
        ratusz.transform.position = new Vector3(9.5f, 2.5f, 0);
        ratusz.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
        ratusz.numerUgracza = 0;
        ratusz.ramka = Ramka(ratusz.transform);
        foreach (var pole in typeof(Ratusz).GetFields())
            if (pole.Name.StartsWith("Domek") || pole.Name.Contains("Symbol"))
                pole.SetValue(ratusz, Obiekt(pole.Name, ratusz.transform, false));
        ratusz.mojStraznik = Straznik(ratusz.transform);
        gracz.ekspansje = new[] { ratusz };
    }

    /// <summary>A mine or armoury: its frame, its index in the player's Budynki, its guard.</summary>
    static BudynkiNaMapie BudynekMapy(int numer, string nazwa, float x, float y, int przychod, GameObject drzewo)
    {
        var b = Skrypt<BudynkiNaMapie>("Budynki[" + numer + "]");
        b.transform.position = new Vector3(x, y, 0);
        b.gameObject.AddComponent<SpriteRenderer>();
        b.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
        b.nazwa = nazwa;
        b.przychod = przychod;
        b.numerUGracza = numer;
        b.aktywnyDlaGracza = new bool[1];
        b.ramka = Ramka(b.transform);
        b.dzewo = drzewo;
        b.mojStraznik = Straznik(b.transform);
        return b;
    }

    /// <summary>A pickup: its pile clears the terrain tile under it ("Znajdzka") and leaves one behind.</summary>
    static Zasoby Znajdzka(string nazwa, int ilosc, float x, float y, GameObject kratka)
    {
        var z = Skrypt<Zasoby>(nazwa);
        z.transform.position = new Vector3(x, y, 0);
        z.tag = "Znajdzka";
        z.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
        z.nazwa = nazwa;
        z.ilosc = ilosc;
        z.kratka = kratka;
        z.mojStraznik = Straznik(z.transform);
        return z;
    }

    static GameObject Ramka(Transform budynek)
    {
        var ramka = Obiekt("ramka", budynek);
        ramka.AddComponent<SpriteRenderer>();
        return ramka;
    }

    /// <summary>The guard standing on a building, in front of it: a neutral army.</summary>
    static NeutralArmii Straznik(Transform budynek) =>
        Neutralna("mojStraznik", budynek.position + new Vector3(0, 0, -0.5f), 10, rodzic: budynek);
}
