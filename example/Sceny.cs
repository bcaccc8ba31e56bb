/*
 * Builds the start scene in code and registers it with the mission scenes in the loop's scene
 * table. Zarejestruj sets the execution order and registers the scene builders. Startowa runs when
 * the start scene loads: it makes the music manager, then the managers, then the options canvas,
 * and that order must hold because the options read the managers' movement and battle parts. It
 * then lays out the start screen's layers, mission and chapter pickers and mission objects, and
 * hands the screen the kept components and managers.
 */
using System;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The scenes of the build, built in code as the editor's scenes held them: the start scene
/// (build index 0) and the mission scenes, by the training missions' names and the chapters'
/// build indexes.
/// </summary>
public static partial class Sceny
{
    public static readonly string[] Treningi = { "Eliminacja", "Znajdzki", "Pierwsze polowanie" };
    public static readonly string[] Rozdzialy = { "Rozdzial 1", "Rozdzial 2", "Rozdzial 3", "Rozdzial 4", "Rozdzial 5" };

    public static void Zarejestruj()
    {
        // The project's script execution order: the kept objects mark themselves before the
        // start screen hides the managers.
        Loop.executionOrder[typeof(DontDestroy)] = -2;
        Loop.executionOrder[typeof(EkranStartowy)] = -1;
        // The start scene takes build index 0. Training missions pass -1, which Register skips, so
        // they load only by name. Chapters pass a null name, so they load only by build index 1 to
        // 5.
        Loop.Register("Start", 0, Startowa);
        for (int i = 0; i < Treningi.Length; i++)
            Loop.Register(Treningi[i], -1, Misji);
        for (int i = 0; i < Rozdzialy.Length; i++)
            Loop.Register(null, i + 1, Misji);
    }

    static void Startowa()
    {
        var muzyka = Muzyka();
        var kept = Menedzery(muzyka);
        var (opcje, menu) = Opcje(kept, muzyka);
        // The three DontDestroy components come from the managers' object, the options canvas and
        // the music manager. They reach the screen as doWłączenia at the end.
        var dontDestroy = new[] { kept.GetComponent<DontDestroy>(), opcje.GetComponent<DontDestroy>(), muzyka.GetComponent<DontDestroy>() };

        var ekran = Skrypt<EkranStartowy>("EkranStartowy");
        var t = ekran.transform;
        ekran.pierwszaWarstwa = Obiekt("pierwszaWarstwa", t);
        ekran.graj = Przycisk("graj", ekran.pierwszaWarstwa.transform, "Graj");
        ekran.menuButton = Przycisk("menuButton", ekran.pierwszaWarstwa.transform, "Opcje");
        ekran.quit = Przycisk("quit", ekran.pierwszaWarstwa.transform, "Wyjdz");

        ekran.drugaWarstwa = Obiekt("drugaWarstwa", t, false);
        ekran.trening = Przycisk("trening", ekran.drugaWarstwa.transform, "Trening");
        ekran.opowiesc = Przycisk("opowiesc", ekran.drugaWarstwa.transform, "Opowiesc");
        ekran.wrocGraj = Przycisk("wrocGraj", ekran.drugaWarstwa.transform, "Wroc");
        // Wired in the editor: no script adds this listener.
        ekran.opowiesc.onClick.AddListener(ekran.opowiescPrzycisk);

        ekran.wyborMisji = Obiekt("wyborMisji", t, false);
        var wybor = ekran.wyborMisji.transform;
        ekran.misjeTreningowe = new Button[Treningi.Length];
        for (int i = 0; i < Treningi.Length; i++)
            ekran.misjeTreningowe[i] = Przycisk("misjeTreningowe[" + i + "]", wybor, Treningi[i]);
        ekran.nazwaMisji = Napis("nazwaMisji", wybor);
        ekran.opisMisji = Napis("opisMisji", wybor);
        // Three goal texts match the most goals any training mission below lists: Pierwsze
        // polowanie has three.
        ekran.celeMisji = Tablica<Text>("celeMisji", 3, wybor);
        ekran.przyciskGo = Przycisk("przyciskGo", wybor, "Go");
        ekran.wrocTrening = Przycisk("wrocTrening", wybor, "Wroc");
        ekran.speedRunLadderboard = Obiekt("speedRunLadderboard", wybor);

        ekran.wybórRozdziału = Obiekt("wybórRozdziału", t, false);
        var rozdzialy = ekran.wybórRozdziału.transform;
        ekran.rozdziały = new Button[Rozdzialy.Length];
        for (int i = 0; i < Rozdzialy.Length; i++)
            ekran.rozdziały[i] = Przycisk("rozdziały[" + i + "]", rozdzialy, Rozdzialy[i]);
        ekran.nazwaRozdzialu = Napis("nazwaRozdzialu", rozdzialy);
        ekran.opisRozdzialu = Napis("opisRozdzialu", rozdzialy);
        ekran.goOpowiesc = Przycisk("goOpowiesc", rozdzialy, "Go");
        ekran.wrocOpowiesc = Przycisk("wrocOpowiesc", rozdzialy, "Wroc");

        var misje = Obiekt("Misje", t, false).transform;
        // Each entry indexes Treningi directly, so a name added to Treningi needs a matching Misja
        // here. Every training mission carries scene number 0.
        ekran.treningi = new[]
        {
            Misja(Treningi[0], misje, "Pokonaj wszystkie wrogie armie na mapie.", 0, "Pokonaj armie neutralne"),
            Misja(Treningi[1], misje, "Zbierz porozrzucane skarby.", 0, "Zbierz znajdzki", "Nie trac armii"),
            Misja(Treningi[2], misje, "Pierwsze polowanie mlodego wodza.", 0, "Dotrzyj na miejsce spotkania", "Upoluj zwierzyne", "Wroc do stolicy"),
        };
        ekran.opowiescPierwsza = new Misja[Rozdzialy.Length];
        for (int i = 0; i < Rozdzialy.Length; i++)
            ekran.opowiescPierwsza[i] = Misja(Rozdzialy[i], misje, "Rozdzial " + (i + 1) + " opowiesci. " + OpisyRozdzialow[i], i + 1);

        ekran.doWłączenia = dontDestroy;
        // These searches look through the managers' object and its children, so Menedzery must
        // have built these components first.
        ekran.kamera = kept.GetComponentInChildren<KameraControl>();
        ekran.movMan = kept.GetComponentInChildren<MovementManager>();
        ekran.start = kept.GetComponentInChildren<Rozpoczecie>();
        ekran.drzewka = kept.GetComponentInChildren<Drzewka>();
        ekran.muzyka = muzyka;
        ekran.Canvas = opcje.gameObject;
        ekran.Menu = menu.menuScreen;
    }

