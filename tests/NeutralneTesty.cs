/*
 * Exercises the neutral armies on the first training mission: how their squads are filled from
 * supply and grow over turns, the hover card, the encounter panel and the battle it starts, the
 * wandering army, and the guarded army's danger zone. Tura runs setup up to the first turn after
 * the opening move, KoniecTury ends turns with Koniec pressed twice so the reminder never stops
 * it, and WalkaMiedzy holds the shared checks that a battle was set up between a given pair.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>The neutral armies: make-up and growth, the hover card, the encounter, the wanderer, the danger zone.</summary>
public class NeutralneTesty
{
    static Gra Tura() => new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
        "type nazwa Anna", "click go", "wait 1", "click poczatekTuryOk", "wait 40");

    static Gra KoniecTury(Gra gra, int ile)
    {
        for (int i = 0; i < ile; i++) gra.Wykonaj("click Koniec", "click Koniec", "click poczatekTuryOk");
        return gra;
    }

    /// <summary>
    /// First throws when no active object has that name, so a test fails here once the army is
    /// gone.
    /// </summary>
    static NeutralArmii Neutralna(string nazwa) => Loop.AllActive().First(go => go.name == nazwa).GetComponent<NeutralArmii>();

    static int[] Liczby(NeutralArmii n) => n.jednostkiNeutralne.Select(j => j.liczebność).ToArray();

    static Armia Armia => Gra.Jeden<MovementManager>().aktualnaArmia;

    static ManadzerWalki Walka => Gra.Jeden<ManadzerWalki>();

    /// <summary>
    /// Counts terrain tiles at exactly that position; the wanderer test uses it to see that the
    /// tile under an army is gone and the one it left is back.
    /// </summary>
    static int Kratki(Vector3 p) => Loop.AllActive().Count(go => go.GetComponent<KratkaTerenu>() && go.transform.position == p);

    /// <summary>The battle runs for that army against that neutral army, squad by squad.</summary>
    static void WalkaMiedzy(Armia armia, NeutralArmii neutralna)
    {
        Assert.True(Gra.Jeden<TurnAndGame>().walka);
        Assert.Same(armia.gameObject, Walka.atakuje);
        Assert.Same(neutralna.gameObject, Walka.bruni);
        // Assert.Equal compares the arrays element by element, so both sides must hold the same
        // squads in the same order.
        Assert.Equal(armia.jednostki, Walka.armiaAtakujaca);
        Assert.Equal(neutralna.jednostkiNeutralne, Walka.armiaBroniaca);
    }

    [Fact]
    public void SkladZZaopatrzeniaIWzrostCoPiecTur()
    {
        var gra = Tura();
        var mala = Neutralna("StrzezonaArmii");
        var wieksza = Neutralna("NeutralArmii");
        // Supply 10 with tier-1 cost 1: all tier 1, half of the ten in the middle squad.
        Assert.Equal(new[] { 1, 1, 5, 1, 1 }, Liczby(mala));
        Assert.All(mala.jednostkiNeutralne, j => Assert.Equal(1, j.poziomJednostki));
        // Supply 20: half in tier 1, half in tier 2 over the other four squads.
        Assert.Equal(new[] { 10, 1, 1, 1, 1 }, Liczby(wieksza));
        Assert.Equal(new[] { 1, 2, 2, 2, 2 }, wieksza.jednostkiNeutralne.Select(j => j.poziomJednostki));
        // Each squad's type is the global type at index level minus one, so level 1 takes
        // typyJednostek[0].
        Assert.All(wieksza.jednostkiNeutralne, j => Assert.Same(wieksza.global.typyJednostek[j.poziomJednostki - 1], j.typ));

        // After four turn ends the counter reads 5 and nothing has grown; by turn 10 both armies
        // have grown to the counts below, and turn 11 leaves them unchanged.
        KoniecTury(gra, 4).Wykonaj("wait 5");
        Assert.Equal(5, Gra.Jeden<TurnAndGame>().aktualnaTura);
        Assert.Equal(new[] { 10, 1, 1, 1, 1 }, Liczby(wieksza));
        KoniecTury(gra, 5).Wykonaj("wait 5");
        Assert.Equal(new[] { 12, 2, 2, 2, 2 }, Liczby(wieksza));
        Assert.Equal(new[] { 2, 2, 6, 2, 2 }, Liczby(mala));
        KoniecTury(gra, 1).Wykonaj("wait 5");
        Assert.Equal(new[] { 12, 2, 2, 2, 2 }, Liczby(wieksza));
    }

    [Fact]
    public void MalaArmiaDzieliResztePozaSrodkowymOddzialem()
    {
        var gra = new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo");
        var mala = Neutralna("StrzezonaArmii");
        // liczbaOddziałow is changed before Go, so the squads are built for three.
        mala.liczbaOddziałow = 3;
        gra.Wykonaj("type nazwa Anna", "click go", "wait 1");
        // Supply 10 over three squads: five in the middle one, the other five split two and two.
        Assert.Equal(new[] { 2, 2, 5 }, Liczby(mala).Take(3));
    }

    [Fact]
    public void KartaPokazujePrzedzialyIZnikaPoZejsciu()
    {
        // Hovering a neutral army shows its card; a hover over a tile with no neutral hides it
        // again.
        var gra = Tura().Wykonaj("hover 5.5 5.5");
        var ekran = gra.Pokaz();
        // Ten is the top of the first band.
        Assert.Contains("statusArmii\n      przedziałyArmii[0]: 1 - 10\n      przedziałyArmii[1]: 1 - 10\n", ekran);
        Assert.Equal("Jazda", Gra.Jeden<MovementManager>().portretyArmii[1].sprite.name);
        gra.Wykonaj("hover 3.5 3.5");
        Assert.DoesNotContain("statusArmii", gra.Pokaz());
    }

    [Fact]
    public void WedrowiecKrokNaTureIZostawiaKratke()
    {
        var gra = Tura();
        var ai = Gra.Jeden<PoruszająceAI>();
        for (int tura = 0; tura < 4; tura++)
        {
            var przed = ai.transform.position;
            KoniecTury(gra, 1).Wykonaj("wait 10");
            var po = ai.transform.position;
            // One step, and one more off a tile that another army holds.
            Assert.InRange((po - przed).magnitude, 0, 2.001f);
            Assert.InRange(po.x, Sceny.MinMapy.x, Sceny.MaxMapy.x);
            Assert.InRange(po.y, Sceny.MinMapy.y, Sceny.MaxMapy.y);
            Assert.Equal(0, Kratki(po));
            if (po != przed) Assert.Equal(1, Kratki(przed));
        }
        // After four turns it must have left its starting place.
        Assert.NotEqual(Sceny.PozycjaWedrowca, ai.transform.position);
    }

    /// <summary>The wanderer steps onto a place, as its target leads it.</summary>
    static void Wejdz(Gra gra, Vector3 miejsce)
    {
        var ai = Gra.Jeden<PoruszająceAI>();
        // Moving the target and setting targetZDala steer the wanderer onto that place within the
        // 30 waits.
        ai.target.transform.position = miejsce;
        ai.targetZDala = true;
        gra.Wykonaj("wait 30");
    }

    [Fact]
    public void WedrowiecWPustejStolicyPoTurzeDrugiejPrzegrywa()
    {
        // An empty capital is lost only from the third turn on: stepping in at turn 1 shows no
        // defeat, but after stepping away and two turn ends, stepping in again ends the game with
        // Przegrana.
        var gra = Tura();
        var tura = Gra.Jeden<TurnAndGame>();
        Wejdz(gra, new Vector3(2.5f, 7.5f, 0));
        Assert.False(tura.victoryScreen.activeSelf);
        Wejdz(gra, new Vector3(5.5f, 7.5f, 0));
        KoniecTury(gra, 2);
        Wejdz(gra, new Vector3(2.5f, 7.5f, 0));
        Assert.True(tura.victoryScreen.activeSelf);
        Assert.Equal("Przegrana :(", tura.victorytext.text);
    }

    [Fact]
    public void SpotkanieWZasieguAnulujIWalka()
    {
        // A click on the neutral from afar opens nothing; only after the army stands beside it
        // does the click show the panel, with the defender's first squad of 10 and the attacker's
        // own count.
        var gra = Tura().Wykonaj("click 5.5 5.5");
        Assert.DoesNotContain("panelSpotkania", gra.Pokaz());
        gra.Wykonaj("click 4.5 5.5", "wait 40", "click 5.5 5.5");
        var ekran = gra.Pokaz();
        Assert.Contains("jednostkaBroniacy[0]\n      liczba: 10\n", ekran);
        Assert.Contains("jednostkaAtakujacy[0]\n      liczba: " + Armia.jednostki[0].liczebność + "\n", ekran);
        // Cancelling closes the panel, frees the map and starts no battle.
        gra.Wykonaj("click anulujWalki");
        Assert.DoesNotContain("panelSpotkania", gra.Pokaz());
        Assert.False(Gra.Jeden<MovementManager>().interfejsOn);
        Assert.False(Gra.Jeden<TurnAndGame>().walka);

        gra.Wykonaj("click 5.5 5.5", "click walka", "wait 20");
        WalkaMiedzy(Armia, Neutralna("NeutralArmii"));
    }

    [Fact]
    public void WedrowiecWStolicyZArmiaWalczyZNia()
    {
        // Two turns pass so an empty capital would be lost, then an army stands in it; the
        // wanderer's step in then fights that army instead of ending the game.
        var gra = KoniecTury(Tura(), 2).Wykonaj("click 2.5 5.5", "wait 40");
        var armia = Armia;
        Wejdz(gra, new Vector3(2.5f, 7.5f, 0));
        Assert.False(Gra.Jeden<TurnAndGame>().victoryScreen.activeSelf);
        WalkaMiedzy(armia, Gra.Jeden<PoruszająceAI>().GetComponent<NeutralArmii>());
    }

    [Fact]
    public void ArmiaWStrefieZagrozeniaZaczynaWalke()
    {
        // Standing near the guarded army and waiting lets its danger zone start the battle with no
        // click on the neutral.
        var gra = Tura().Wykonaj("click 4.5 5.5", "wait 40", "click 7.5 6.5", "wait 60");
        WalkaMiedzy(Gra.Jeden<MenadzerGracza>().armieGracza[0], Neutralna("StrzezonaArmii"));
    }
}
