/*
 * Drives the first training mission through Gra scripts of clicks and waits, then checks what
 * capturing each map building does to the player's stock, unit types, skill trees and army. Each
 * test starts from Tura and walks the army next to a building. It clears the guard with Pokonaj
 * instead of a battle, then clicks the building's tile. KoniecTury then ends turns so that
 * per-turn income can be measured. Player state is read afresh through Gracz after every step, and
 * tiles are named by their centres, such as 5.5 2.5.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>The map buildings: mines, the armoury, Las trees, pickups, the shrine, the town hall and its build panel.</summary>
public class BudynkiTesty
{
    /// <summary>The map of the first training mission, the turn started and the first army's step done.</summary>
    static Gra Tura(int frakcja = 0) =>
        new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
            "type nazwa Anna", "set wyborFrakcji " + frakcja, "click go", "wait 1", "click poczatekTuryOk", "wait 40");

    /// <summary>
    /// This is an expression-bodied property, so Gra.Jeden runs on every read rather than once.
    /// </summary>
    static MenadzerGracza Gracz => Gra.Jeden<MenadzerGracza>();

    /// <summary>The T of the object standing on that tile.</summary>
    static T Na<T>(float x, float y) where T : Component =>
        Loop.AllActive().Where(go => go.transform.position == new Vector3(x, y, 0)).Select(go => go.GetComponent<T>()).First(c => c);

    /// <summary>The guard as the end of a won battle leaves it: gone from the map, not alive, out of reach.</summary>
    static void Pokonaj(NeutralArmii straznik)
    {
        straznik.gameObject.SetActive(false);
        straznik.zyje = false;
        straznik.wZasiegu = false;
    }

    /// <summary>Ends the turn (the second press past the reminder) and closes the next turn's start panel.</summary>
    static Gra KoniecTury(Gra gra)
    {
        // Zeroed before every turn end through this helper, so each test ends its turns from the
        // same state.
        Gracz.mojBohater.zarzadzanie = 0;
        return gra.Wykonaj("click Koniec", "click Koniec", "wait 1", "click poczatekTuryOk");
    }

    [Fact]
    public void ZdobytaKopalniaPlaciNaKoniecTury()
    {
        // Moves the army next to the mine first; clicks on a building only act from an adjacent
        // tile.
        var gra = Tura().Wykonaj("click 5.5 3.5", "wait 40");
        var kopalnia = Gracz.Budynki[0];
        // The guard stands in front: the click meets it, not the mine.
        gra.Wykonaj("click 5.5 2.5");
        // While the guard lives, the click only opens the encounter panel, and the mine stays
        // unowned for player 0.
        Assert.False(kopalnia.aktywnyDlaGracza[0]);
        Assert.True(kopalnia.mojStraznik.panelSpotkania.activeSelf);
        gra.Wykonaj("click anulujWalki");
        Pokonaj(kopalnia.mojStraznik);
        // With the guard cleared, the same click captures the mine, and its frame takes the
        // player's colour.
        gra.Wykonaj("click 5.5 2.5");
        Assert.True(kopalnia.aktywnyDlaGracza[0]);
        Assert.Equal(Gracz.kolorGracza, kopalnia.ramka.GetComponent<SpriteRenderer>().color);
        int drewno = Gracz.drewno;
        KoniecTury(gra);
        // The payout is przychod times output. For example, przychod 5 with output 1 adds 5 wood
        // at the turn's end.
        Assert.Equal(drewno + kopalnia.przychod * kopalnia.output, Gracz.drewno);
    }

    [Fact]
    public void ZbrojowniaPodnosiAtakIObrazeniaGracza()
    {
        var gra = Tura().Wykonaj("click 6.5 3.5", "wait 40");
        var zbrojownia = Gracz.Budynki[1];
        Pokonaj(zbrojownia.mojStraznik);
        // Reads the type in the capital's list; the armoury changes this shared object, so the
        // values are taken before the click.
        var piechota = Gracz.stolicaGracza.mojeTypy.typyJednostek[0];
        int atak = piechota.atak[0], obrazenia = piechota.obrazeniaMin[0], obrona = piechota.obrona[0];
        gra.Wykonaj("click 6.5 2.5");
        Assert.True(zbrojownia.aktywnyDlaGracza[0]);
        // Attack and minimum damage rise by one at tier index 0, while defence stays as it was.
        Assert.Equal(atak + 1, piechota.atak[0]);
        Assert.Equal(obrazenia + 1, piechota.obrazeniaMin[0]);
        Assert.Equal(obrona, piechota.obrona[0]);
        // The bonus comes with the capture: a click on the armoury already held adds nothing.
        gra.Wykonaj("click 6.5 2.5");
        Assert.Equal(atak + 1, piechota.atak[0]);
    }

    [Fact]
    public void LasSadziDrzewaAKopalniePlacaCoJedenascieMinusEkosystemTur()
    {
        // Faction 2 owns the Las tree. The two moves bring the army beside the crystal and
        // brightsteel buildings, indices 3 and 4 in Budynki.
        var gra = Tura(frakcja: 2).Wykonaj("click 5.5 3.5", "wait 40", "click 7.5 1.5", "wait 40");
        var las = Gracz.drzewka.lasDrzewo;
        var krysztaly = Gracz.Budynki[3];
        var jasnostal = Gracz.Budynki[4];
        Pokonaj(krysztaly.mojStraznik);
        Pokonaj(jasnostal.mojStraznik);
        // Level 1, with wood fixed at 20, so the cost of planting can be read as a difference.
        las.leśnaEkspansja = 1;
        Gracz.drewno = 20;
        gra.Wykonaj("click 6.5 1.5");
        // Read between the two clicks, so the +1 checked below belongs to the second click alone.
        int ekosystem = las.ekosystem;
        gra.Wykonaj("click 6.5 1.5");
        // 20 to 15: five wood went on the planting at level 1. The sapling is then recorded
        // against the crystal building.
        Assert.Equal(15, Gracz.drewno);
        Assert.Equal(ekosystem + 1, las.ekosystem);
        Assert.Equal(1, krysztaly.liczbaDrzew);
        Assert.Same(krysztaly, Gra.Jeden<Sadzonka>().miejsce);

        // Level 3: a tree costs 4 wood and the building pays its own resource every 11 - ekosystem turns.
        las.leśnaEkspansja = 3;
        gra.Wykonaj("click 6.5 1.5", "click 7.5 0.5", "click 7.5 0.5");
        // From 15 down to 7: two more trees at level 3, at 4 wood each.
        Assert.Equal(7, Gracz.drewno);
        // Worked example: with ekosystem 3, tury is 8, so the building pays on the eighth turn
        // end. Iron is read to show it never changes.
        int tury = 11 - las.ekosystem, zelazo = Gracz.zelazo;
        for (int i = 0; i < tury - 1; i++) KoniecTury(gra);
        // After tury - 1 turns the crystal count equals the turns passed, with no building payment
        // yet.
        Assert.Equal(tury - 1, Gracz.krysztaly);
        KoniecTury(gra);
        // On turn tury each building adds its przychod on top of the running count.
        Assert.Equal(tury + krysztaly.przychod, Gracz.krysztaly);
        Assert.Equal(tury + jasnostal.przychod, Gracz.jasnostal);
        Assert.Equal(zelazo, Gracz.zelazo);
    }

    [Fact]
    public void ZnajdzkiDodajaZasobyRuchIDoswiadczenie()
    {
        var gra = Tura().Wykonaj("click 5.5 3.5", "wait 40", "click 7.5 3.5", "wait 30");
        // Na finds the pickup lying on that tile so that its guard can be cleared.
        Pokonaj(Na<Zasoby>(7.5f, 2.5f).mojStraznik);
        int ile = Gracz.złoto;
        gra.Wykonaj("click 7.5 2.5");
        // The gold pickup gives exactly 100.
        Assert.Equal(ile + 100, Gracz.złoto);
        // Right after pickup the screen shows a lowercase "+100" line and no capitalised total
        // line. The total only appears after the wait, as the sum.
        Assert.Contains("zloto: +100\n", gra.Pokaz());
        Assert.DoesNotContain("Zloto:", gra.Pokaz());
        // Exactly one plain terrain tile remains where the pickup lay.
        Assert.Single(Loop.AllActive(), go => go.name == "KratkaTerenu" && go.transform.position == new Vector3(7.5f, 2.5f, 0));
        gra.Wykonaj("wait 30");
        Assert.Contains("zloto: " + (ile + 100) + "\n", gra.Pokaz());

        gra.Wykonaj("click 8.5 3.5", "wait 20");
        Pokonaj(Na<Zasoby>(8.5f, 2.5f).mojStraznik);
        gra.Wykonaj("click 8.5 2.5");
        // The second pickup gives 50 experience to a hero who had none.
        Assert.Equal(50, Gracz.mojBohater.doswiadczenie);

        gra.Wykonaj("click 6.5 0.5", "wait 40");
        Pokonaj(Na<Zasoby>(5.5f, 0.5f).mojStraznik);
        var armia = Gracz.armieGracza[0];
        float punkty = armia.movementPoints;
        gra.Wykonaj("click 5.5 0.5");
        // Movement points rise by 3; the comparison is to three decimal places, because the value
        // is a float.
        Assert.Equal(punkty + 3, armia.movementPoints, 3);
    }

    /// <summary>
    /// Counts active objects under that name. The shrine test compares this count before and after
    /// its visit.
    /// </summary>
    static int Mgla => Loop.AllActive().Count(go => go.name == "Ciegiełka");

    [Fact]
    public void KapliczkaOdslaniaMgleNaSekunde()
    {
        var gra = Tura().Wykonaj("click 5.5 3.5", "wait 40", "click 7.5 1.5", "wait 30");
        var wizja = Gra.Jeden<Kapliczka>().wizjaDookola;
        int mgla = Mgla;
        gra.Wykonaj("click 8.5 1.5");
        Assert.True(wizja.activeSelf);
        // Some of them vanish as soon as the shrine is clicked.
        Assert.True(Mgla < mgla);
        gra.Wykonaj("wait 30");
        // After the wait the vision object is switched off again.
        Assert.False(wizja.activeSelf);
    }

    [Fact]
    public void LudzieZdobywajaRatuszZPrzesiedleniemRaz()
    {
        var gra = Tura().Wykonaj("click 5.5 3.5", "wait 40", "click 9.5 3.5", "wait 40");
        var ratusz = Gracz.ekspansje[0];
        var ludzie = Gracz.drzewka.ludzieDrzewo;
        // One level of przesiedlenia: capture adds 8 population and takes 1 morale.
        ludzie.przesiedlenia = 1;
        int ludnosc = ludzie.ludnosc, morale = ludzie.morale;
        Pokonaj(ratusz.mojStraznik);
        gra.Wykonaj("click 9.5 2.5");
        Assert.Equal(Gracz.numerGracza, ratusz.numerPosiadacza);
        Assert.Equal(Gracz.kolorGracza, ratusz.ramka.GetComponent<SpriteRenderer>().color);
        Assert.Equal(ludnosc + 8, ludzie.ludnosc);
        Assert.Equal(morale - 1, ludzie.morale);
        // A second click on the owned hall changes nothing, so the bonus is paid only once.
        gra.Wykonaj("click 9.5 2.5");
        Assert.Equal(ludnosc + 8, ludzie.ludnosc);
    }

    [Fact]
    public void MroczniZdobywajaRatuszIWybierajaWioske()
    {
        var gra = Tura(frakcja: 1).Wykonaj("click 5.5 3.5", "wait 40", "click 9.5 3.5", "wait 40");
        var mroczni = Gracz.drzewka.mroczniDrzewo;
        // With NowiRekruci at level 1, capturing the hall opens the village choice instead of
        // capturing silently.
        mroczni.NowiRekruci = 1;
        Pokonaj(Gracz.ekspansje[0].mojStraznik);
        gra.Wykonaj("click 9.5 2.5");
        Assert.True(mroczni.losWioski.activeInHierarchy);
        // "nie" takes the experience branch and shuts the interface.
        gra.Wykonaj("click nie");
        // 200 experience: a level (100) and 100 over.
        Assert.Equal((1, 100), (Gracz.mojBohater.poziom, Gracz.mojBohater.doswiadczenie));
        Assert.False(Gra.Jeden<MovementManager>().interfejsOn);
    }

    [Fact]
    public void RatuszBudujeRazNaTureIPlaciZAsymilacjaLasu()
    {
        var gra = Tura(frakcja: 2).Wykonaj("click 5.5 3.5", "wait 40", "click 9.5 3.5", "wait 40");
        var ratusz = Gracz.ekspansje[0];
        Pokonaj(ratusz.mojStraznik);
        Gracz.drzewka.lasDrzewo.asymilacja = 2;
        // The first click captures the hall and the second opens its build panel.
        gra.Wykonaj("click 9.5 2.5", "click 9.5 2.5");
        Assert.True(Gra.Jeden<SzkieletEkspansja>().panelBudowy.activeSelf);
        int zloto = Gracz.złoto;
        gra.Wykonaj("click zlotoPoziomJeden", "click zaopatrzeniePoziomDwa");
        // Both build clicks come in one turn, yet only one upgrade is paid: the second-tier pick
        // stays "Brak".
        Assert.Equal(zloto - Gracz.kosztyUlepszenia, Gracz.złoto);
        Assert.Equal("Brak", ratusz.dwaTag);
        Assert.True(ratusz.DomekJeden.activeSelf);
        Assert.True(ratusz.zlotoSymbolJeden.activeSelf);
        Assert.False(ratusz.zasobySymbolJeden.activeSelf);

        Gracz.mojBohater.zarzadzanie = 0;
        gra.Wykonaj("click wyjscie", "click Koniec", "click Koniec", "wait 1");
        // The next turn's income line shows the new gold building's 1000 in its last slot.
        Assert.Contains("poczatekTuryPrzychod: Przychód: 0/0/0/0/1000", gra.Pokaz());
        // In the new turn the second-tier build is accepted.
        gra.Wykonaj("click poczatekTuryOk", "click 9.5 2.5", "click zaopatrzeniePoziomDwa", "click wyjscie");
        Assert.Equal("Zaopatrzenie", ratusz.dwaTag);
        KoniecTury(gra);
        // Checked after the turn ends, once the new building has taken effect.
        Assert.Equal(20 + 5 + 2, Gracz.maksymalneZaopatrzenie);
    }
}
