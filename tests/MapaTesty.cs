/*
 * Checks the mission map that every training mission shares: the choices on the setup panel, the
 * start-of-turn roll of troops, ending a turn with its reminder and income, the HUD text, army
 * moves and obstacles, the camera keys, chat and the loading text. Mapa drives the start screen
 * into mission 0 and through setup, Tura adds the start-of-turn OK and a long wait so that the
 * first army's opening move has finished, and Armia reads whichever army the movement manager has
 * selected at that moment. ziarno goes to Gra's constructor, and one test runs five values of it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>The mission map's shared jobs: setup, turns and income, the HUD, moving, selecting, chat.</summary>
public class MapaTesty
{
    /// <summary>
    /// kolor is split on commas into extra commands that run after the difficulty choice and before
    /// Go, so a colour is set before the map starts; the first test passes three channel commands
    /// this way.
    /// </summary>
    static Gra Mapa(string nazwa = "Anna", int frakcja = 0, int trudnosc = 1, int ziarno = 1, string kolor = "") =>
        new Gra(ziarno).Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo",
            "type nazwa " + nazwa, "set wyborFrakcji " + frakcja, "set wyborTrudnosci " + trudnosc).Wykonaj(kolor.Split(',')).Wykonaj("click go", "wait 1");

    /// <summary>
    /// After wait 40 the first army has made its opening step, one unit down from
    /// Sceny.PozycjaArmii, and the tests below start from there.
    /// </summary>
    static Gra Tura(int ziarno = 1) => Mapa(ziarno: ziarno).Wykonaj("click poczatekTuryOk", "wait 40");

    /// <summary>
    /// A property, so it is read again on each use and follows the selection as it changes within a
    /// test.
    /// </summary>
    static Armia Armia => Gra.Jeden<MovementManager>().aktualnaArmia;

    /// <summary>
    /// Only active objects whose name matches exactly are counted.
    /// </summary>
    static int Ile(string nazwa) => Loop.AllActive().Count(go => go.name == nazwa);

    [Fact]
    public void UstawieniaGraczaIStartMapy()
    {
        // Faction and difficulty are chosen by index: frakcja 1 is expected to give Mroczni, and
        // the colour channels 0, 0.5 and 1 give the player's colour.
        var gra = Mapa(frakcja: 1, trudnosc: 2, kolor: "set red 0,set green 0.5,set blue 1");
        var gracz = Gra.Jeden<MenadzerGracza>();
        // Every tile, but those under the things that clear their own.
        Assert.Equal(80, Ile("KratkaTerenu") + Loop.AllActive().Where(go => go.tag == "Znajdzka" || go.GetComponent<BudynkiNaMapie>() || go.GetComponent<Ratusz>() || go.GetComponent<Kapliczka>())
            .Select(go => (go.transform.position.x, go.transform.position.y)).Distinct().Count());
        // The ciegiełka count is only bounded: at least one, and fewer than the 80 places.
        Assert.InRange(Ile("Ciegiełka"), 1, 79);
        Assert.Equal(Sceny.PozycjaStolicy, Gra.Jeden<Stolica>().transform.position);
        Assert.Equal("Anna", gracz.name);
        Assert.True(Gra.Jeden<TurnAndGame>().poczatekTury.activeInHierarchy);
        // 2, +2 from the attack armoury on the map at load, +2 hard.
        Assert.Equal(6, Gra.Jeden<Rozpoczecie>().netural.typyJednostek[0].atak[0]);
        // The player's faction, colour and the closed race panel are read only after this extra
        // wait.
        gra.Wykonaj("wait 1");
        Assert.Equal("Mroczni", gracz.frakcja);
        Assert.Equal(new Color(0, 0.5f, 1), gracz.kolorGracza);
        Assert.False(Gra.Jeden<Wybory>().Rasa.activeSelf);
    }

    [Fact]
    public void PustaNazwaILatwyPoziom()
    {
        // An empty name falls back to Gracz, and easy difficulty leaves the neutral attack at 2,
        // against 6 on hard in the test above.
        Mapa(nazwa: "", trudnosc: 0);
        Assert.Equal("Gracz", Gra.Jeden<MenadzerGracza>().name);
        var neutralne = Gra.Jeden<Rozpoczecie>().netural.typyJednostek;
        Assert.Equal(2, neutralne[0].atak[0]);
        Assert.Equal(2, neutralne[1].obrona[2]);
    }

    [Fact]
    public void PoczatekTuryLosujeWojskoIOdblokowujeMape()
    {
        var gra = Mapa(frakcja: 2).Wykonaj("click poczatekTuryOk", "wait 1");
        var gracz = Gra.Jeden<MenadzerGracza>();
        var armia = gracz.armieGracza[0];
        // The army's roll is measured in supply, count times zaopatrzenie[2] for each squad, read
        // at index 2 for frakcja 2, and must total 18.
        Assert.Equal(18, armia.jednostki.Sum(j => j.liczebność * j.typ.zaopatrzenie[2]));
        // The starting budget, and the two first-tier units of the second army.
        Assert.Equal(20, gracz.zaopatrzenie);
        // The start-of-turn OK frees the map: interfejsOn goes off, the las tree is shown and the
        // music moves to track 3.
        Assert.False(Gra.Jeden<MovementManager>().interfejsOn);
        Assert.True(Gra.Jeden<Drzewka>().las.gameObject.activeSelf);
        Assert.Equal(3, Gra.Jeden<MusicManadzer>().utwor);
        gra.Wykonaj("wait 40");
        // After the wait the army has made its opening step, one unit down in y.
        Assert.Equal(Sceny.PozycjaArmii.y - 1, armia.transform.position.y);
    }

    [Fact]
    public void SrodkowyPoziomLiczonyPoWlasnymKoszcie()
    {
        // The middle tier costs more than the top one: a count sized by the top tier's cost
        // would overspend the budget.
        for (int ziarno = 1; ziarno <= 5; ziarno++)
        {
            var gra = Mapa(ziarno: ziarno);
            var typy = Gra.Jeden<TurnAndGame>().tpy.typyJednostek;
            // Tier 2's cost is raised to 5 and tier 3's lowered to 1 before the roll; for every
            // seed the supply used must still land on the budget of 20 exactly.
            typy[1].zaopatrzenie[0] = 5;
            typy[2].zaopatrzenie[0] = 1;
            gra.Wykonaj("click poczatekTuryOk", "wait 2");
            Assert.Equal(20, Gra.Jeden<MenadzerGracza>().zaopatrzenie);
        }
    }

    [Fact]
    public void KoniecTuryNajpierwPrzypominaPotemKonczyIPlaci()
    {
        var gra = Tura().Wykonaj("click 4.5 3.5", "wait 40");
        var tura = Gra.Jeden<TurnAndGame>();
        var gracz = tura.gracze;
        var stolica = Gra.Jeden<Stolica>();
        // zarzadzanie is zeroed so no hero stat adds to the income: the 500 base shown in the HUD
        // plus the 100 capital bonus gives the 600 checked below.
        gracz.mojBohater.zarzadzanie = 0;
        stolica.statsy.bonusZloto = 100;
        stolica.badanie[0] = true;

        // Nothing was built this turn, so the first press of Koniec keeps turn 1 and shows a
        // reminder instead.
        gra.Wykonaj("click Koniec");
        Assert.Equal(1, tura.aktualnaTura);
        var przypominajka = Gra.Jeden<Przypominajka>();
        Assert.Equal("Nie zbudowałeś budynku!!", przypominajka.wyswietlenie.text);
        float y = przypominajka.wyswietlenie.transform.position.y;
        // The reminder drifts upward over the wait and is gone after 91 more, in two waits.
        gra.Wykonaj("wait 30");
        Assert.True(przypominajka.wyswietlenie.transform.position.y > y);
        gra.Wykonaj("wait 61");
        Assert.Null(Gra.Jeden<Przypominajka>());

        int zloto = gracz.złoto;
        // The second press ends the turn: turn 2, income paid, movement points back at 10, and the
        // started research counts its first day.
        gra.Wykonaj("click Koniec", "wait 1");
        Assert.Equal(2, tura.aktualnaTura);
        Assert.Equal(zloto + 600, gracz.złoto);
        Assert.Equal(10, gracz.armieGracza[0].movementPoints);
        Assert.Equal(1, stolica.dzienBadania[0]);
        Assert.True(tura.poczatekTury.activeInHierarchy);
    }

    [Fact]
    public void ZBudynkiemTuraKonczySieOdRazu()
    {
        var gra = Tura();
        // jedenNaTure set by hand stands for a building made this turn: one press then ends the
        // turn, and the flag is cleared for the next.
        Gra.Jeden<Stolica>().jedenNaTure = true;
        gra.Wykonaj("click Koniec");
        Assert.Equal(2, Gra.Jeden<TurnAndGame>().aktualnaTura);
        Assert.Null(Gra.Jeden<Przypominajka>());
        Assert.False(Gra.Jeden<Stolica>().jedenNaTure);
    }

    [Fact]
    public void OdroczoneZasobyWyplacaneRazNaPoczatkuTury()
    {
        var gra = Mapa(frakcja: 1).Wykonaj("click poczatekTuryOk", "wait 1");
        var gracz = Gra.Jeden<MenadzerGracza>();
        gracz.mojBohater.zarzadzanie = 0;
        gracz.drzewka.mroczniDrzewo.siłaJednejWoli = 1;
        // zasobyZJednostki with these arguments and siłaJednejWoli 1 is expected to add 50 gold
        // once, at the next turn start. Each turn also pays the 500 base, so after three turns:
        // 1500, plus 50 from the first call and 50 from the second, with the second turn paying no
        // extra.
        gracz.zasobyZJednostki(100, 1, 1);
        Gra.Jeden<Stolica>().jedenNaTure = true;
        int zloto = gracz.złoto;
        gra.Wykonaj("click Koniec", "wait 1", "click poczatekTuryOk");
        Assert.Equal(zloto + 500 + 50, gracz.złoto);
        Gra.Jeden<Stolica>().jedenNaTure = true;
        gra.Wykonaj("click Koniec", "wait 1", "click poczatekTuryOk");
        Assert.Equal(zloto + 1000 + 50, gracz.złoto);
        gracz.zasobyZJednostki(100, 1, 1);
        Gra.Jeden<Stolica>().jedenNaTure = true;
        gra.Wykonaj("click Koniec", "wait 1", "click poczatekTuryOk");
        Assert.Equal(zloto + 1500 + 100, gracz.złoto);
    }

    [Fact]
    public void HudPokazujeTureZasobyIZaopatrzenie()
    {
        var gra = Tura();
        // The start-of-turn panel is switched back on by hand so its texts appear in Pokaz.
        Gra.Jeden<TurnAndGame>().poczatekTury.SetActive(true);
        var ekran = gra.Pokaz();
        Assert.Contains("poczatekTuryTura: Tura: 1", ekran);
        Assert.Contains("poczatekTuryGracz: Gracz: Anna", ekran);
        // The income lists five resources with gold last; supply prints used over maximum, the
        // movement bar its value and range, and wielkosc only the two armies that exist.
        Assert.Contains("poczatekTuryPrzychod: Przychód: 0/0/0/0/500", ekran);
        Assert.Contains("zloto: 2000", ekran);
        Assert.Contains("zaopatrzenie: 20/20", ekran);
        Assert.Contains("movementBar: 10 (0..10)", ekran);
        Assert.Contains("wielkosc[0]: 18", ekran);
        Assert.Contains("wielkosc[1]: 2", ekran);
        Assert.DoesNotContain("wielkosc[2]", ekran);
        // The map section lists each object at its tile centre, one line each, in this order.
        Assert.Contains("Mapa\n  Stolica: 1.5 6.5\n  armieGracza[0]: 2.5 3.5\n  armieGracza[1]: 3.5 3.5\n", ekran);
    }

    [Fact]
    public void RuchArmiiWZasiegu()
    {
        var gra = Tura();
        var start = Armia.transform.position;
        // A click in range starts the move at once: the straight-line distance is charged up
        // front, so a two-unit step leaves 8 of 10, and a marker stands at the goal until arrival.
        gra.Wykonaj("click 4.5 3.5");
        Assert.True(Armia.isMoving);
        Assert.NotNull(Gra.Jeden<Znacznik>());
        Assert.Equal(10 - (start - new Vector3(4.5f, 3.5f, 0)).magnitude, Armia.movementPoints, 3);
        gra.Wykonaj("wait 40");
        Assert.False(Armia.isMoving);
        Assert.Equal(4.5f, Armia.transform.position.x, 3);
        Assert.Null(Gra.Jeden<Znacznik>());
        // Arrival clears every ciegiełka within 3.5 units of the army.
        Assert.DoesNotContain(Loop.AllActive(), go => go.name == "Ciegiełka" && (go.transform.position - Armia.transform.position).magnitude < 3.5f);

        float punkty = Armia.movementPoints;
        // The click at 9.5 7.5 is expected to be refused: no move starts and the points stay as
        // they were.
        gra.Wykonaj("click 9.5 7.5");
        Assert.False(Armia.isMoving);
        Assert.Equal(punkty, Armia.movementPoints);
    }

    [Fact]
    public void PrzeszkodaZawracaArmieIZwracaPunktyRaz()
    {
        var gra = Tura().Wykonaj("click 4.5 3.5", "wait 40");
        var start = Armia.transform.position;
        float punkty = Armia.movementPoints;
        // The move toward 7.5 5.5 meets an obstacle, so the army returns to where it stood with
        // its points given back.
        gra.Wykonaj("click 7.5 5.5", "wait 40");
        Assert.Equal(start, Armia.transform.position);
        Assert.Equal(punkty, Armia.movementPoints, 3);

        // Ending the turn does not refund the undone move again, and the next move runs.
        gra.Wykonaj("click Koniec", "wait 1");
        Assert.Equal(punkty, Armia.movementPoints, 3);
        // A fresh move after the turn change must still run, so the undone move left nothing that
        // blocks the next one.
        gra.Wykonaj("click Koniec", "click poczatekTuryOk", "click 4.5 5.5", "wait 40");
        Assert.Equal(5.5f, Armia.transform.position.y, 3);
    }

    [Fact]
    public void WyborArmiiIKamera()
    {
        var gra = Tura();
        var kamera = Gra.Jeden<KameraControl>().transform;
        // Holding the right arrow for 100 waits pushes the camera to the map's right edge, where
        // it stops.
        gra.Wykonaj("hold RightArrow", "wait 100", "release RightArrow");
        Assert.Equal(Sceny.MaxMapy.x, kamera.position.x);
        // Alpha1 centres on the selected army and Tab on the capital, both at camera depth -10.
        gra.Wykonaj("key Alpha1");
        Assert.Equal(new Vector3(Armia.transform.position.x, Armia.transform.position.y, -10), kamera.position);
        gra.Wykonaj("key Tab");
        Assert.Equal(new Vector3(Sceny.PozycjaStolicy.x, Sceny.PozycjaStolicy.y, -10), kamera.position);
        gra.Wykonaj("click goracePrzyciski[0]", "key UpArrow");
        // UpArrow moves the camera by 5/30 from the army, and CameraCnap rounds y to the nearest
        // sixteenth: from 3.5, y is 3.6667, times 16 is 58.67, rounded 59, so 3.6875.
        Assert.Equal(Armia.transform.position.y + 5f / 30, kamera.position.y, 4);
        var oko = Gra.Jeden<CameraCnap>().transform.position;
        Assert.Equal(Mathf.Round(kamera.position.y * 16) / 16, oko.y);
        gra.Wykonaj("key Alpha3");
        // Alpha3 selects the first army, and homeKey brings the camera back to the capital's x.
        Assert.Same(Gra.Jeden<MenadzerGracza>().armieGracza[0], Armia);
        gra.Wykonaj("click homeKey");
        Assert.Equal(Sceny.PozycjaStolicy.x, kamera.position.x);
    }

    [Fact]
    public void CzatPokazujeSieIChowa()
    {
        var gra = Tura();
        var czat = Gra.Jeden<MovementManager>().czat;
        // Q toggles the chat, and the wlaczanie button opens it as well.
        gra.Wykonaj("key Q");
        Assert.True(czat.activeSelf);
        gra.Wykonaj("key Q");
        Assert.False(czat.activeSelf);
        gra.Wykonaj("click wlaczanie");
        Assert.True(czat.activeSelf);
    }

    [Fact]
    public void LadowanieKreciKropkamiDoStartuMapy()
    {
        var gra = new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[0]", "click przyciskGo");
        // The dots run three, two, one and back to three every 14 waits until Go starts the map;
        // the two-dot and one-dot checks end in a newline so that the longer text cannot match
        // them.
        Assert.Contains("tekstowanie: Ładowanie...", gra.Pokaz());
        gra.Wykonaj("wait 14");
        Assert.Contains("tekstowanie: Ładowanie..\n", gra.Pokaz());
        gra.Wykonaj("wait 14");
        Assert.Contains("tekstowanie: Ładowanie.\n", gra.Pokaz());
        gra.Wykonaj("wait 14");
        Assert.Contains("tekstowanie: Ładowanie...", gra.Pokaz());
        gra.Wykonaj("click go");
        Assert.DoesNotContain("tekstowanie", gra.Pokaz());
    }
}
