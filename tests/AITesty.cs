using System;
using UnityEngine;
using Xunit;
using static WalkaTesty;

/// <summary>
/// The battle's AI side and the hero, from the start screen. With seed 1 the neutral army is
/// Ludzie: its four level-2 shooters (reach 3, after the player's second squad in the order) heal
/// their own side first; with seed 4 it is Las, whose shooters do not heal.
/// </summary>
public class AITesty
{
    /// <summary>The battle against the Ludzie; the player's first squad defends, the second walks to the tile.</summary>
    static Gra Ludzie(string kratka, Action przed = null) => Walka(ziarno: 1, przed: przed).Wykonaj("click def", "click " + kratka, "wait 40");

    [Fact]
    public void StronaAILeczyUderzaWZasieguIDochodziDoCelu()
    {
        var gra = Ludzie("24.5 3.5");
        // The shot at the third shooter: the first two heal it, 6 each, half of what goes over its
        // 20 kept, rounded (5 over keeps 3); the last two, in reach, strike the player's shooters
        // at once; then the player.
        gra.Wykonaj("click 27.5 3.5");
        Assert.Equal(23, B(3).zycko);
        Assert.True(Zycie(A(1)) < 80);
        Assert.Same(A(2), W.obecnaJednostka);

        // The neutral level 1, out of reach, walks up to the shooters and strikes; a new round.
        gra.Wykonaj("click def");
        Runda(gra);
        Assert.Same(B(0), A(1).wiazacaJednostka);
        Assert.True((B(0).transform.position - A(1).transform.position).magnitude < 1.5f);
        Assert.Same(A(0), W.obecnaJednostka);
    }

    [Fact]
    public void ZwiazanyOddzialAIOddajeWiazacemuAWZasieguUderzaKazdejRundy()
    {
        var gra = Walka(przed: () => WalkaTesty.Armia.jednostki[0].liczebność = 10).Wykonaj("click 26.5 0.5", "wait 40", "click 27.5 0.5", "click def");
        Assert.Same(A(0), B(0).wiazacaJednostka);
        Runda(gra);
        int zycie = Zycie(A(0));
        gra.Wykonaj("click def");
        Assert.True(Zycie(A(0)) < zycie);
        Assert.Same(A(0), W.obecnaJednostka);

        // Next round the shooters, still in reach, strike at once again: the turn reaches the player.
        gra.Wykonaj("click def", "click def");
        Assert.Same(A(2), W.obecnaJednostka);
    }

    [Fact]
    public void ZestrzelonegoNieLeczaZPowrotem()
    {
        // Ten shooters deal 20 to 40: the last shooter, a single 20, falls and stays down.
        Ludzie("24.5 3.5", () => WalkaTesty.Armia.jednostki[1].liczebność = 10).Wykonaj("click 27.5 4.5");
        Assert.Equal(0, B(4).poziomJednostki);
    }

    [Fact]
    public void ZabityWTejKlatceJuzNieDziala()
    {
        // The level 3 wounds the neutral level 1; then ten shooters kill the second shooter. The first
        // heals the level 1 and its turn ends there; the second, dead, strikes no more.
        var gra = Walka(ziarno: 1, przed: () => { WalkaTesty.Armia.jednostki[0].liczebność = 10; WalkaTesty.Armia.jednostki[1].liczebność = 10; })
            .Wykonaj("click 26.5 0.5", "wait 40", "click 27.5 0.5", "click 24.5 2.5", "wait 40");
        int ranny = B(0).zycko, zycie = Zycie(A(0));
        gra.Wykonaj("click 27.5 2.5");
        Assert.True(B(0).zycko > ranny);
        Assert.Equal(0, B(2).poziomJednostki);
        Assert.Equal((zycie, 200), (Zycie(A(0)), Zycie(A(1))));
        // The turn goes on past it to the next shooters.
        Runda(gra);
        Assert.Same(A(2), W.obecnaJednostka);
    }

    [Fact]
    public void BohaterZdobywaPoziomIRozdajePunkty()
    {
        // Ten of the neutral level 1, alone, beaten: 10 supply lost, 100 experience, a level.
        var gra = Walka(przed: () =>
        {
            WalkaTesty.Armia.jednostki[0].liczebność = 40;
            for (int i = 1; i < 5; i++) Gra.Jeden<NeutralArmii>().jednostkiNeutralne[i].poziomJednostki = 0;
        });
        var gracz = Gra.Jeden<MenadzerGracza>();
        var drzewka = gracz.drzewka;
        var typy = gracz.typy;
        int punkty = drzewka.ludzieDrzewo.punkty, atak = typy.typyJednostek[0].atak[0], atakBohatera = typy.bohater.atak[0];
        Assert.DoesNotContain("plusAtak", gra.Pokaz());
        gra.Wykonaj("click 26.5 0.5", "wait 40", "click 27.5 0.5", "wait 2");
        Assert.Equal((1, 0), (gracz.mojBohater.poziom, gracz.mojBohater.doswiadczenie));
        Assert.Equal((punkty + 1, punkty + 1, punkty + 1), (drzewka.ludzieDrzewo.punkty, drzewka.mroczniDrzewo.punkty, drzewka.lasDrzewo.punkty));
        var ekran = gra.Pokaz();
        Assert.Contains("    panelUmiejetnosci\n      plusAtak: [+ Atak]\n", ekran);
        Assert.Contains("    xpBar: 0 (0..130)\n", ekran);

        // The point goes to attack: every unit kind of the player gains 1, the hero unit 2.
        gra.Wykonaj("click plusAtak", "wait 1");
        ekran = gra.Pokaz();
        Assert.DoesNotContain("panelUmiejetnosci", ekran);
        Assert.Contains("    atak: 1\n", ekran);
        Assert.Equal(atak + 1, typy.typyJednostek[0].atak[0]);
        Assert.Equal(atakBohatera + 2, typy.bohater.atak[0]);
    }
}
