/*
 * Tests the capital on the first training mission: opening and closing its panels, buying
 * buildings and what they pay or unlock, recruiting into an army in its zone or into a new one,
 * vouchers spent before gold, research that runs three turns, the resource exchange and the unit
 * card. Mapa also zeroes the hero's zarzadzanie so the income figures stay plain, Buduj wraps the
 * clicks that open the capital, build and close, and Tura ends a turn and starts the next. 1.5 6.5
 * is the capital's tile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The capital's jobs: its screens, building, recruiting, vouchers, research, trade and the unit card.</summary>
public class StolicaTesty
{
    static Gra Mapa(int frakcja = 0)
    {
        var gra = new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
            "type nazwa Anna", "set wyborFrakcji " + frakcja, "click go", "wait 1", "click poczatekTuryOk", "wait 40");
        Gracz.mojBohater.zarzadzanie = 0;
        return gra;
    }

    static MenadzerGracza Gracz => Gra.Jeden<MenadzerGracza>();
    static Stolica S => Gra.Jeden<Stolica>();

    /// <summary>Opens the capital, builds one slot and closes the capital again.</summary>
    static Gra Buduj(Gra gra, string budynek) =>
        gra.Wykonaj("click 1.5 6.5", "click przyciskBudynki", "click " + budynek, "click kupno", "click przyciskBudynki", "click przyciskWrocMain");

    /// <summary>Ends the turn (the first press only reminds when nothing was built) and starts the next.</summary>
    static Gra Tura(Gra gra, bool zbudowano = true) =>
        gra.Wykonaj(zbudowano ? new[] { "click Koniec" } : new[] { "click Koniec", "click Koniec" }).Wykonaj("wait 1", "click poczatekTuryOk");

    [Fact]
    public void StolicaOtwieraPaneleIBlokujeMape()
    {
        // The capital panel blocks the map: a move click while it is open leaves the army where it
        // stood.
        var gra = Mapa().Wykonaj("click 1.5 6.5");
        var s = S;
        var movMan = Gra.Jeden<MovementManager>();
        var pozycja = movMan.aktualnaArmia.transform.position;
        Assert.True(s.PanelStolicy.activeSelf);
        gra.Wykonaj("click 4.5 3.5", "wait 30");
        Assert.Equal(pozycja, movMan.aktualnaArmia.transform.position);

        // Without their buildings, the exchange and upgrade buttons open nothing; once
        // budynekWymian is bought, the exchange panel opens.
        gra.Wykonaj("click przyciskSurowce", "click przyciskWUlepszenia");
        Assert.False(s.PanelWymiany.activeSelf);
        Assert.False(s.panelUlepszen.activeSelf);
        gra.Wykonaj("click przyciskBudynki", "click budynekWymian", "click kupno", "click przyciskBudynki", "click przyciskSurowce");
        Assert.True(s.PanelWymiany.activeSelf);
        gra.Wykonaj("click wyjscieZWymiany", "click przyciskJednostki");
        Assert.False(s.PanelWymiany.activeSelf);
        Assert.True(s.PanelJednostek.activeSelf);
        gra.Wykonaj("click wyjscieZJednostek", "click przyciskWrocMain");
        Assert.False(s.PanelJednostek.activeSelf);
        Assert.False(s.PanelStolicy.activeSelf);
        Assert.False(movMan.interfejsOn);

        // Opening the upgrades also shows the units panel beside them, and closing the upgrades
        // leaves only the units panel.
        Buduj(Tura(gra), "budynekUlepszen").Wykonaj("click 1.5 6.5", "click przyciskWUlepszenia");
        Assert.True(s.panelUlepszen.activeSelf);
        Assert.True(s.PanelJednostek.activeSelf);
        gra.Wykonaj("click wyjscieUlepszenia");
        Assert.False(s.panelUlepszen.activeSelf);
    }

    [Fact]
    public void BudowaPokazujeOpisPobieraKosztIDajeBonusRazNaTure()
    {
        // For frakcja 1 the gold slot is a mine with +2 iron a turn; buying it takes gold from
        // 2000 to 1300 and turns its image green.
        var gra = Mapa(frakcja: 1).Wykonaj("click 1.5 6.5", "click przyciskBudynki", "click budynekNaZloto");
        var ekran = gra.Pokaz();
        Assert.Contains("nazwa: Kopalnia\n", ekran);
        Assert.Contains("opis: +2 zelaza na ture.\n", ekran);
        Assert.Contains("kosztZloto: 700\n", ekran);
        var g = Gracz;
        gra.Wykonaj("click kupno");
        Assert.Equal((1300, 4, 4), (g.złoto, g.drewno, g.zelazo));
        Assert.Equal(new Color(0, 210, 0), S.budynekNaZloto.image.color);
        gra.Wykonaj("click budynekJednostkaJeden");
        // After one building this turn the next slot offers no kupno, so only one building goes up
        // per turn.
        Assert.DoesNotContain("kupno", gra.Pokaz());

        gra.Wykonaj("click przyciskBudynki", "click przyciskWrocMain");
        Tura(gra);
        // The next turn adds the 500 base to gold and the mine's 2 to iron: 1300 becomes 1800, 4
        // becomes 6.
        Assert.Equal((1800, 4, 6), (g.złoto, g.drewno, g.zelazo));
    }

    [Fact]
    public void KlikZbudowanegoBudynkuNieZmieniaBudowyZOpisu()
    {
        var gra = Tura(Buduj(Mapa(), "budynekNaZloto"));
        var g = Gracz;
        int zloto = g.złoto;
        // budynekNaZloto is already built, so clicking it after another slot must not change the
        // pick: kupno still buys budynekNaZaopatrzenie for 500, and slots 5 and 6 each count one
        // purchase.
        gra.Wykonaj("click 1.5 6.5", "click przyciskBudynki", "click budynekNaZaopatrzenie", "click budynekNaZloto", "click kupno");
        Assert.Equal((zloto - 500, 1, 1), (g.złoto, S.doZbudowania[5].licznikRazy, S.doZbudowania[6].licznikRazy));
    }

    [Fact]
    public void PowtarzalneBudynkiZaopatrzenieIPrzychodZaKazdymRazemDrozsze()
    {
        var gra = Mapa();
        var g = Gracz;
        g.złoto = 10000;
        // The first income building costs 1000 and the second 2000; one building lifts turn income
        // from 500 to 1000 and two lift it to 2000.
        Buduj(gra, "budynekPrzychodu");
        Assert.Equal(9000, g.złoto);
        // kolorJeden marks a slot built once.
        Assert.Equal(S.kolorJeden, S.budynekPrzychodu.image.color);
        Tura(gra);
        Assert.Equal(10000, g.złoto);
        gra.Wykonaj("click 1.5 6.5", "click przyciskBudynki", "click budynekPrzychodu");
        Assert.Contains("kosztZloto: 2000\n", gra.Pokaz());
        gra.Wykonaj("click kupno", "click przyciskBudynki", "click przyciskWrocMain");
        Tura(gra);
        Assert.Equal(10000 - 2000 + 500 + 1500, g.złoto);

        // A supply building takes effect only at the next turn start: the cap stays 20 until then,
        // then grows by 10 per building.
        Buduj(gra, "budynekNaZaopatrzenie");
        Assert.Equal(20, g.maksymalneZaopatrzenie);
        Tura(gra);
        Assert.Equal(30, g.maksymalneZaopatrzenie);
        Buduj(gra, "budynekNaZaopatrzenie");
        Tura(gra);
        Assert.Equal(40, g.maksymalneZaopatrzenie);
    }

    [Fact]
    public void RekrutacjaDoArmiiWStrefieLubNowejWGranicachZlotaZaopatrzeniaILudnosci()
    {
        var gra = Mapa();
        var g = Gracz;
        var s = S;
        Buduj(gra, "budynekNaZaopatrzenie");
        // The supply building comes first for room; the recruit building follows next turn, and
        // the army is then moved to 1.5 5.5 inside the capital's zone.
        Buduj(Tura(gra), "budynekJednostkaJeden").Wykonaj("click 1.5 5.5", "wait 60");
        var armia = g.armieGracza[0];
        Assert.Same(armia, s.strefa.armiaWStrefie);
        int zloto = g.złoto, ludnosc = g.drzewka.ludzieDrzewo.ludnosc;

        // Three pluses and one minus leave row 0 at 2 units for 100 gold, 50 each, while row 1
        // stays at 0.
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki", "click przyciskPlus[1]", "click przyciskPlus[0]", "click przyciskPlus[0]", "click przyciskPlus[0]", "click przyciskMinus[0]");
        Assert.Equal("0", s.liczbaJednostek[1].text);
        Assert.Equal("2", s.liczbaJednostek[0].text);
        Assert.Equal("100", s.kosztJednostek[0].text);
        // Shift with plus fills the row up to the free supply, and shift with minus empties it.
        gra.Wykonaj("hold LeftShift", "click przyciskPlus[0]");
        Assert.Equal(g.maksymalneZaopatrzenie - g.zaopatrzenie + "", s.liczbaJednostek[0].text);
        gra.Wykonaj("click przyciskMinus[0]", "release LeftShift");
        Assert.Equal("0", s.liczbaJednostek[0].text);

        int piechota = armia.jednostki.Where(j => j.poziomJednostki == 1).Sum(j => j.liczebność);
        // A confirmed order joins the level-1 squads of the army in the zone, and gold and
        // population each fall by the order.
        gra.Wykonaj("click przyciskPlus[0]", "click przyciskPlus[0]", "click przyciskZatwierdz[0]", "wait 1");
        Assert.Equal(piechota + 2, armia.jednostki.Where(j => j.poziomJednostki == 1).Sum(j => j.liczebność));
        Assert.Equal(zloto - 100, g.złoto);
        Assert.Equal(ludnosc - 2, g.drzewka.ludzieDrzewo.ludnosc);

        var aktywne = g.armieGracza.Where(a => a.aktywnosc).ToList();
        // Once the army has left the zone, a confirmed order forms a new army at PunktZbiorki; its
        // one unit costs another 50, 150 in all.
        gra.Wykonaj("click wyjscieZJednostek", "click przyciskWrocMain", "click 3.5 5.5", "wait 60",
            "click 1.5 6.5", "click przyciskJednostki", "click przyciskPlus[0]", "click przyciskZatwierdz[0]", "wait 1");
        var nowa = g.armieGracza.Single(a => a.aktywnosc && !aktywne.Contains(a));
        Assert.Equal((1, 1), (nowa.jednostki[0].poziomJednostki, nowa.jednostki[0].liczebność));
        Assert.Equal(Sceny.PunktZbiorki, nowa.transform.position);
        Assert.Equal(zloto - 150, g.złoto);

        // With no population left, plus adds nothing in either row.
        g.drzewka.ludzieDrzewo.ludnosc = 0;
        gra.Wykonaj("click przyciskPlus[0]");
        Assert.Equal("0", s.liczbaJednostek[0].text);
        gra.Wykonaj("click przyciskPlus[1]");
        Assert.Equal("0", s.liczbaJednostek[1].text);
    }

    [Fact]
    public void ZatwierdzenieBezZamowieniaNieTworzyPustejArmii()
    {
        var gra = Mapa();
        int aktywne = Gracz.armieGracza.Count(a => a.aktywnosc);
        // Confirming with nothing ordered must not activate another army.
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki", "click przyciskZatwierdz[0]", "wait 1");
        Assert.Equal(aktywne, Gracz.armieGracza.Count(a => a.aktywnosc));
    }

    [Fact]
    public void LudnoscOgraniczaKazdyRzadWedlugJegoZamowienia()
    {
        var gra = Mapa();
        S.statsy.jednostka[1] = S.statsy.jednostka[2] = true;
        Gracz.maksymalneZaopatrzenie = 40;
        Gracz.drzewka.ludzieDrzewo.ludnosc = 3;
        // As in the first row, an order stays below the population.
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki", "click przyciskPlus[1]", "click przyciskPlus[1]", "click przyciskPlus[1]");
        Assert.Equal("2", S.liczbaJednostek[1].text);
        gra.Wykonaj("click przyciskPlus[2]", "click przyciskPlus[2]", "click przyciskPlus[2]");
        Assert.Equal("2", S.liczbaJednostek[2].text);
        // Shift with plus in row 1 stops at the same limit as single clicks.
        gra.Wykonaj("hold LeftShift", "click przyciskPlus[1]", "release LeftShift");
        Assert.Equal("2", S.liczbaJednostek[1].text);
    }

    [Fact]
    public void ZamowienieInnegoRodzajuZerujeCeneWidocznaWRzedzie()
    {
        var gra = Mapa();
        S.statsy.jednostka[0] = S.statsy.jednostka[2] = true;
        Gracz.maksymalneZaopatrzenie = 30;
        // Row 2's order shows 150; a plus in row 0 discards it, so row 2's price falls to 0 and
        // row 0 shows 50.
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki", "click przyciskPlus[2]");
        Assert.Equal("150", S.kosztJednostek[2].text);
        gra.Wykonaj("click przyciskPlus[0]");
        Assert.Equal("0", S.kosztJednostek[2].text);
        Assert.Equal("50", S.kosztJednostek[0].text);
    }

    [Fact]
    public void KuponyPospolitegoRuszeniaSaWydawanePrzedZlotem()
    {
        var gra = Buduj(Mapa(), "budynekJednostkaJeden");
        var g = Gracz;
        var s = S;
        g.drzewka.ludzieDrzewo.punkty = 1;
        // With the single point, umiejetnosci[5] of the ludzie tree is bought and mandat clicked,
        // after which four kuponJeden are shown.
        gra.Wykonaj("click ludzie", "click umiejetnosci[5]", "click potwierdzenie", "click mandat", "click ludzie");
        // Room for the recruits: the supply cap is counted again at the end of the turn.
        g.maksymalneZaopatrzenie = g.zaopatrzenie + 10;
        int zloto = g.złoto;
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki");
        Assert.Contains("kuponJeden: 4\n", gra.Pokaz());
        // Two units use two vouchers, so the price stays 0 and two remain; after confirming, three
        // more use the last two and only the third costs gold, 50.
        gra.Wykonaj("click przyciskPlus[0]", "click przyciskPlus[0]");
        Assert.Equal(("2", "0", "2"), (s.liczbaJednostek[0].text, s.kosztJednostek[0].text, s.kuponJeden.text));
        gra.Wykonaj("click przyciskZatwierdz[0]", "click przyciskPlus[0]", "click przyciskPlus[0]", "click przyciskPlus[0]");
        // Gold is still unchanged because the second order has not been confirmed.
        Assert.Equal(zloto, g.złoto);
        Assert.Equal(("3", "50"), (s.liczbaJednostek[0].text, s.kosztJednostek[0].text));
        Assert.DoesNotContain("kuponJeden", gra.Pokaz());
    }

    [Fact]
    public void ZarzuconeZamowienieOddajeKupony()
    {
        var gra = Mapa();
        var s = S;
        s.statsy.jednostka[0] = s.statsy.jednostka[1] = true;
        Gracz.maksymalneZaopatrzenie = 40;
        s.freeJeden = 1;
        // Another kind's plus, or closing the panel, discards the order and gives its voucher back.
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki", "click przyciskPlus[0]", "click przyciskPlus[0]", "click przyciskPlus[1]");
        Assert.Equal(1, s.freeJeden);
        gra.Wykonaj("click przyciskPlus[0]", "click wyjscieZJednostek");
        Assert.Equal(1, s.freeJeden);
    }

    [Fact]
    public void KuponyNowychRekrutowZRatuszaSaWydawanePrzedZlotem()
    {
        var gra = Buduj(Mapa(frakcja: 1), "budynekJednostkaDwa");
        var g = Gracz;
        g.drzewka.mroczniDrzewo.punkty = 1;
        var straznik = g.ekspansje[0].mojStraznik;
        // The first expansion's guard is taken away so the army can reach 9.5 2.5 and the tak
        // answer goes through, after umiejetnosci[7] of the mroczni tree was bought.
        straznik.gameObject.SetActive(false);
        straznik.zyje = false;
        gra.Wykonaj("click mroczni", "click umiejetnosci[7]", "click potwierdzenie", "click mroczni",
            "click 5.5 3.5", "wait 40", "click 9.5 3.5", "wait 40", "click 9.5 2.5", "click tak");
        g.maksymalneZaopatrzenie = g.zaopatrzenie + 10;
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki");
        Assert.Contains("kuponDwa: 3\n", gra.Pokaz());
        gra.Wykonaj("click przyciskPlus[1]");
        // Three kuponDwa are shown; one unit uses one, so the price is 0 and two remain.
        Assert.Equal(("1", "0", "2"), (S.liczbaJednostek[1].text, S.kosztJednostek[1].text, S.kuponDwa.text));
    }

    [Fact]
    public void BadanieKosztujeTrwaTrzyTuryIPodnosiStatystykiWTabeliBitew()
    {
        var gra = Mapa();
        var g = Gracz;
        var s = S;
        Buduj(gra, "budynekUlepszen");
        // With ulepszenie[0] at 2, the attack research takes 3000 gold and 9 of each other
        // resource, and its bar starts at half a day.
        s.statsy.ulepszenie[0] = 2;
        (g.złoto, g.drewno, g.zelazo, g.krysztaly, g.jasnostal) = (5000, 10, 10, 10, 10);
        var typ = Gra.Jeden<TurnAndGame>().tpy.typyJednostek[0];
        Assert.Same(typ, s.mojeTypy.typyJednostek[0]);
        int atak = typ.atak[0], zycie = typ.zycie[0];

        gra.Wykonaj("click 1.5 6.5", "click przyciskWUlepszenia", "click atakButton");
        Assert.Equal((2000, 1, 1, 1, 1), (g.złoto, g.drewno, g.zelazo, g.krysztaly, g.jasnostal));
        Assert.Equal(0.5f, s.czasBadan[0].value);
        gra.Wykonaj("click wyjscieUlepszenia", "click przyciskWrocMain");
        // The first turn end follows a building; the later ones press Koniec twice because nothing
        // was built.
        Tura(Tura(gra), zbudowano: false);
        Assert.Equal(2, s.czasBadan[0].value);
        Assert.Equal("Lvl 2", s.atakButton.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Tura(gra, zbudowano: false);
        Assert.Equal("Lvl 3", s.atakButton.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Assert.Equal(Color.green, s.atakButton.image.color);
        // Research edits the shared unit type itself, so the stats rise by 2 attack and 4 life and
        // the army's level-1 squads see them through the same object.
        Assert.Equal((atak + 2, zycie + 4), (typ.atak[0], typ.zycie[0]));
        Assert.Same(typ, g.armieGracza[0].jednostki.First(j => j.poziomJednostki == 1).typ);
        Assert.False(s.badanie[0]);
    }

    [Fact]
    public void SkroconeBadaniaLasuPrzesuwajaTylkoRozpoczeteBadanie()
    {
        var gra = Buduj(Mapa(frakcja: 2), "budynekUlepszen");
        var g = Gracz;
        var s = S;
        // skróconeBadania is set on the las tree for frakcja 2, and the resources pay for one
        // research only, so the click on obrona has nothing left to pay with.
        g.drzewka.lasDrzewo.skróconeBadania = true;
        (g.złoto, g.drewno, g.zelazo, g.krysztaly, g.jasnostal) = (1500, 5, 5, 5, 5);
        gra.Wykonaj("click 1.5 6.5", "click przyciskWUlepszenia", "click atakButton", "click wyjscieUlepszenia", "click przyciskWrocMain");
        Tura(gra).Wykonaj("click 1.5 6.5", "click przyciskWUlepszenia", "click atakButton", "click obronaButton");
        // The running research keeps its day; the one that could not be paid for shows none.
        Assert.Equal((2, 0), (s.czasBadan[0].value, s.czasBadan[1].value));
    }

    [Fact]
    public void WymianaWGranicachZapasuPoKursie()
    {
        // Gold to wood: two large steps offer 400 gold for 2 wood, 200 gold a wood, so one step
        // back trades 200 gold for 1 wood.
        var gra = Buduj(Mapa(), "budynekWymian").Wykonaj("click 1.5 6.5", "click przyciskSurowce", "click zlotoPrzed", "click DrewnoPo", "click plusDuzy", "click plusDuzy");
        var s = S;
        var g = Gracz;
        Assert.Equal(("400", "2"), (s.cosPrzed.text, s.zaCosPo.text));
        gra.Wykonaj("click minusDuzy", "click potwierdzenieWymiany");
        Assert.Equal((1400 - 200, 4 + 1), (g.złoto, g.drewno));
        // The crystal offer is capped by the crystal stock and reads 0 here.
        gra.Wykonaj("click KrysztalyPrzed", "click plusDuzy");
        Assert.Equal("0", s.cosPrzed.text);
    }

    [Fact]
    public void WymianaPoWydaniuZrodlaNaBudynekNieSchodziPonizejZera()
    {
        var gra = Tura(Buduj(Mapa(), "budynekWymian"));
        var g = Gracz;
        g.złoto = 800;
        // The trade set up before the purchase is confirmed after it, and gold ends at 300,
        // exactly what the 500 building left of 800.
        gra.Wykonaj("click 1.5 6.5", "click przyciskSurowce", "click zlotoPrzed", "click DrewnoPo", "click plusDuzy", "click plusDuzy", "click przyciskSurowce",
            "click przyciskBudynki", "click budynekNaZaopatrzenie", "click kupno", "click przyciskBudynki", "click przyciskSurowce", "click potwierdzenieWymiany");
        Assert.Equal((300, 3), (g.złoto, g.drewno));
    }

    [Fact]
    public void KartaJednostkiZBonusamiFrakcji()
    {
        var gra = Mapa();
        // Morale 8 on the ludzie tree is set before the card opens, and the card is expected to
        // show crit 35 along with attack 2, speed 7 and damage 1-2.
        Gracz.drzewka.ludzieDrzewo.morale = 8;
        gra.Wykonaj("click 1.5 6.5", "click przyciskJednostki", "click przyciskInfo[0]");
        var ekran = gra.Pokaz();
        Assert.Contains("infoNazwa: Gwardzista\n", ekran);
        Assert.Contains("infoAtak: 2\n", ekran);
        Assert.Contains("infoPredkosc: 7\n", ekran);
        Assert.Contains("infoKryt: 35\n", ekran);
        Assert.Contains("infoObrazenia: 1-2\n", ekran);
        // Closing the card with wyjscie hides it while the capital keeps the map blocked.
        gra.Wykonaj("click wyjscie");
        Assert.False(S.infoOJednostkach.activeSelf);
        Assert.True(Gra.Jeden<MovementManager>().interfejsOn);
    }
}
