using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The three faction skill trees, kept with the managers: each tree's panel with its skills, the
/// info panel and confirm button, and the faction's action buttons and windows.
/// </summary>
public static partial class Sceny
{
    /// <summary>The skill lines of each tree: the efekt its potwierdz matches, and how many levels.</summary>
    static readonly (string efekt, int poziomy)[] SciezkiLudzi =
    {
        ("Podatki", 4), ("PospoliteRuszenie", 4), ("OpiekaPubliczna", 4), ("Inspiracja", 3),
        ("SiecHandlowa", 2), ("Darowizna", 2), ("Przesiedlenia", 1), ("SzkoleniaPraktyczne", 2),
    };
    static readonly (string efekt, int poziomy)[] SciezkiMrocznych =
    {
        ("Siła jednej woli", 4), ("Zywi oraz martwi", 2), ("Nowi rekruci", 2), ("Bez wytchnienia", 3), ("Zbrodnie wojenne", 4),
        ("Zbiorowa cierpliwosc", 2), ("Prace przymusowe", 2), ("Wiedza to potega", 1), ("Bezwladnosc duszy", 2),
    };
    static readonly (string efekt, int poziomy)[] SciezkiLasu =
    {
        ("Leśna Ekspansja", 3), ("AdaptacjaJeden", 1), ("AdaptacjaDwa", 1), ("Łańcuch Pokarmowy", 3), ("Bioróżnorodność", 3),
        ("Ekologia", 3), ("Selekcja Naturalna", 3), ("Asymilacja", 3), ("Bioinżynieria", 1), ("Nowe Pokolenia", 2),
    };

    static void Drzewka(Drzewka drzewka, TurnAndGame tura, PanelArmii panel)
    {
        var d = drzewka.transform;
        drzewka.manadzerTury = tura;
        drzewka.ludzie = Przycisk("ludzie", d, "Drzewko ludzi");
        drzewka.mroczni = Przycisk("mroczni", d, "Drzewko mrocznych");
        drzewka.las = Przycisk("las", d, "Drzewko lasu");
        drzewka.PanelLudzie = Obiekt("PanelLudzie", d);
        drzewka.PanelMroczni = Obiekt("PanelMroczni", d);
        drzewka.PanelLas = Obiekt("PanelLas", d);

        var ludzie = drzewka.ludzieDrzewo = Skrypt<DrzewkoLudzi>("DrzewkoLudzi", d);
        var p = drzewka.PanelLudzie.transform;
        ludzie.manadzerTury = tura;
        ludzie.umiejetnosci = Umiejetnosci(SciezkiLudzi, p);
        ludzie.bazowo = ludzie.umiejetnosci[0];
        ludzie.info = Info(p, out ludzie.nazwa, out ludzie.opis, out ludzie.obrazek, out ludzie.potwierdzenie, out ludzie.wyjscieZOpisu);
        ludzie.podatkowanie = Skrypt<OnePerTurn>("podatkowanie", d);
        ludzie.callToArms = Skrypt<OnePerTurn>("callToArms", d);
        ludzie.donation = Skrypt<OnePerTurn>("donation", d);
        ludzie.vat = Przycisk("vat", p, "Podatki");
        ludzie.mandat = Przycisk("mandat", p, "Pospolite ruszenie");
        ludzie.zus = Przycisk("zus", p, "Darowizna");
        ludzie.moraleWartosc = (Slider)Pusty(typeof(Slider), "moraleWartosc", p);
        ludzie.moraleWartosc.maxValue = 10;
        ludzie.moraleWartosc.wholeNumbers = true;
        Uzupelnij(ludzie, p);

        var mroczni = drzewka.mroczniDrzewo = Skrypt<DrzewkoMroczni>("DrzewkoMroczni", d);
        p = drzewka.PanelMroczni.transform;
        mroczni.manadzerTury = tura;
        mroczni.panel = panel;
        mroczni.umiejetnosci = Umiejetnosci(SciezkiMrocznych, p);
        mroczni.bazowo = mroczni.umiejetnosci[0];
        mroczni.info = Info(p, out mroczni.nazwa, out mroczni.opis, out mroczni.obrazek, out mroczni.potwierdzenie, out mroczni.wyjscieZOpisu);
        mroczni.przymusowo = Przycisk("przymusowo", p, "Prace przymusowe");
        mroczni.przymusowo.gameObject.SetActive(false);
        // The sacrifice acts on the squad selected in the army window, so it sits there.
        mroczni.poswiecenie = Przycisk("poswiecenie", panel.Interfays.transform, "Poswiecenie");
        mroczni.bonusArmii = Napis("bonusArmii", panel.Interfays.transform);
        // The village choice after a captured town hall: recruits and soul value, or experience.
        mroczni.losWioski = Obiekt("losWioski", d, false);
        var los = mroczni.losWioski.transform;
        mroczni.alternatywa = Napis("alternatywa", los);
        mroczni.tak = Przycisk("tak", los, "Rekruci");
        mroczni.xpGain = Napis("xpGain", los);
        mroczni.nie = Przycisk("nie", los, "Doswiadczenie");
        // The revive panel after a won battle: the fallen of the second and third tier.
        mroczni.wskrzeszanie = Obiekt("wskrzeszanie", d, false);
        var w = mroczni.wskrzeszanie.transform;
        mroczni.minusPrzebici = Przycisk("minusPrzebici", w, "-");
        mroczni.liczbaPrzebici = Napis("liczbaPrzebici", w);
        mroczni.plusPrzebici = Przycisk("plusPrzebici", w, "+");
        mroczni.cenaPrzebici = Napis("cenaPrzebici", w);
        mroczni.ZaplacPrzebici = Przycisk("ZaplacPrzebici", w, "Wskrzes");
        mroczni.minusDusze = Przycisk("minusDusze", w, "-");
        mroczni.liczbaDusze = Napis("liczbaDusze", w);
        mroczni.plusDusze = Przycisk("plusDusze", w, "+");
        mroczni.cenaDusze = Napis("cenaDusze", w);
        mroczni.ZaplacDusze = Przycisk("ZaplacDusze", w, "Wskrzes");
        mroczni.zamknijWskrzeszanie = Przycisk("zamknijWskrzeszanie", w, "Zamknij");
        Uzupelnij(mroczni, p);

        var las = drzewka.lasDrzewo = Skrypt<DrzewkoLas>("DrzewkoLas", d);
        p = drzewka.PanelLas.transform;
        las.manadzerTury = tura;
        las.panel = panel;
        las.umiejetnosci = Umiejetnosci(SciezkiLasu, p);
        las.bazowo = las.umiejetnosci[0];
        las.info = Info(p, out las.nazwa, out las.opis, out las.obrazek, out las.potwierdzenie, out las.wyjscieZOpisu);
        // The two adaptations exclude each other.
        int jeden = Array.FindIndex(las.umiejetnosci, u => u.efekt == "AdaptacjaJeden"), dwa = jeden + 1;
        las.umiejetnosci[jeden].wykluczaSie = new[] { dwa };
        las.umiejetnosci[dwa].wykluczaSie = new[] { jeden };
        las.bonusAdaptacyjny = new int[3];
        las.odjeteKoszty = new int[3];
        // Bioinżynieria: the window that opens when a tier comes back, one upgrade of its stats.
        las.inżyniera = Obiekt("inżyniera", d, false);
        var inz = las.inżyniera.transform;
        las.portretInż = (Image)Pusty(typeof(Image), "portretInż", inz);
        las.atakInż = Przycisk("atakInż", inz, "Atak +2");
        las.obronaInż = Przycisk("obronaInż", inz, "Obrona +2");
        las.obrażeniaInż = Przycisk("obrażeniaInż", inz, "Obrazenia +1");
        las.kosztInż = Przycisk("kosztInż", inz, "Koszt -15%");
        las.uzyciaK = Napis("uzyciaK", inz);
        las.predkoscInż = Przycisk("predkoscInż", inz, "Predkosc +1");
        las.uzyciaP = Napis("uzyciaP", inz);
        las.inicjatywaInż = Przycisk("inicjatywaInż", inz, "Inicjatywa +1");
        las.uzyciaI = Napis("uzyciaI", inz);
        Uzupelnij(las, p);
    }