    static Misja Misja(string nazwa, Transform rodzic, string opis, int numerSceny, params string[] cele)
    {
        // The mission is named after nazwa and placed under rodzic. Chapter calls pass no goals,
        // so cele is an empty array.
        var m = Skrypt<Misja>(nazwa, rodzic);
        m.opis = opis;
        m.cele = cele;
        m.numerSceny = numerSceny;
        return m;
    }

    static MusicManadzer Muzyka()
    {
        var muzyka = Skrypt<MusicManadzer>("MusicManadzer");
        muzyka.gameObject.AddComponent<DontDestroy>();
        // Four music sources and eight sound-effect sources are made as children of the manager.
        muzyka.muzyka = Tablica<AudioSource>("muzyka", 4, muzyka.transform);
        muzyka.efektyDzwiekowe = Tablica<AudioSource>("efektyDzwiekowe", 8, muzyka.transform);
        return muzyka;
    }

    /// <summary>The options canvas, kept across loads: the menu screen with its sliders, the chat toggle and the UI-size slider.</summary>
    static (Transform, Menu) Opcje(GameObject kept, MusicManadzer muzyka)
    {
        var canvas = Obiekt("Canvas");
        canvas.AddComponent<DontDestroy>();
        var menu = canvas.AddComponent<Menu>();
        menu.menuScreen = Obiekt("menuScreen", canvas.transform, false);
        var ekran = menu.menuScreen.transform;
        menu.Dzwiek = (Slider)Pusty(typeof(Slider), "Dzwiek", ekran);
        menu.predkosc = (Slider)Pusty(typeof(Slider), "predkosc", ekran);
        menu.czat = (Toggle)Pusty(typeof(Toggle), "czat", ekran);
        menu.wielkoscInterfacu = (Slider)Pusty(typeof(Slider), "wielkoscInterfacu", ekran);
        // The UI-size slider runs from 0.5 to 1.5 and starts at 1.
        menu.wielkoscInterfacu.minValue = 0.5f;
        menu.wielkoscInterfacu.maxValue = 1.5f;
        menu.wielkoscInterfacu.value = 1f;
        menu.zamknij = Przycisk("zamknij", ekran, "Zamknij");
        menu.wyjscZGry = Przycisk("wyjscZGry", ekran, "Wyjdz z gry");

        menu.poruszanie = kept.GetComponentInChildren<MovementManager>();
        menu.walka = kept.GetComponentInChildren<ManadzerWalki>();
        menu.muzyka = muzyka;
        // The chat panel is the parent of the movement manager's czat object, and the HUD is the
        // parent of its first hot button. Both must exist when Opcje runs.
        menu.panelDoPisania = menu.poruszanie.czat.transform.parent.gameObject;
        var hud = menu.poruszanie.goracePrzyciski[0].transform.parent;
        menu.UI = new[] { hud.gameObject, ekran.gameObject };
        menu.UIWalki = menu.poruszanie.UIwalki;
        // This is an empty array rather than null.
        menu.numerkiWWalce = new GameObject[0];
        return (canvas.transform, menu);
    }
}
