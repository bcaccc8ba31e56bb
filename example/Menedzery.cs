/*
 * Builds the long-lived root with its managers, the camera, the capital with its buildings and
 * windows, the unit tables and the prefabs the map copies. Each manager script is created first
 * with Skrypt, so that all of them exist before any reference is wired. The code then sets their
 * fields by hand and calls Uzupelnij last for each one. Uzupelnij skips any field already holding
 * a live object, so it only fills what is still empty. Several objects are shared across managers:
 * the hud transform, both unit tables, the start screen and the empty army armiaZero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The objects kept across loads, built with the start scene: the managers, the camera, the
/// capital, the skill trees and the HUD, hidden by the start screen until its Go.
/// </summary>
public static partial class Sceny
{
    /// <summary>
    /// Returns the root, with every object built here below it, and hands the one MusicManadzer to
    /// the turn, battle and army managers.
    /// </summary>
    static GameObject Menedzery(MusicManadzer muzyka)
    {
        // Each manager and window is parented to this root, so it carries them all as one object.
        var root = Obiekt("DontDestroy");
        root.AddComponent<DontDestroy>();
        var r = root.transform;
        // The HUD starts inactive; start.UI later holds it as the start screen's UI.
        var hud = Obiekt("HUD", r, false).transform;

        // The rig moves and the Camera sits on its child, so the view follows the rig; movement
        // starts locked.
        var kamera = Skrypt<KameraControl>("kamera", r);
        kamera.speed = 5f;
        kamera.blokadaRuchu = true;
        var oko = Obiekt("Main Camera", kamera.transform);
        oko.AddComponent<Camera>();
        oko.AddComponent<CameraCnap>();

        // The capital registers itself with the player before the others read it.
        var stolica = Skrypt<Stolica>("Stolica", r);
        var movMan = Skrypt<MovementManager>("MovementManager", r);
        var tura = Skrypt<TurnAndGame>("TurnAndGame", r);
        var walka = Skrypt<ManadzerWalki>("ManadzerWalki", r);
        var panel = Skrypt<PanelArmii>("PanelArmii", r);
        var drzewka = Skrypt<Drzewka>("Drzewka", r);
        var start = Skrypt<Rozpoczecie>("Rozpoczecie", r);
        var wybory = Skrypt<Wybory>("Wybory", r);
        var cele = Skrypt<Objetctives>("Objetctives", r);
        var mgla = Skrypt<MgłaWojny>("MgłaWojny", r);
        var bohater = Skrypt<SzkieletBohater>("SzkieletBohater", r);
        // Two separate tables: the neutral one keeps plain kind names, while the player's gets
        // faction names (gracza true).
        var netural = Typy("TypyNeutralne", r, false);
        var typyGracza = Typy("TypyGracza", r, true);

        kamera.movMan = movMan;
        kamera.start = start;
        // With z at -10 the camera stands in front of the map, whose objects sit at or near z 0.
        kamera.transform.position = new Vector3(0, 0, -10);

        // The map HUD: turn, resources, movement, hotkeys, chat and the loading text.
        movMan.speed = 3f;
        movMan.mnoznikSpeedu = 1f;
        movMan.manadzerTury = tura;
        movMan.fog = mgla;
        mgla.cegiełka = Mgla();
        // Six army slots, matching the six hotkeys and the six wielkosc and kolor entries built
        // below.
        movMan.armieGracza = new Armia[6];
        // Label "" + (i + 1): slot 0 shows "1", up to slot 5 showing "6".
        movMan.goracePrzyciski = Enumerable.Range(0, 6).Select(i => Przycisk("goracePrzyciski[" + i + "]", hud, "" + (i + 1))).ToArray();
        movMan.homeKey = Przycisk("homeKey", hud, "Stolica");
        movMan.wielkosc = Tablica<Text>("wielkosc", 6, hud);
        movMan.kolor = Tablica<Image>("kolor", 6, hud);
        // The hover card of a neutral army: its units' portraits and count bands.
        movMan.statusArmii = Obiekt("statusArmii", hud, false);
        // Five portraits and five count bands, one for each of an army's five unit slots (see
        // Oddzialy).
        movMan.portretyArmii = Tablica<Image>("portretyArmii", 5, movMan.statusArmii.transform);
        movMan.przedziałyArmii = Tablica<Text>("przedziałyArmii", 5, movMan.statusArmii.transform);
        var panelDoPisania = Obiekt("panelDoPisania", hud).transform;
        movMan.wlaczanie = Przycisk("wlaczanie", panelDoPisania, "Czat");
        movMan.czat = Obiekt("czat", panelDoPisania, false);
        // InputField is added directly rather than through Pusty, so this object gets no Image.
        movMan.czat.AddComponent<InputField>();
        movMan.znacznik = Znacznik();
        movMan.kratka = Kratka();
        movMan.UI = new GameObject[0];
        movMan.UIwalki = Obiekt("UIwalki", hud, false);
        // Called after the explicit fields so it only fills the rest; calling it earlier would
        // leave blank objects in the hierarchy that later assignments would then orphan.
        Uzupelnij(movMan, hud);

        tura.start = start;
        tura.cele = cele;
        tura.tpy = typyGracza;
        tura.muzyka = muzyka;
        tura.manadzerWalki = walka;
        tura.wszystkieStolice = new[] { stolica };
        tura.przypominajka = Przypominajka();
        // The colours for the loss and win screens.
        tura.przegrana = Color.red;
        tura.wygrana = Color.green;
        tura.poczatekTury = Obiekt("poczatekTury", hud, false);
        tura.poczatekTuryTura = Napis("poczatekTuryTura", tura.poczatekTury.transform);
        tura.poczatekTuryGracz = Napis("poczatekTuryGracz", tura.poczatekTury.transform);
        tura.poczatekTuryPrzychod = Napis("poczatekTuryPrzychod", tura.poczatekTury.transform);
        tura.poczatekTuryOk = Przycisk("poczatekTuryOk", tura.poczatekTury.transform, "OK");
        tura.victoryScreen = Obiekt("victoryScreen", hud, false);
        tura.victoryScreen.AddComponent<Image>();
        tura.Koniec = Przycisk("Koniec", hud, "Koniec tury");
        EkranWyniku(tura);
        Uzupelnij(tura, hud);
        // movementBar exists only once Uzupelnij has given it a blank slider, so this line has to
        // follow it.
        tura.movementBar.wholeNumbers = false;

        start.kamera = kamera;
        start.movMan = movMan;
        start.poczatekTury = tura.poczatekTury;
        start.stolica = stolica;
        start.manadzerTury = tura;
        start.netural = netural;
        start.wybór = wybory;
        start.UI = new[] { hud.gameObject };
        // The start button is built but kept hidden.
        start.go = Przycisk("go", r, "Start");
        start.go.gameObject.SetActive(false);
        // The loading overlay: up when the mission opens, down once the map has started.
        start.ładowanie = Obiekt("ładowanie", r);
        // One overlay serves both the start screen and the battle manager (walka.ładowanie below).
        start.ładowanie.AddComponent<Loading>().tekstowanie = Napis("tekstowanie", start.ładowanie.transform, "Ładowanie...");

        // Player setup: name, colour, faction and difficulty.
        wybory.start = start;
        wybory.nazwaIKolor = Obiekt("nazwaIKolor", wybory.transform);
        var nk = wybory.nazwaIKolor.transform;
        // Pusty adds an Image first to any Selectable, so these fields and sliders get one as
        // well.
        wybory.nazwa = (InputField)Pusty(typeof(InputField), "nazwa", nk);
        wybory.red = (Slider)Pusty(typeof(Slider), "red", nk);
        wybory.green = (Slider)Pusty(typeof(Slider), "green", nk);
        wybory.blue = (Slider)Pusty(typeof(Slider), "blue", nk);
        wybory.próbnik = (Image)Pusty(typeof(Image), "próbnik", nk);
        // Sliders default to the 0..1 range at 0, so the colour starts with red at its maximum and
        // green and blue at 0.
        wybory.red.value = 1f;
        wybory.Rasa = Obiekt("Rasa", wybory.transform);
        wybory.poziomTrudnosci = Obiekt("poziomTrudnosci", wybory.transform);
        wybory.wyborFrakcji = (Dropdown)Pusty(typeof(Dropdown), "wyborFrakcji", wybory.Rasa.transform);
        wybory.wyborTrudnosci = (Dropdown)Pusty(typeof(Dropdown), "wyborTrudnosci", wybory.poziomTrudnosci.transform);
        // The difficulty starts at the second entry.
        wybory.wyborTrudnosci.value = 1;

        cele.ekranZwyciestwa = Obiekt("ekranZwyciestwa", hud, false);
        Uzupelnij(cele, hud);

        walka.movMan = movMan;
        walka.manadzerTury = tura;
        walka.muzyka = muzyka;
        walka.kamerka = kamera;
        walka.ładowanie = start.ładowanie;
        // Builds the battle's parts from the shared map manager, the HUD and both unit tables.
        Walka(walka, movMan, hud, netural, typyGracza);

        panel.movMan = movMan;
        panel.muzyka = muzyka;
        // armiaZero means "no army": the selection, the map's current army and the capital's zone
        // all start on this one inactive object.
        panel.armiaZero = ArmiaZero(r, typyGracza);
        panel.zaznaczonaArmia = panel.armiaZero;
        movMan.aktualnaArmia = panel.armiaZero;
        // The army window starts hidden, with five rows of slot button, example image and
        // description.
        var oknoArmii = Obiekt("PanelArmiiUI", hud, false).transform;
        panel.oddzial = Tablica<Button>("oddzial", 5, oknoArmii);
        panel.przyklad = Tablica<Image>("przyklad", 5, oknoArmii);
        panel.opisOddzialu = Tablica<Text>("opisOddzialu", 5, oknoArmii);
        OknoArmii(panel, oknoArmii);
        Uzupelnij(panel, oknoArmii);
        // Hidden only after OknoArmii and Uzupelnij, so it starts inactive whichever of them gave
        // it its object.
        panel.Interfays.SetActive(false);

        // Must follow the army window: the dark tree puts its sacrifice button and its bonus text
        // inside panel.Interfays.
        Drzewka(drzewka, tura, panel);
        Stolica(stolica, tura, movMan, typyGracza, panel.armiaZero, r);
        // Read only after Stolica has created the zone; before that stolica.strefa would still be
        // empty.
        start.strefa = stolica.strefa;
        PanelBohatera(bohater, hud, typyGracza);
        DialogManadz(r, movMan);

        // The windows that hold the map still while open.
        movMan.interfejs = new[] { tura.poczatekTury, tura.victoryScreen, drzewka.PanelLudzie, drzewka.PanelMroczni, drzewka.PanelLas, stolica.PanelStolicy, panel.Interfays, drzewka.mroczniDrzewo.losWioski, drzewka.mroczniDrzewo.wskrzeszanie };
        // The interfejs list just above reads windows that Drzewka and Stolica create, which is
        // why it comes last.
        return root;
    }

    /// <summary>
    /// Fills the capital: its per-kind arrays, its buildings from BudynkiStolicy and its zone. Its
    /// widgets are set by field name through PolaStolicy, and Uzupelnij puts any field still empty
    /// under the main panel.
    /// </summary>
    static void Stolica(Stolica stolica, TurnAndGame tura, MovementManager movMan, Typy typy, Armia armiaZero, Transform rodzic)
    {
        var s = stolica.transform;
        s.gameObject.AddComponent<CircleCollider2D>().radius = 0.5f;
        stolica.manadzerTury = tura;
        stolica.movMan = movMan;
        stolica.mojeTypy = typy;
        stolica.statsy = stolica.gameObject.AddComponent<StatystykiStolica>();
        // Arrays of three, one entry for each of the three unit kinds in the table.
        stolica.statsy.ulepszenie = new int[3];
        stolica.statsy.jednostka = new bool[3];
        // The same array object as the table's typyJednostek, not a copy.
        stolica.jednostkiDoKupienia = typy.typyJednostek;
        stolica.cenaZaJednostki = new int[3];
        stolica.liczbaJednostki = new int[3];
        stolica.badanie = new bool[3];
        stolica.dzienBadania = new int[3];
        stolica.kolorJeden = Color.yellow;
        // Orange.
        stolica.kolorDwa = new Color(1, 0.5f, 0);
        // One building for each row of BudynkiStolicy, named doZbudowania[i]: eight rows give
        // doZbudowania[0] to doZbudowania[7].
        stolica.doZbudowania = Enumerable.Range(0, BudynkiStolicy.Length).Select(i => Budynek(i, s)).ToArray();

        var strefa = Obiekt("StrefaStolicy", s);
        strefa.tag = "StrefaMiasta";
        // The zone only watches armies: clicks go through it to the tiles.
        strefa.layer = BezKlikniec;
        strefa.AddComponent<CircleCollider2D>().radius = 1.5f;
        stolica.strefa = strefa.AddComponent<StrefaStolicy>();
        stolica.strefa.manadzerTury = tura;
        stolica.strefa.armiaZero = armiaZero;
        // The zone starts holding armiaZero, meaning no army is inside it.
        stolica.strefa.armiaWStrefie = armiaZero;
        stolica.ramka = Obiekt("ramka", s);
        stolica.ramka.AddComponent<SpriteRenderer>();

        // The capital's windows: the main panel holds its buttons and the windows that open from it.
        var ui = Obiekt("StolicaUI", rodzic).transform;
        stolica.PanelStolicy = Obiekt("PanelStolicy", ui, false);
        var p = stolica.PanelStolicy.transform;
        PolaStolicy(stolica, p, "przyciskBudynki:Budynki", "przyciskJednostki:Jednostki", "przyciskSurowce:Wymiana", "przyciskWUlepszenia:Badania", "przyciskWrocMain:Wroc");

        stolica.PanelBudowy = Obiekt("PanelBudowy", p, false);
        var b = stolica.PanelBudowy.transform;
        PolaStolicy(stolica, b, "budynekWymian:Handel", "budynekUlepszen:Badania", "budynekJednostkaJeden:Jednostka I", "budynekJednostkaDwa:Jednostka II",
            "budynekJednostkaTrzy:Jednostka III", "budynekNaZloto:Zasoby", "budynekNaZaopatrzenie:Zaopatrzenie", "budynekPrzychodu:Przychod", "przyciskWrocBudowa:Wroc");
        stolica.opisBudynku = Obiekt("opisBudynku", b, false);
        // Names without a colon become texts, unless their field is a Button; here only kupno and
        // wyjscieOpis become buttons.
        PolaStolicy(stolica, stolica.opisBudynku.transform, "nazwa", "opis", "kosztZloto", "kosztDrewno", "kosztZelazo", "kosztKrysztaly", "kosztJasnostal", "kupno:Buduj", "wyjscieOpis:Zamknij");

        // Recruiting: a row a unit kind, with its voucher badge; research opens beside it.
        stolica.PanelJednostek = Obiekt("PanelJednostek", p, false);
        var j = stolica.PanelJednostek.transform;
        stolica.nazwaJednostki = Tablica<Text>("nazwaJednostki", 3, j);
        // Builds three buttons, one per unit row, named pole[0] to pole[2] and all with the same
        // label.
        Button[] Przyciski(string pole, string napis) => Enumerable.Range(0, 3).Select(i => Przycisk(pole + "[" + i + "]", j, napis)).ToArray();
        stolica.przyciskMinus = Przyciski("przyciskMinus", "-");
        stolica.liczbaJednostek = Tablica<Text>("liczbaJednostek", 3, j);
        stolica.przyciskPlus = Przyciski("przyciskPlus", "+");
        stolica.kosztJednostek = Tablica<Text>("kosztJednostek", 3, j);
        stolica.przyciskZatwierdz = Przyciski("przyciskZatwierdz", "Kup");
        stolica.przyciskInfo = Przyciski("przyciskInfo", "Info");
        PolaStolicy(stolica, j, "kuponJeden", "kuponDwa", "kupotTrzy", "wyjscieZJednostek:Zamknij");

        stolica.panelUlepszen = Obiekt("panelUlepszen", p, false);
        var u = stolica.panelUlepszen.transform;
        PolaStolicy(stolica, u, "atakNapis", "obronaNapis", "toTrzecieNapis");
        stolica.czasBadan = Tablica<Slider>("czasBadan", 3, u);
        // Each research bar runs from 0 to 3.
        foreach (var suwak in stolica.czasBadan) suwak.maxValue = 3;
        PolaStolicy(stolica, u, "wyjscieUlepszenia:Zamknij");
        // Update writes the research buttons' labels every frame, so they stay out in the open.
        var badania = Obiekt("badania", ui).transform;
        PolaStolicy(stolica, badania, "atakButton", "obronaButton", "toTrzecieButton");

        stolica.PanelWymiany = Obiekt("PanelWymiany", p, false);
        PolaStolicy(stolica, stolica.PanelWymiany.transform, "zlotoPrzed:Daj zloto", "DrewnoPrzed:Daj drewno", "ZelazoPrzed:Daj zelazo", "KrysztalyPrzed:Daj krysztaly",
            "JasnostalPrzed:Daj jasnostal", "zlotoPo:Wez zloto", "DrewnoPo:Wez drewno", "ZelazoPo:Wez zelazo", "KrysztalyPo:Wez krysztaly", "JasnostalPo:Wez jasnostal",
            "minusDuzy:-", "cosPrzed", "plusDuzy:+", "zaCosPo", "potwierdzenieWymiany:Wymien", "wyjscieZWymiany:Zamknij");

        // The unit card: the army window and the battle open it too, so it stands outside the capital's panel.
        stolica.infoOJednostkach = Obiekt("infoOJednostkach", ui, false);
        PolaStolicy(stolica, stolica.infoOJednostkach.transform, "infoNazwa", "infoAtak", "infoObrona", "infoPredkosc", "infoInicjatywa", "infoObrazenia",
            "infoKryt", "infoZycie", "koszt", "zaopatrzenie", "opisJednostki", "wyjscie:Zamknij");
        // Widgets named above are skipped; any public field still empty gets a blank under the
        // main panel.
        Uzupelnij(stolica, p);
    }

    /// <summary>The capital's named widgets under one panel: a button with the label after its name ("kupno:Buduj"), a text empty.</summary>
    static void PolaStolicy(Stolica stolica, Transform panel, params string[] pola)
    {
        foreach (var opis in pola)
        {
            // "kupno:Buduj" splits into ["kupno", "Buduj"]; "nazwa" gives ["nazwa"] and so an
            // empty label.
            var czesci = opis.Split(':');
            var pole = typeof(Stolica).GetField(czesci[0]);
            // Every name must be a public Stolica field typed Button or Text; a Button field gets
            // a labelled button and any other gets a Text.
            pole.SetValue(stolica, pole.FieldType == typeof(Button) ? Przycisk(czesci[0], panel, czesci.Length > 1 ? czesci[1] : "") : Napis(czesci[0], panel));
        }
    }

    /// <summary>
    /// The capital's buildings in the order Stolica indexes them: a name, gold, wood, iron and a
    /// description a faction (Ludzie, Mroczni, Las); the repeatable slots 6 and 7 are built up to
    /// three times, slot 7 for the gold of each time.
    /// </summary>
    static readonly (string[] nazwa, int[] zloto, int[] drewno, int[] zelazo, string[] opis)[] BudynkiStolicy =
    {
        (new[] { "Targ", "Czarny targ", "Wymiennik" }, new[] { 600, 600, 600 }, new[] { 1, 1, 1 }, new[] { 1, 1, 1 }, Kazdej("Wymiana surowcow.")),
        (new[] { "Akademia", "Krypta wiedzy", "Gaj medrcow" }, new[] { 800, 800, 800 }, new[] { 1, 1, 1 }, new[] { 1, 1, 1 }, Kazdej("Badania: atak, obrona i trzecie.")),
        (new[] { "Koszary", "Jama", "Polana" }, new[] { 400, 400, 400 }, new[] { 1, 0, 1 }, new[] { 0, 1, 0 }, new[] { "Rekrutacja: Gwardzista.", "Rekrutacja: Bieseł.", "Rekrutacja: Driada." }),
        (new[] { "Wieza magow", "Cmentarz", "Zagajnik" }, new[] { 600, 600, 600 }, new[] { 1, 0, 2 }, new[] { 1, 2, 0 }, new[] { "Rekrutacja: Adept.", "Rekrutacja: Przebity.", "Rekrutacja: Drzewiec." }),
        (new[] { "Strzelnica", "Otchlan", "Zrodlo" }, new[] { 900, 900, 900 }, new[] { 2, 1, 2 }, new[] { 2, 2, 1 }, new[] { "Rekrutacja: Kusznik.", "Rekrutacja: Spaczona dusza.", "Rekrutacja: Młody jednorożec." }),
        (new[] { "Skarbiec", "Kopalnia", "Tartak" }, new[] { 700, 700, 700 }, new[] { 1, 1, 1 }, new[] { 1, 1, 1 }, new[] { "+500 zlota na ture.", "+2 zelaza na ture.", "+2 drewna na ture." }),
        (new[] { "Spichlerz", "Oboz", "Ostoja" }, new[] { 500, 500, 500 }, new[] { 1, 1, 1 }, new[] { 0, 0, 0 }, Kazdej("+10 zaopatrzenia, do trzech razy.")),
        (new[] { "Rynek", "Danina", "Plony" }, new[] { 1000, 2000, 3000 }, new[] { 0, 0, 0 }, new[] { 0, 0, 0 }, Kazdej("Przychod zlota: +500, +1000, +2000.")),
    };

    /// <summary>The same for each faction.</summary>
    static string[] Kazdej(string opis) => new[] { opis, opis, opis };

    static BudynkiZeStolicy Budynek(int numer, Transform rodzic)
    {
        // The deconstruction spreads the row's five faction arrays over the building's fields.
        var b = Skrypt<BudynkiZeStolicy>("doZbudowania[" + numer + "]", rodzic);
        (b.nazwa, b.kosztZloto, b.kosztDrewno, b.kosztZelazo, b.opis) = BudynkiStolicy[numer];
        // Rows 0 to 5 are built once, while rows 6 and 7 can be built three times; row 7 (Rynek)
        // costs 1000, 2000 and 3000 gold across the factions.
        b.ileRazy = numer < 6 ? 1 : 3;
        return b;
    }

    /// <summary>
    /// Rows are factions and columns are tiers: [1][2] is the dark faction's third kind.
    /// </summary>
    static readonly string[][] NazwyJednostek = { new[] { "Gwardzista", "Adept", "Kusznik" }, new[] { "Bieseł", "Przebity", "Spaczona dusza" }, new[] { "Driada", "Drzewiec", "Młody jednorożec" } };

    /// <summary>A unit table: three kinds for each of three factions, plain placeholder stats and costs.</summary>
    static Typy Typy(string nazwa, Transform rodzic, bool gracza)
    {
        var typy = Skrypt<Typy>(nazwa, rodzic);
        typy.gracza = gracza;
        // Kinds at tiers 1, 2 and 3; the hero below is tier 4 and the empty kind tier 0.
        typy.typyJednostek = new[] { Jednostka("Piechota", 1, typy.transform), Jednostka("Jazda", 2, typy.transform), Jednostka("Elita", 3, typy.transform) };
        // The player's kinds carry the names the capital shows a faction.
        if (gracza)
            for (int i = 0; i < 3; i++) typy.typyJednostek[i].nazwa = new[] { NazwyJednostek[0][i], NazwyJednostek[1][i], NazwyJednostek[2][i] };
        typy.bohater = Jednostka("Bohater", 4, typy.transform);
        typy.typZero = Jednostka("Brak", 0, typy.transform);
        return typy;
    }

    static Jednostka Jednostka(string nazwa, int poziom, Transform rodzic)
    {
        var j = Skrypt<Jednostka>(nazwa, rodzic);
        // Repeats a value once for each of the three faction indices.
        int[] Po(int v) => new[] { v, v, v };
        j.nazwa = new[] { nazwa, nazwa, nazwa };
        j.opis = new[] { "", "", "" };
        // With poziom 2: attack 4, defence 4, speed 5, initiative 7, damage 2..4, life 20 and cost
        // 100.
        j.atak = Po(2 * poziom);
        j.obrona = Po(2 * poziom);
        j.predkosc = Po(3 + poziom);
        j.inicjatywa = Po(5 + poziom);
        j.obrazeniaMin = Po(poziom);
        j.obrazeniaMaks = Po(2 * poziom);
        j.kryt = Po(5);
        j.zycie = Po(10 * poziom);
        j.koszt = Po(50 * poziom);
        j.zaopatrzenie = Po(poziom == 0 ? 0 : poziom);
        // Only tier 2 reaches 3 tiles, and it is also the one flagged strzelec.
        j.zasieg = Po(poziom == 2 ? 3 : 1);
        // Tier 1 is light and tier 3 heavy; the hero (4) and the empty kind (0) carry no flag.
        j.lekka = new[] { poziom == 1, poziom == 1, poziom == 1 };
        j.ciezka = new[] { poziom == 3, poziom == 3, poziom == 3 };
        j.strzelec = new[] { poziom == 2, poziom == 2, poziom == 2 };
        j.bonusPrzeciwkoLekkim = Po(0);
        j.bonusPrzeciwkoCiezkim = Po(0);
        j.bonusPrzeciwkoStrzelcom = Po(0);
        j.portret = new[] { new Sprite { name = nazwa }, new Sprite { name = nazwa }, new Sprite { name = nazwa } };
        return j;
    }

    /// <summary>The empty army that stands for "no army selected": inactive, as the editor kept it.</summary>
    static Armia ArmiaZero(Transform rodzic, Typy typy)
    {
        // Built inactive, with the same five slots as every army.
        var a = Skrypt<Armia>("armiaZero", rodzic, false);
        a.jednostki = Oddzialy(5, a.transform, typy);
        return a;
    }

    /// <summary>An army's unit slots, empty.</summary>
    static OddziałJednostek[] Oddzialy(int ile, Transform armia, Typy typy)
    {
        var lista = new OddziałJednostek[ile];
        for (int i = 0; i < ile; i++)
        {
            // Each slot starts on typZero, the empty kind, with four stat bonuses at zero.
            lista[i] = Skrypt<OddziałJednostek>("jednostki[" + i + "]", armia);
            lista[i].typZero = typy.typZero;
            lista[i].typ = typy.typZero;
            lista[i].typy = typy;
            lista[i].bonusyDoStatystyk = new int[4];
            // Called once the slot's fields are set.
            Walczacy(lista[i]);
        }
        return lista;
    }

    /// <summary>The move marker prefab.</summary>
    static GameObject Znacznik()
    {
        var z = UnityEngine.PlayerLoop.Loop.Prefab("Znacznik");
        z.AddComponent<Znacznik>();
        // A small collider, radius 0.1.
        z.AddComponent<CircleCollider2D>().radius = 0.1f;
        return z;
    }

    /// <summary>The terrain tile prefab: a clickable cell coloured by reach.</summary>
    static GameObject Kratka()
    {
        var k = UnityEngine.PlayerLoop.Loop.Prefab("KratkaTerenu");
        k.tag = "Teren";
        k.AddComponent<SpriteRenderer>();
        k.AddComponent<CircleCollider2D>().radius = 0.5f;
        var kratka = k.AddComponent<KratkaTerenu>();
        // Each call to Znacznik builds a new marker, so the tile holds its own, separate from
        // movMan.znacznik.
        kratka.Znacznik = Znacznik();
        kratka.kolorek = Color.green;
        kratka.kolerekDwa = Color.white;
        return k;
    }

    /// <summary>The fog tile prefab: gone where an army's sight touches it.</summary>
    static GameObject Mgla()
    {
        var m = UnityEngine.PlayerLoop.Loop.Prefab("Ciegiełka");
        m.AddComponent<CircleCollider2D>().radius = 0.5f;
        // Radius 0.5.
        m.AddComponent<Ciegiełka>();
        return m;
    }

    /// <summary>The reminder prefab: a rising text.</summary>
    static GameObject Przypominajka()
    {
        var p = UnityEngine.PlayerLoop.Loop.Prefab("Przypominajka");
        var napis = Obiekt("wyswietlenie", p.transform);
        // The rising text is a TextMeshPro UI label on the child object.
        p.AddComponent<Przypominajka>().wyswietlenie = napis.AddComponent<TMPro.TextMeshProUGUI>();
        return p;
    }
}
