/*
 * Opens the army panel by clicking the first army and checks what it prints and blocks, how squads
 * are selected, swapped, merged and split, and that a new name sticks; the last two tests merge
 * two armies on the map by clicking one onto the other. Every test starts from Tura, and Panel
 * adds the click on the first army's tile.
 */
using UnityEngine;
using Xunit;

/// <summary>The army panel and merging armies on the map, from the start screen.</summary>
public class PanelArmiiTesty
{
    /// <summary>The first turn, the first army's step done; the second army stands beside it.</summary>
    static Gra Tura() =>
        new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
            "type nazwa Anna", "click go", "wait 1", "click poczatekTuryOk", "wait 40");

    static Armia[] Armie => Gra.Jeden<MenadzerGracza>().armieGracza;

    /// <summary>
    /// 2.5 3.5 is the first army's tile after its opening move.
    /// </summary>
    static Gra Panel() => Tura().Wykonaj("click 2.5 3.5", "wait 1");

    [Fact]
    public void KlikniecieArmiiOtwieraPanelIBlokujeMape()
    {
        var gra = Panel();
        var armia = Armie[0];
        var panel = Gra.Jeden<PanelArmii>();
        var ekran = gra.Pokaz();
        // While the panel is open interfejsOn blocks the map, so the move click at the end must
        // not start a move.
        Assert.True(panel.Interfays.activeInHierarchy);
        Assert.True(Gra.Jeden<MovementManager>().interfejsOn);
        Assert.Contains("wpisywanie: \"Armia 1\"", ekran);
        Assert.Contains("opisOddzialu[2]: (" + armia.jednostki[2].liczebność + ") Gwardzista", ekran);
        // An empty slot prints a count of 0 with the brak jednostki text and shows the Brak
        // sprite.
        Assert.Contains("opisOddzialu[3]: (0)  brak jednostki", ekran);
        Assert.Equal("Piechota", panel.oddzial[2].image.sprite.name);
        Assert.Equal("Brak", panel.oddzial[4].image.sprite.name);

        gra.Wykonaj("click 4.5 3.5");
        Assert.False(armia.isMoving);
    }

    [Fact]
    public void ZaznaczenieZamianaIScalenieOddzialow()
    {
        var gra = Panel();
        var j = Armie[0].jednostki;
        var (jazda, piechota) = (j[1], j[2]);
        // One click selects a squad, turns its frame red and shows its unit card in the capital's
        // info panel.
        gra.Wykonaj("click oddzial[2]");
        var panel = Gra.Jeden<PanelArmii>();
        Assert.Equal(Color.red, panel.przyklad[2].color);
        var stolica = Gra.Jeden<Stolica>();
        Assert.True(stolica.infoOJednostkach.activeSelf);
        Assert.Equal("Gwardzista", stolica.infoNazwa.text);

        // A click on another squad swaps the two in the array, and slot 2's frame then turns
        // yellow.
        gra.Wykonaj("click oddzial[1]");
        Assert.Same(piechota, j[1]);
        Assert.Same(jazda, j[2]);
        Assert.Equal(Color.yellow, panel.przyklad[2].color);

        // Slot 4 is filled by hand with 4 at level 1 and then merged onto the squad now at slot 1:
        // the counts add up and slot 4 drops to level 0.
        j[4].poziomJednostki = 1;
        j[4].liczebność = 4;
        int razem = piechota.liczebność + 4;
        gra.Wykonaj("click oddzial[4]", "click oddzial[1]", "wait 1");
        Assert.Equal(razem, piechota.liczebność);
        Assert.Equal(0, j[4].poziomJednostki);
        Assert.Contains("opisOddzialu[4]: (0)  brak jednostki", gra.Pokaz());
    }

    [Fact]
    public void ShiftDzieliOddzialDoPierwszegoPustego()
    {
        var gra = Panel();
        var j = Armie[0].jednostki;
        // pusty is the first slot at level 0, where the split part is expected to land.
        int ile = j[2].liczebność, pusty = System.Array.FindIndex(j, o => o.poziomJednostki == 0);
        gra.Wykonaj("hold LeftShift", "click oddzial[2]", "release LeftShift");
        var panel = Gra.Jeden<PanelArmii>();
        Assert.True(panel.panelDzielenia.activeInHierarchy);
        Assert.Equal(ile, panel.pasek.maxValue);
        // The slider is zeroed, then plus, plus, minus leaves 1: the squad keeps 1 and the other
        // ile - 1 move to the empty slot at level 1.
        gra.Wykonaj("set pasek 0", "click plus", "click plus", "click minus");
        Assert.Contains("jeden: 1\n", gra.Pokaz());
        gra.Wykonaj("click potwierdzenie", "wait 1");
        Assert.False(panel.panelDzielenia.activeSelf);
        Assert.Equal(1, j[2].liczebność);
        Assert.Equal(1, j[pusty].poziomJednostki);
        Assert.Equal(ile - 1, j[pusty].liczebność);
    }

    [Fact]
    public void ZamkniecieOdblokowujeMapeIZmieniaNazwe()
    {
        // The typed name takes effect when iks closes the panel, and it is shown again when the
        // panel reopens.
        var gra = Panel().Wykonaj("type wpisywanie Straz", "click iks");
        var armia = Armie[0];
        Assert.False(Gra.Jeden<PanelArmii>().Interfays.activeSelf);
        Assert.Equal("Straz", armia.nazwaArmii);
        gra.Wykonaj("click 4.5 3.5");
        // With the panel closed the map accepts moves again.
        Assert.True(armia.isMoving);
        gra.Wykonaj("wait 40", "click 4.5 3.5", "wait 1");
        Assert.Contains("wpisywanie: \"Straz\"", gra.Pokaz());
    }

    [Fact]
    public void ScalenieArmiiNaMapie()
    {
        var gra = Tura();
        var (pierwsza, druga) = (Armie[0], Armie[1]);
        var j = pierwsza.jednostki;
        // The roll, made plain: an elite, cavalry and infantry squad.
        for (int i = 0; i < 3; i++)
            (j[i].poziomJednostki, j[i].liczebność) = (3 - i, 1 + 2 * i);
        // Clicking the second army with the first selected merges the first into it; the first is
        // hidden, parked at PunktZbiorki and left with size 0.
        gra.Wykonaj("click 3.5 3.5", "wait 1");
        Assert.Same(druga, Gra.Jeden<MovementManager>().aktualnaArmia);
        Assert.False(pierwsza.gameObject.activeSelf);
        Assert.Equal(Sceny.PunktZbiorki, pierwsza.transform.position);
        Assert.Equal(0, pierwsza.wielkosc());
        // The level-1 squad of 5 joins the second army's two first-tier units to make 7, and the
        // level-3 and level-2 squads fill the next empty slots in order.
        Assert.Equal(new[] { 1, 3, 2, 0, 0 }, System.Array.ConvertAll(druga.jednostki, o => o.poziomJednostki));
        Assert.Equal(new[] { 7, 1, 3, 0, 0 }, System.Array.ConvertAll(druga.jednostki, o => o.liczebność));

        // The merged army stays where it stands when the turn ends.
        gra.Wykonaj("click Koniec", "click Koniec", "wait 1");
        Assert.Equal(Sceny.PozycjaDrugiejArmii.x, druga.transform.position.x, 2);
    }

    [Fact]
    public void ArmiaDalejNizPoltoraSieNieScala()
    {
        // At 5.5 3.5 the first army stands two units from the second, beyond the 1.5 in the test
        // name, so nothing merges and the second army keeps its size of 2.
        var gra = Tura().Wykonaj("click 5.5 3.5", "wait 40", "click 3.5 3.5", "wait 1");
        Assert.True(Armie[0].gameObject.activeSelf);
        Assert.Equal(2, Armie[1].wielkosc());
    }
}
