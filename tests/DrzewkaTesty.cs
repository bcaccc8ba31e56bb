/*
 * Checks the three factions' skill trees: opening panels, learning with points, and each tree's
 * active and passive effects on gold, units, buildings and battles. Mapa builds the first training
 * mission for a chosen faction and random seed, leaving the turn-start panel open for the caller.
 * Naucz opens a tree, learns skills by index with confirmation, and closes it again. Pokonaj and
 * KoniecTury stand in for a won battle and a turn end. Tests often set points or unit fields
 * directly before acting, and then assert on Gracz and the tree objects.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The skill trees of the three factions and their actions.</summary>
public class DrzewkaTesty
{
    /// <summary>
    /// The seed goes to Gra, so random map contents repeat for the same value; one battle test uses
    /// seed 4.
    /// </summary>
    static Gra Mapa(int frakcja, int ziarno = 1) =>
        new Gra(ziarno).Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
            "type nazwa Anna", "set wyborFrakcji " + frakcja, "click go", "wait 1");

    static Drzewka Drzewka => Gra.Jeden<Drzewka>();
    static MenadzerGracza Gracz => Gra.Jeden<MenadzerGracza>();

    /// <summary>Opens the tree and learns the given skills, one point each.</summary>
    static Gra Naucz(Gra gra, string drzewko, params int[] umiejetnosci)
    {
        // The faction button toggles the tree, so the second click at the end closes it again.
        gra.Wykonaj("click " + drzewko);
        foreach (int u in umiejetnosci) gra.Wykonaj("click umiejetnosci[" + u + "]", "click potwierdzenie");
        return gra.Wykonaj("click " + drzewko);
    }

    /// <summary>The guard as a won battle leaves it.</summary>
    static void Pokonaj(NeutralArmii straznik)
    {
        straznik.gameObject.SetActive(false);
        straznik.zyje = false;
        straznik.wZasiegu = false;
    }

    static Gra KoniecTury(Gra gra)
    {
        // With this flag set, one Koniec press ends the turn; the panel test uses the same single
        // press.
        Gra.Jeden<Stolica>().jedenNaTure = true;
        return gra.Wykonaj("click Koniec", "wait 1", "click poczatekTuryOk");
    }

    [Fact]
    public void PrzyciskFrakcjiOtwieraIZamykaDrzewko()
    {
        var gra = Mapa(2).Wykonaj("click poczatekTuryOk", "click las");
        Assert.True(Drzewka.PanelLas.activeSelf);
        Assert.True(Gra.Jeden<MovementManager>().interfejsOn);
        // The other two factions' buttons can't be clicked: Wykonaj throws ArgumentException for
        // them.
        Assert.Throws<ArgumentException>(() => gra.Wykonaj("click ludzie"));
        Assert.Throws<ArgumentException>(() => gra.Wykonaj("click mroczni"));
        gra.Wykonaj("click las");
        Assert.False(Drzewka.PanelLas.activeSelf);
        Assert.False(Gra.Jeden<MovementManager>().interfejsOn);

        // The turn-start panel holds the map: the tree stays shut.
        Gra.Jeden<Stolica>().jedenNaTure = true;
        // After Koniec the turn-start panel is up, and the tree button then does nothing.
        gra.Wykonaj("click Koniec", "click las");
        Assert.False(Drzewka.PanelLas.activeSelf);
    }

    [Fact]
    public void PoziomBohateraDajePunktUmiejetnoscSieUczy()
    {
        var gra = Mapa(0).Wykonaj("click poczatekTuryOk");
        // One level of 100 experience gives one point in each of the three trees.
        Gracz.mojBohater.xpGain(100);
        gra.Wykonaj("wait 1");
        var ludzie = Drzewka.ludzieDrzewo;
        Assert.Equal(new[] { 1, 1, 1 }, new[] { ludzie.punkty, Drzewka.mroczniDrzewo.punkty, Drzewka.lasDrzewo.punkty });

        // Skill 2 shows its card with no confirm button, so it can't be learned yet.
        gra.Wykonaj("click ludzie", "click umiejetnosci[2]");
        Assert.Contains("nazwa: Podatki 2\n", gra.Pokaz());
        Assert.DoesNotContain("potwierdzenie", gra.Pokaz());
        gra.Wykonaj("click umiejetnosci[1]");
        var ekran = gra.Pokaz();
        Assert.Contains("nazwa: Podatki 1\n", ekran);
        Assert.Contains("opis: Podatki: poziom 1 z 4.\n", ekran);
        Assert.Contains("potwierdzenie: [Potwierdz]", ekran);
        gra.Wykonaj("click potwierdzenie", "wait 1");
        Assert.True(ludzie.umiejetnosci[1].ukonczone);
        // Learning spends the single point and hides the info card.
        Assert.Equal(0, ludzie.punkty);
        Assert.Equal(1, ludzie.podatki);
        Assert.False(ludzie.info.activeSelf);
        Assert.Contains("vat: [Podatki]", gra.Pokaz());
    }

    [Fact]
    public void LudziePodatkiRuszenieIDarowiznaRazNaTure()
    {
        var gra = Mapa(0).Wykonaj("click poczatekTuryOk");
        var ludzie = Drzewka.ludzieDrzewo;
        ludzie.punkty = 3;
        // Three points buy skills 1, 5 and 18; then the tax, levy and donation buttons are each
        // pressed once.
        Naucz(gra, "ludzie", 1, 5, 18).Wykonaj("click ludzie", "click vat", "click mandat", "click zus");
        // Worked: 2000 start, plus 50 per person for 10 people, minus 2000 for the donation,
        // leaves 500.
        Assert.Equal(2000 + 50 * 10 - 2000, Gracz.złoto);
        Assert.Equal(4, Gracz.stolicaGracza.freeJeden);
        Assert.Equal(-2, ludzie.tendencja);
        Assert.DoesNotContain("vat:", gra.Pokaz());
        // Calling the tax handler directly again pays nothing within the same turn.
        ludzie.podatkiPrzycisk();
        Assert.Equal(500, Gracz.złoto);

        KoniecTury(gra.Wykonaj("click ludzie"));
        // Over the turn end morale settles at 3 and population grows to 12.
        Assert.Equal(3, ludzie.morale);
        Assert.Equal(12, ludzie.ludnosc);
        int zloto = Gracz.złoto;
        gra.Wykonaj("click ludzie", "click vat");
        // Tax is 50 per person again: 12 people pay 600.
        Assert.Equal(zloto + 50 * 12, Gracz.złoto);
        Assert.Contains("moraleWartosc: 3 (0..10)", gra.Pokaz());
    }

    [Fact]
    public void MroczniPoswiecajaZaznaczonyOddzial()
    {
        var gra = Mapa(1).Wykonaj("click poczatekTuryOk", "wait 40");
        var mroczni = Drzewka.mroczniDrzewo;
        mroczni.punkty = 3;
        // The click on 2.5 3.5 selects the army so that a squad in its panel can be picked.
        Naucz(gra, "mroczni", 1, 2, 3).Wykonaj("click 2.5 3.5", "wait 1");
        Assert.Equal(3, mroczni.siłaJednejWoli);
        var armia = Gracz.armieGracza[0];
        var piechota = armia.jednostki[2];
        int ile = piechota.liczebność, zloto = Gracz.złoto, zaopatrzenie = Gracz.zaopatrzenie;
        // Sacrifice: +25 gold, and the squad's size is split into future wood and iron. The soul
        // multiplier rises by 0.01 per unit, so 30 units give 0.3. The squad slot empties and
        // supply falls by the same size.
        gra.Wykonaj("click oddzial[2]", "click poswiecenie");
        Assert.Equal(zloto + 25, Gracz.złoto);
        Assert.Equal(ile, Gracz.przyszłeDrewno + Gracz.przyszłeZelazo);
        Assert.Equal(0.01f * ile, armia.mnoznikDuszy, 4);
        Assert.Equal(0, piechota.poziomJednostki);
        Assert.Equal(zaopatrzenie - ile, Gracz.zaopatrzenie);
        Assert.Contains("bonusArmii: " + armia.mnoznikDuszy, gra.Pokaz());
    }

    [Fact]
    public void MroczniPracePrzymusoweIWybórWioski()
    {
        var gra = Mapa(1).Wykonaj("click poczatekTuryOk", "wait 40", "click 5.5 3.5", "wait 40");
        var mroczni = Drzewka.mroczniDrzewo;
        var kopalnia = Gracz.Budynki[0];
        Pokonaj(kopalnia.mojStraznik);
        mroczni.punkty = 2;
        // Skills 18 and 7 are learned, the mine is captured, and forced labour is switched on
        // through the tree.
        Naucz(gra, "mroczni", 18, 7).Wykonaj("click 5.5 2.5", "click mroczni", "click przymusowo", "click mroczni");
        Assert.Equal(2, kopalnia.output);
        // Forced labour costs 5 soul value, from 40 down to 35.
        Assert.Equal(40 - 5, mroczni.wartoscDuszy);
        int drewno = Gracz.drewno;
        Gracz.mojBohater.zarzadzanie = 0;
        KoniecTury(gra);
        Assert.Equal(drewno + 2 * kopalnia.przychod, Gracz.drewno);
        // The mine pays double for one turn, then its output drops back to 1.
        Assert.Equal(1, kopalnia.output);

        // A captured town hall offers recruits and soul value, or experience.
        Pokonaj(Gracz.ekspansje[0].mojStraznik);
        gra.Wykonaj("click 9.5 3.5", "wait 40", "click 9.5 2.5");
        var ekran = gra.Pokaz();
        Assert.Contains("alternatywa: +3 przebici+ 10% duszy\n", ekran);
        Assert.Contains("xpGain: + 200 PD\n", ekran);
        gra.Wykonaj("click tak");
        Assert.Equal(3, Gracz.stolicaGracza.freeDwa);
        // 35 times 1.1, truncated to int, gives 38. After the next turn end it is 43.
        Assert.Equal((int)(35 * 1.1f), mroczni.wartoscDuszy);
        Assert.False(Gra.Jeden<MovementManager>().interfejsOn);
        KoniecTury(gra);
        Assert.Equal((int)(35 * 1.1f) + 5, mroczni.wartoscDuszy);
    }

    [Fact]
    public void MroczniPoWygranejWskrzeszajaPoleglych()
    {
        var gra = Mapa(1, 4).Wykonaj("click poczatekTuryOk", "wait 40");
        var mroczni = Drzewka.mroczniDrzewo;
        mroczni.punkty = 1;
        Naucz(gra, "mroczni", 5).Wykonaj("click 4.5 4.5", "wait 40");
        var j = Gracz.armieGracza[0].jednostki;
        (j[0].poziomJednostki, j[0].liczebność, j[1].poziomJednostki, j[1].liczebność) = (3, 20, 2, 3);
        var neutralna = Gra.Jeden<NeutralArmii>();
        neutralna.jednostkiNeutralne[0].liczebność = 5;
        // Tier 0 empties the other neutral slots, leaving a single squad of five.
        for (int i = 1; i < 5; i++) neutralna.jednostkiNeutralne[i].poziomJednostki = 0;
        gra.Wykonaj("click 5.5 5.5", "click walka", "wait 20");
        // A lethal hit on the second and third tiers, then the first squad wins.
        j[1].zycko = j[0].zycko = 0;
        gra.Wykonaj("wait 1", "click 26.5 0.5", "wait 40", "click 27.5 0.5", "wait 2", "click przyciskOk", "wait 5");
        // Squad 1 lost one unit in the battle, and the revive panel opened afterwards.
        Assert.Equal(2, j[1].liczebność);
        Assert.True(mroczni.wskrzeszanie.activeSelf);
        Assert.True(Gra.Jeden<MovementManager>().interfejsOn);

        // With every slot held by a first-tier squad nothing is revived, so nothing is paid.
        int zloto = Gracz.złoto, zelazo = Gracz.zelazo;
        // The squads are saved, set to tier 1 with one more unit each, and restored after the
        // no-revive check.
        var stan = Array.ConvertAll(j, o => (o.poziomJednostki, o.liczebność));
        foreach (var o in j) (o.poziomJednostki, o.liczebność) = (1, o.liczebność + 1);
        gra.Wykonaj("click plusPrzebici", "click ZaplacPrzebici", "click plusDusze", "click ZaplacDusze");
        Assert.Equal((zloto, zelazo), (Gracz.złoto, Gracz.zelazo));
        for (int i = 0; i < j.Length; i++) (j[i].poziomJednostki, j[i].liczebność) = stan[i];
        gra.Wykonaj("click plusPrzebici", "click plusPrzebici");
        Assert.Contains("cenaPrzebici: Koszt: 1 , 200\n", gra.Pokaz());
        gra.Wykonaj("click ZaplacPrzebici", "click ZaplacDusze", "click zamknijWskrzeszanie");
        Assert.Equal((20, 3), (j[0].liczebność, j[1].liczebność));
        // Paying for both revives brings the squads back to 20 and 3, at a cost of 500 gold and 2
        // iron in all.
        Assert.Equal((zloto - 500, zelazo - 2), (Gracz.złoto, Gracz.zelazo));
        Assert.False(Gra.Jeden<MovementManager>().interfejsOn);

        // The next won battle, on the mine's guard, opens the panel again.
        var straznik = Gracz.Budynki[0].mojStraznik;
        // The guard is cut down to one unit in one slot, so the scripted battle clicks win it.
        straznik.jednostkiNeutralne[0].liczebność = 1;
        for (int i = 1; i < 5; i++) straznik.jednostkiNeutralne[i].poziomJednostki = 0;
        gra.Wykonaj("click 5.5 3.5", "wait 40", "click 5.5 2.5", "click walka", "wait 20", "click 26.5 0.5", "wait 40", "click 27.5 0.5", "wait 2", "click przyciskOk", "wait 5");
        Assert.True(mroczni.wskrzeszanie.activeSelf);
    }

    [Fact]
    public void LasEkosystemZaPoziomamiIBioinzynieria()
    {
        var gra = Mapa(2).Wykonaj("click poczatekTuryOk", "wait 1");
        var las = Drzewka.lasDrzewo;
        var typy = Gracz.typy.typyJednostek;
        var drzewce = Gracz.armieGracza[0].jednostki[1];
        drzewce.liczebność = 4;
        las.punkty = 3;
        // Skills 4 and 21 are learned; skill 5 then shows no confirm button.
        Naucz(gra, "las", 4, 21).Wykonaj("click las", "click umiejetnosci[5]");
        Assert.Equal(1, las.adaptacja);
        Assert.Equal(1, las.bioinzynieria);
        Assert.DoesNotContain("potwierdzenie", gra.Pokaz());
        KoniecTury(gra.Wykonaj("click las"));

        // The second tier falls: the ecosystem drops and the tier costs double for three turns.
        int ekosystem = las.ekosystem;
        drzewce.liczebność = 0;
        gra.Wykonaj("wait 1");
        Assert.Equal(ekosystem - 1, las.ekosystem);
        // While the tier is down, its cost at tier index 2 stands at 200.
        Assert.Equal(200, typy[1].koszt[2]);

        // It comes back: the ecosystem rises and Bioinżynieria offers an upgrade of that tier.
        drzewce.poziomJednostki = 2;
        drzewce.liczebność = 3;
        gra.Wykonaj("wait 1");
        Assert.Equal(ekosystem, las.ekosystem);
        int atak = typy[1].atak[2];
        Assert.Contains("atakInż: [Atak +2]", gra.Pokaz());
        gra.Wykonaj("click atakInż");
        Assert.Equal(atak + 2, typy[1].atak[2]);
        // Taking the upgrade closes the engineering panel.
        Assert.False(las.inżyniera.activeSelf);
    }

    [Fact]
    public void LasNowePokoleniaOddajePredkoscPoDrugimPoziomie()
    {
        var gra = Mapa(2).Wykonaj("click poczatekTuryOk", "wait 1");
        var las = Drzewka.lasDrzewo;
        var typ = Gracz.typy.typyJednostek[1];
        var drzewce = Gracz.armieGracza[0].jednostki[1];
        las.punkty = 2;
        // Skill 22 gives the first level of nowePokolenia.
        KoniecTury(Naucz(gra, "las", 22));
        int predkosc = typ.predkosc[2], inicjatywa = typ.inicjatywa[2];

        // The second tier falls and comes back under the first level: one speed for two turns.
        drzewce.liczebność = 0;
        gra.Wykonaj("wait 1");
        (drzewce.poziomJednostki, drzewce.liczebność) = (2, 3);
        gra.Wykonaj("wait 1");
        // The tier came back under level 1, so it gains one speed.
        Assert.Equal(predkosc + 1, typ.predkosc[2]);

        // The second level bought meanwhile takes back only what was given.
        KoniecTury(KoniecTury(Naucz(gra, "las", 23)));
        Assert.Equal(2, las.nowePokolenia);
        // Level 2 bought meanwhile, then two turn ends: speed and initiative return to what they
        // were before.
        Assert.Equal((predkosc, inicjatywa), (typ.predkosc[2], typ.inicjatywa[2]));
    }

    [Fact]
    public void MroczniDodajaSluchaczaUmiejetnosciRaz()
    {
        Mapa(1).Wykonaj("click poczatekTuryOk", "wait 5");
        var zdarzenie = Drzewka.mroczniDrzewo.umiejetnosci[1].ja.onClick;
        // Reads the event's non-public instance field by reflection. If no such field existed,
        // GetField would return null and GetValue would throw.
        var sluchacze = typeof(UnityEngine.Events.UnityEvent).GetField("listeners", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // After five waits exactly one listener is on skill 1's click event, so it was added once,
        // not once per update.
        Assert.Single((System.Collections.IList)sluchacze.GetValue(zdarzenie));
    }
}