    /// <summary>
    /// The skill buttons of a tree, as the editor placed them: the base skill, then each line's
    /// levels, the first needing the base skill and each next one the level before it.
    /// </summary>
    static Umiejetnosc[] Umiejetnosci((string efekt, int poziomy)[] sciezki, Transform panel)
    {
        var lista = new[] { Nowa(0, "Podstawy", "", "Umiejetnosc poczatkowa.", new int[0]) }.ToList();
        foreach (var (efekt, poziomy) in sciezki)
            for (int poziom = 1; poziom <= poziomy; poziom++)
                lista.Add(Nowa(lista.Count, poziomy > 1 ? efekt + " " + poziom : efekt, efekt,
                    efekt + ": poziom " + poziom + " z " + poziomy + ".", new[] { poziom == 1 ? 0 : lista.Count - 1 }));
        return lista.ToArray();

        Umiejetnosc Nowa(int numer, string nazwa, string efekt, string tekst, int[] wymagania)
        {
            var b = Przycisk("umiejetnosci[" + numer + "]", panel, nazwa);
            var u = b.gameObject.AddComponent<Umiejetnosc>();
            u.ja = b;
            u.nazwa = nazwa;
            u.efekt = efekt;
            u.text = tekst;
            u.wymagania = wymagania;
            u.wykluczaSie = new int[0];
            u.obraz = new Sprite { name = "obraz" };
            return u;
        }
    }

    /// <summary>A tree's info panel, hidden until a skill is clicked: its name, text, picture, confirm and close.</summary>
    static GameObject Info(Transform panel, out Text nazwa, out Text opis, out Image obrazek, out Button potwierdzenie, out Button wyjscie)
    {
        var info = Obiekt("info", panel, false);
        nazwa = Napis("nazwa", info.transform);
        opis = Napis("opis", info.transform);
        obrazek = (Image)Pusty(typeof(Image), "obrazek", info.transform);
        potwierdzenie = Przycisk("potwierdzenie", info.transform, "Potwierdz");
        wyjscie = Przycisk("wyjscieZOpisu", info.transform, "Zamknij");
        return info;
    }
}
