using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>
/// The battle, started as the game starts it: from the start screen, a step next to the neutral
/// army, its encounter and the fight button. With seed 4 the player's side is a level-3 squad of 2,
/// a level-2 shooter squad of 3 and a level-1 squad of 6; the neutral side (Las) a level-1 squad
/// of 10 and four level-2 shooters of 1. Initiative order: the player's first two, the four shooters,
/// the player's third, the neutral level 1.
/// </summary>
public class WalkaTesty
{
    internal static Gra Mapa(int frakcja = 0, int ziarno = 4) => new Gra(ziarno).Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
        "type nazwa Anna", "set wyborFrakcji " + frakcja, "click go", "wait 1", "click poczatekTuryOk", "wait 40");

    internal static Gra Walka(int frakcja = 0, Action przed = null, int ziarno = 4)
    {
        var gra = Mapa(frakcja, ziarno).Wykonaj("click 4.5 4.5", "wait 40");
        przed?.Invoke();
        return gra.Wykonaj("click 5.5 5.5", "click walka", "wait 20");
    }

    internal static ManadzerWalki W => Gra.Jeden<ManadzerWalki>();
    internal static OddziałJednostek A(int i) => W.armiaAtakujaca[i];
    internal static OddziałJednostek B(int i) => W.armiaBroniaca[i];
    internal static Armia Armia => Gra.Jeden<MovementManager>().armieGracza[0];

    /// <summary>All the life a squad has left.</summary>
    internal static int Zycie(OddziałJednostek j) => (j.liczebność - 1) * j.typ.zycie[j.frakcja] + j.zycko;

    /// <summary>Runs frames while the AI side moves, until a player's unit has its turn or the battle ends.</summary>
    internal static void Runda(Gra gra)
    {
        for (int i = 0; i < 100 && W.walka && W.obecnaJednostka.AIkontrolled; i++) gra.Wykonaj("wait 10");
    }

    [Fact]
    public void StartUstawiaStronyIKolejnoscWedlugInicjatywy()
    {
        var gra = Walka();
        var ekran = gra.Pokaz();
        for (int i = 0; i < 3; i++) Assert.Contains("  jednostki[" + i + "]: 20.5 " + i + ".5\n", ekran);
        for (int i = 0; i < 5; i++) Assert.Contains("  jednostkiNeutralne[" + i + "]: 27.5 " + i + ".5\n", ekran);
        Assert.DoesNotContain("jednostki[3]", ekran);
        Assert.Equal(48, Loop.AllActive().Count(go => go.GetComponent<KratkaWalki>()));
        Assert.Equal(new Vector3(24, 3, -10), Gra.Jeden<KameraControl>().transform.position);
        Assert.Equal(new[] { 0, 1, 6, 7, 8, 9, 2, 5, 3, 4 }, W.kolejnoscWInicjatywie);
        Assert.Same(A(0), W.obecnaJednostka);

        // Each unit acts once; then the order starts again from the top, the defend bonuses gone.
        gra.Wykonaj("click def", "click def");
        Assert.Equal(A(0).typ.obrona[0], A(0).defence);
        Assert.Same(B(1), W.obecnaJednostka);
        Runda(gra);
        Assert.Same(A(2), W.obecnaJednostka);
        gra.Wykonaj("click def");
        Assert.Same(B(0), W.obecnaJednostka);
        Runda(gra);
        Assert.Same(A(0), W.obecnaJednostka);
        Assert.Equal(0, W.aktualnyNumer);
        Assert.Equal(0, A(0).defence);
    }

    [Fact]
    public void RuchWZasieguAOderwanieOdWiazacegoKosztuje()
    {
        var gra = Walka(przed: () => Armia.jednostki[0].liczebność = 10).Wykonaj("click 27.5 0.5", "wait 5");
        Assert.False(W.poruszanie);
        Assert.Equal(new Vector3(20.5f, 0.5f, 0), A(0).transform.position);

        // No enemy in reach after the move: the turn passes on.
        gra.Wykonaj("click 24.5 2.5", "wait 30");
        Assert.Equal(new Vector3(24.5f, 2.5f, 0), A(0).transform.position);
        Assert.Same(A(1), W.obecnaJednostka);
        Assert.Contains("  jednostki[0]: 24.5 2.5\n", gra.Pokaz());

        // The neutral level 1 closes in and strikes; next round the unit walks away from it.
        gra.Wykonaj("click def");
        Runda(gra);
        gra.Wykonaj("click def");
        Runda(gra);
        var wiazaca = A(0).wiazacaJednostka;
        Assert.Same(B(0), wiazaca);
        // Of the free tiles beside the unit, it took the one nearest itself.
        Assert.Equal(new Vector3(25.5f, 1.5f, 0), wiazaca.transform.position);
        Assert.True(A(0).zwiazanieWalka);
        int zycie = Zycie(A(0));
        gra.Wykonaj("click 22.5 2.5", "wait 20");
        Assert.Equal(new Vector3(22.5f, 2.5f, 0), A(0).transform.position);
        // 1.5 times its least damage for each head.
        Assert.Equal(zycie - (int)(1.5 * wiazaca.typ.obrazeniaMin[wiazaca.frakcja] * wiazaca.liczebność), Zycie(A(0)));
    }

    [Fact]
    public void OderwaniePlaconeRazIKonczyWiazanieObu()
    {
        // The level 3, five strong, strikes the neutral level 1 and is struck back: each binds the other.
        var gra = Walka(przed: () => Armia.jednostki[0].liczebność = 5).Wykonaj("click 26.5 0.5", "wait 40", "click 27.5 0.5", "click def");
        Runda(gra);
        gra.Wykonaj("wait 1", "click def");
        Runda(gra);
        Assert.Same(B(0), A(0).wiazacaJednostka);
        Assert.Same(A(0), B(0).wiazacaJednostka);

        // Walking off costs 1.5 times the binder's least damage a head, once, and frees both: the
        // neutral follows the unit and strikes it.
        int zycie = Zycie(A(0)) - (int)(1.5 * B(0).typ.obrazeniaMin[B(0).frakcja] * B(0).liczebność);
        gra.Wykonaj("click 24.5 0.5", "wait 30");
        Assert.Equal(zycie, Zycie(A(0)));
        Assert.False(A(0).zwiazanieWalka || B(0).zwiazanieWalka);
        gra.Wykonaj("click def");
        Runda(gra);
        gra.Wykonaj("wait 1", "click def");
        Runda(gra);
        Assert.True((B(0).transform.position - A(0).transform.position).magnitude < 1.5f);
    }

    [Fact]
    public void AtakWrecznyZadajeObrazeniaDostajeOdpowiedzIWiaze()
    {
        var gra = Walka(przed: () => Gra.Jeden<TurnAndGame>().tpy.typyJednostek[2].bonusPrzeciwkoLekkim[0] = 5);
        gra.Wykonaj("click 26.5 0.5", "wait 40");
        Assert.True(W.fazaAtaku);
        gra.Wykonaj("click 27.5 0.5");
        // Attack 6 against defence 2: +20% on 6-11 rolled for two, doubled on a crit; +5 a head against a light unit.
        int zadane = W.zaokrąglanie(W.obrazeniaAtak), oddane = W.zaokrąglanie(W.obrazeniaObrona);
        Assert.InRange(zadane, 17, W.kryt ? 36 : 23);
        Assert.Equal(60 - oddane, Zycie(A(0)));
        Assert.True(B(0).zwiazanieWalka);
        Assert.Same(A(0), B(0).wiazacaJednostka);
        Assert.Same(A(1), W.obecnaJednostka);

        // The overkill takes whole creatures.
        gra.Wykonaj("wait 1");
        Assert.Equal(100 - zadane, Zycie(B(0)));
        Assert.InRange(B(0).zycko, 1, 10);
        Assert.Contains("    obrona[0]: " + new Color(1, 0, 0) + "\n      liczba: " + B(0).liczebność + "\n", gra.Pokaz());
    }

    [Fact]
    public void StrzalNieDostajeOdpowiedziAPustyOddzialSchodzi()
    {
        var gra = Walka(przed: () => Armia.jednostki[1].liczebność = 10);
        gra.Wykonaj("click def", "click 25.5 1.5", "wait 40");
        Assert.True(W.fazaAtaku);
        gra.Wykonaj("click 27.5 1.5");
        Assert.Equal(20, A(1).zycko);
        Assert.False(B(1).zwiazanieWalka);
        Assert.Equal(0, B(1).poziomJednostki);
        Assert.False(W.obrona[1].gameObject.activeSelf);
        Assert.Equal(W.miejsceZaczecia.transform.position, B(1).transform.position);
        Assert.DoesNotContain("jednostkiNeutralne[1]", gra.Pokaz());
    }

    [Fact]
    public void KlikPozaZasiegiemZostawiaFazeAtaku()
    {
        // From 25.5 1.5 the shooter (reach 3) misses the squad at 27.5 4.5, 3.6 away: nothing is
        // dealt, not even either side's bonus against shooters, and it keeps its attack phase; the
        // squad in reach is struck and the turn passes.
        var gra = Walka(przed: () =>
        {
            Gra.Jeden<TurnAndGame>().tpy.typyJednostek[1].bonusPrzeciwkoStrzelcom[0] = 5;
            Gra.Jeden<Rozpoczecie>().netural.typyJednostek[1].bonusPrzeciwkoStrzelcom[2] = 5;
        }).Wykonaj("click def", "click 25.5 1.5", "wait 40", "click 27.5 4.5");
        Assert.Equal((20, 60), (Zycie(B(4)), Zycie(A(1))));
        Assert.Same(A(1), W.obecnaJednostka);
        Assert.True(W.fazaAtaku);
        gra.Wykonaj("click 27.5 1.5");
        Assert.True(Zycie(B(1)) < 20);
        Assert.NotSame(A(1), W.obecnaJednostka);
    }

    [Fact]
    public void PoleglyOddzialZwalniaKratke()
    {
        // Ten shooters kill the neutral shooter at 27.5 1.5: its tile stays free from then on.
        var gra = Walka(przed: () => Armia.jednostki[1].liczebność = 10).Wykonaj("click def", "click 25.5 1.5", "wait 40", "click 27.5 1.5");
        var kratka = Loop.AllActive().Select(go => go.GetComponent<KratkaWalki>()).Single(k => k && k.transform.position == new Vector3(27.5f, 1.5f, 0));
        for (int i = 0; i < 5; i++)
        {
            gra.Wykonaj("wait 1");
            Assert.Equal("Pusta", kratka.statusKratki);
        }
    }

    [Fact]
    public void KlikNaPustaKratkePozaZasiegiemZShiftemIWLeczeniu()
    {
        // Out of either unit's reach: a shift-click shows no panel, a click in heal mode heals no one.
        var gra = Walka().Wykonaj("hold LeftShift", "click 26.5 5.5", "release LeftShift", "click def", "click umiejetnosc", "click 26.5 5.5");
        Assert.False(Gra.Jeden<Stolica>().infoOJednostkach.activeSelf);
        Assert.True(W.leczenie);
        Assert.Same(A(1), W.obecnaJednostka);
    }

    [Fact]
    public void StrzelecZwiazanyWreczniePonosiOdpowiedz()
    {
        // The neutral shooter at 27.5 1.5 shoots the level 3 from 3 away. Next round the level 3
        // strikes it from beside it; bound, the shooter strikes back from beside it and is struck
        // back, at least 1: its earlier shot from afar counts no more.
        var gra = Walka().Wykonaj("click 24.5 1.5", "wait 30", "click def");
        Runda(gra);
        gra.Wykonaj("click def");
        Runda(gra);
        gra.Wykonaj("click 26.5 1.5", "wait 30", "click 27.5 1.5");
        int zycie = Zycie(B(1));
        gra.Wykonaj("click def");
        Assert.Same(A(0), B(1).wiazacaJednostka);
        Assert.Equal(zycie - 1, Zycie(B(1)));
    }

    [Fact]
    public void ObronaPrzyciskiemKlawiszemIPoCzasieOrazPominiecie()
    {
        // Neutrals whose probes cannot move use up their 5 s and defend.
        var gra = Walka(przed: () => { foreach (var j in Gra.Jeden<NeutralArmii>().jednostkiNeutralne) j.probiusz.speed = 0; });
        gra.Wykonaj("click 22.5 0.5", "click def", "wait 20");
        Assert.Equal(new Vector3(20.5f, 0.5f, 0), A(0).transform.position);
        Assert.Equal(6, A(0).defence);
        Assert.NotNull(Gra.Jeden<ZnikajacaTarcza>());
        gra.Wykonaj("key D");
        Assert.Equal(4, A(1).defence);
        Assert.Same(B(1), W.obecnaJednostka);
        gra.Wykonaj("wait 145");
        Assert.Same(B(1), W.obecnaJednostka);
        gra.Wykonaj("wait 10");
        Assert.Equal(4, B(1).defence);
        Assert.Same(B(2), W.obecnaJednostka);

        Runda(gra);
        gra.Wykonaj("click 20.5 2.5");
        Assert.Equal(0, A(2).defence);
        Assert.Same(B(0), W.obecnaJednostka);
        Runda(gra);
        gra.Wykonaj("click skip");
        Assert.Same(A(1), W.obecnaJednostka);
    }

    [Fact]
    public void LeczenieRannegoSojusznika()
    {
        // The neutral shooters reach no one: only the neutral level 1 strikes, and after the heal
        // the next unit's turn starts with nothing struck.
        var gra = Walka(przed: () => Gra.Jeden<Rozpoczecie>().netural.typyJednostek[1].zasieg[2] = 0).Wykonaj("click 24.5 2.5", "wait 30", "click def");
        Runda(gra);
        gra.Wykonaj("click def");
        Runda(gra);
        Assert.False(W.umiejetnosc.gameObject.activeSelf);
        gra.Wykonaj("click def");
        Assert.True(W.umiejetnosc.gameObject.activeSelf);
        int zycie = A(0).zycko;
        Assert.True(zycie < 30);
        gra.Wykonaj("click umiejetnosc");
        Assert.True(W.leczenie);
        gra.Wykonaj("click 24.5 2.5");
        // 6 a head of the three healers; what goes over the top counts half.
        int leczone = zycie + 18;
        Assert.Equal(Math.Min(leczone, 30 + (leczone - 30) / 2), A(0).zycko);
        Assert.Same(B(1), W.obecnaJednostka);
        Assert.NotNull(Gra.Jeden<DestroyOverTime>());
    }

    [Fact]
    public void HudLiczebnosciTabZycieNaNajechanieIStatystyki()
    {
        var gra = Walka();
        var ekran = gra.Pokaz();
        Assert.Contains("    UIwalki\n      liczbaObecna: 2\n      def: [Obrona]\n      skip: [Dalej]\n", ekran);
        Assert.Contains("    atak[2]: " + new Color(0, 0, 1) + "\n      liczba: 6\n      pasekZycia: 10 (0..10)\n", ekran);
        Assert.Contains("    obrona[0]: " + new Color(1, 0, 0) + "\n      liczba: 10\n", ekran);
        Assert.Same(A(0).typ.portret[0], W.current.sprite);

        gra.Wykonaj("hold Tab");
        ekran = gra.Pokaz();
        Assert.DoesNotContain("UIwalki", ekran);
        Assert.DoesNotContain("atak[0]", ekran);
        gra.Wykonaj("release Tab");
        Assert.Contains("atak[0]", gra.Pokaz());

        gra.Wykonaj("hover 27.5 1.5");
        Assert.Contains("    statusGraf\n      iloscNaStatusie: 20/20\n", gra.Pokaz());
        gra.Wykonaj("hover 24.5 2.5");
        Assert.DoesNotContain("statusGraf", gra.Pokaz());

        gra.Wykonaj("hold LeftShift", "click 20.5 1.5", "release LeftShift");
        var stolica = Gra.Jeden<Stolica>();
        Assert.True(stolica.infoOJednostkach.activeSelf);
        Assert.Equal(A(1).typ.nazwa[0], stolica.infoNazwa.text);
        Assert.Equal("4", stolica.infoAtak.text);
        Assert.Equal("2-4", stolica.infoObrazenia.text);
        Assert.Same(A(0), W.obecnaJednostka);
    }

    [Fact]
    public void ZwyciestwoPodsumowanieNagrodyIPowrotNaMape()
    {
        var gra = Walka(przed: () =>
        {
            Armia.jednostki[0].liczebność = 20;
            Gra.Jeden<TurnAndGame>().gracze.drzewka.ludzieDrzewo.opiekaPubliczna = 3;
            var neutralna = Gra.Jeden<NeutralArmii>();
            neutralna.jednostkiNeutralne[0].liczebność = 5;
            for (int i = 1; i < 5; i++) neutralna.jednostkiNeutralne[i].poziomJednostki = 0;
        });
        gra.Wykonaj("click 26.5 0.5", "wait 40", "click 27.5 0.5", "wait 2");
        Assert.False(W.walka);
        var ekran = gra.Pokaz();
        Assert.Contains("zwyciestwoPorazka: Zwyciestwo!!\n", ekran);
        Assert.Contains("walczyloAtak: 72\n", ekran);
        Assert.Contains("stratyObrony: 5\n", ekran);
        Assert.Contains("pozostaloObrona: 0\n", ekran);
        Assert.Contains("doswiadczenieAtak: 50(xp)\n", ekran);
        Assert.DoesNotContain("UIwalki", ekran);
        var gracz = Gra.Jeden<TurnAndGame>().gracze;
        Assert.Equal(50, gracz.mojBohater.doswiadczenie);
        Assert.Equal(6, gracz.drzewka.ludzieDrzewo.morale);

        gra.Wykonaj("click przyciskOk", "wait 5");
        ekran = gra.Pokaz();
        Assert.DoesNotContain("podsumowanieWalki", ekran);
        Assert.DoesNotContain("NeutralArmii", ekran);
        Assert.DoesNotContain("jednostki[0]", ekran);
        Assert.Single(Loop.AllActive(), go => go.GetComponent<KratkaTerenu>() && go.transform.position == new Vector3(5.5f, 5.5f, 0));
        Assert.True(A(0).transform.position == Armia.transform.position);
        Assert.Equal(new[] { 20, 3, 6 }, Armia.jednostki.Take(3).Select(j => j.liczebność));
        gra.Wykonaj("click 4.5 3.5", "wait 40");
        Assert.Equal(3.5f, Armia.transform.position.y, 3);
    }

    [Fact]
    public void PorazkaOdstawiaIChowaArmie()
    {
        var gra = Walka(przed: () => { Armia.jednostki[0].liczebność = 0; Armia.jednostki[1].liczebność = 0; Armia.jednostki[2].liczebność = 1; });
        for (int i = 0; i < 5 && W.walka; i++)
        {
            Runda(gra);
            if (W.walka) gra.Wykonaj("click def");
        }
        Assert.Contains("zwyciestwoPorazka: Przegrana :(\n", gra.Pokaz());
        Assert.False(Armia.gameObject.activeSelf);
        Assert.False(Armia.aktywnosc);
        Assert.Equal(Armia.pozycjaStartowa, Armia.transform.position);
        Assert.Equal(Armia.maxPoints, Armia.movementPoints);
        gra.Wykonaj("click przyciskOk");
        Assert.DoesNotContain("armieGracza[0]", gra.Pokaz());
    }

    [Fact]
    public void WalkaNaPoluOInnymNumerze()
    {
        var gra = Walka(przed: () =>
        {
            Gra.Jeden<PoleWalki>().numer = 1;
            W.polaWalki = new PoleWalki[2];
            Gra.Jeden<NeutralArmii>().numerPola = 1;
        });
        Assert.Equal(1, W.numerPolaWalki);
        gra.Wykonaj("click 24.5 0.5", "wait 30");
        Assert.Same(A(1), W.obecnaJednostka);
        // The neutrals' probes look for free tiles on this field too.
        gra.Wykonaj("click def");
        Runda(gra);
        Assert.Same(A(2), W.obecnaJednostka);
    }

    [Fact]
    public void PremiaDuszyObroncyZJegoWlasnejPremii()
    {
        // A Las unit's adaptive bonus of 10, doubled by the soul multiplier, puts its defence 20
        // over the attack: the neutral level 1's hit deals the least, 1.
        var gra = Walka(frakcja: 2, przed: () => Gra.Jeden<TurnAndGame>().gracze.drzewka.lasDrzewo.bonusAdaptacyjny[2] = 10);
        gra.Wykonaj("click 24.5 2.5", "wait 30", "click def");
        Runda(gra);
        gra.Wykonaj("click def");
        int zycie = Zycie(A(0));
        Runda(gra);
        Assert.Same(B(0), A(0).wiazacaJednostka);
        Assert.Equal(zycie - 1, Zycie(A(0)));
    }

    [Fact]
    public void KlawiszObronyNaMapiePrzesuwaTylkoKamere()
    {
        var gra = Mapa();
        var kamera = Gra.Jeden<KameraControl>().transform;
        float x = kamera.position.x;
        gra.Wykonaj("key D");
        Assert.True(kamera.position.x > x);
    }
}
