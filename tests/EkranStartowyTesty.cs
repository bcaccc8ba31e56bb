/*
 * Drives the start scene through Gra's scripted commands (clicks, keys, slider sets and waits) and
 * checks which layers of the start screen are active, what the mission and chapter panes print,
 * which scene each Go button loads, how the options menu applies its controls, and that the music
 * plays. Every test builds its own Gra. Gra.Jeden fetches the component of a type and gives null
 * once it is gone, as after a scene load, and Pokaz returns the screen as text that the tests
 * search.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using Xunit;

/// <summary>The start screen, the options menu and the music, through the start scene.</summary>
public class EkranStartowyTesty
{
    /// <summary>
    /// Uses activeInHierarchy rather than activeSelf, so an object counts as hidden when any parent
    /// is off, not only when it is switched off itself.
    /// </summary>
    static bool Aktywny(GameObject go) => go.activeInHierarchy;

    [Fact]
    public void NawigacjaMiedzyWarstwami()
    {
        var gra = new Gra();
        var ekran = Gra.Jeden<EkranStartowy>();
        gra.Wykonaj("click graj");
        Assert.False(Aktywny(ekran.pierwszaWarstwa));
        Assert.True(Aktywny(ekran.drugaWarstwa));
        gra.Wykonaj("click trening");
        Assert.True(Aktywny(ekran.wyborMisji));
        // Wykonaj runs its commands in the given order, so the mission pane is closed by its back
        // button before the chapter pane opens, which is what the next two assertions expect.
        gra.Wykonaj("click wrocTrening", "click opowiesc");
        Assert.False(Aktywny(ekran.wyborMisji));
        Assert.True(Aktywny(ekran.wybórRozdziału));
        gra.Wykonaj("click wrocOpowiesc", "click wrocGraj");
        Assert.True(Aktywny(ekran.pierwszaWarstwa));
        Assert.False(Aktywny(ekran.drugaWarstwa));
    }

    [Fact]
    public void GrajIWyjscieNicNieRobiaPrzyOtwartymMenu()
    {
        var gra = new Gra().Wykonaj("click menuButton", "click graj", "click quit");
        Assert.False(gra.rozgrywka.Koniec);
        Assert.True(Aktywny(Gra.Jeden<EkranStartowy>().pierwszaWarstwa));
    }

    [Fact]
    public void WyborMisjiPokazujeJejCeleIZerujeReszte()
    {
        // Mission 2 is picked before mission 0, so the pane must show only mission 0's single
        // goal; any goal line left over from mission 2 would make the DoesNotContain checks fail.
        var gra = new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[2]", "click misjeTreningowe[0]");
        var ekran = gra.Pokaz();
        Assert.Contains("nazwaMisji: Eliminacja", ekran);
        Assert.Contains("opisMisji: Pokonaj wszystkie wrogie armie na mapie.", ekran);
        Assert.Contains("celeMisji[0]: Pokonaj armie neutralne", ekran);
        Assert.DoesNotContain("celeMisji[1]", ekran);
        Assert.DoesNotContain("celeMisji[2]", ekran);

        // rozdziały[3] is the fourth entry, so the pane reads Rozdzial 4: the index counts from
        // zero while the shown number counts from one.
        gra.Wykonaj("click wrocTrening", "click opowiesc", "click rozdziały[3]");
        ekran = gra.Pokaz();
        Assert.Contains("nazwaRozdzialu: Rozdzial 4", ekran);
        Assert.Contains("opisRozdzialu: Rozdzial 4 opowiesci.", ekran);
    }

    [Fact]
    public void GoWczytujeMisjeTreningowaPoNazwie()
    {
        var gra = new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[1]", "click przyciskGo");
        Assert.Equal("Znajdzki", Loop.sceneName);
        Assert.Null(Gra.Jeden<EkranStartowy>());
        var rozpoczecie = Gra.Jeden<Rozpoczecie>();
        Assert.True(Aktywny(rozpoczecie.go.gameObject));
        Assert.NotNull(Gra.Jeden<MenadzerGracza>());
        Assert.NotNull(Gra.Jeden<Menu>());
        Assert.NotNull(Gra.Jeden<MusicManadzer>());
        var drzewka = Gra.Jeden<Drzewka>();
        // activeSelf is used here, so each tree must be switched off itself and not merely sit
        // under an inactive parent.
        Assert.False(drzewka.ludzie.gameObject.activeSelf || drzewka.mroczni.gameObject.activeSelf || drzewka.las.gameObject.activeSelf);
    }

    [Fact]
    public void GoWczytujeRozdzialPoNumerzeSceny()
    {
        new Gra().Wykonaj("click graj", "click opowiesc", "click rozdziały[4]", "click goOpowiesc");
        Assert.Equal("5", Loop.sceneName);
        Assert.NotNull(Gra.Jeden<TurnAndGame>());
    }

    [Fact]
    public void MenuOpcji()
    {
        var gra = new Gra();
        var menu = Gra.Jeden<Menu>();
        gra.Wykonaj("click menuButton");
        Assert.True(Aktywny(menu.menuScreen));
        // Escape toggles the menu screen: closed after the first press, open again after the
        // second.
        gra.Wykonaj("key Escape");
        Assert.False(Aktywny(menu.menuScreen));
        gra.Wykonaj("key Escape");
        Assert.True(Aktywny(menu.menuScreen));

        // The values are read after a wait. A speed setting of 5 is expected to give a multiplier
        // of 3 for both moving and fighting, and an interface size of 1.5 scales the first UI root
        // on x and y while z stays 0.
        gra.Wykonaj("set Dzwiek 0.25", "set predkosc 5", "set czat off", "set wielkoscInterfacu 1.5", "wait 1");
        Assert.Equal(0.25f, Gra.Jeden<MusicManadzer>().mnoznikGlosnosci);
        Assert.Equal(3f, menu.poruszanie.mnoznikSpeedu);
        Assert.Equal(3f, menu.walka.mnoznikSpeedu);
        Assert.False(menu.panelDoPisania.activeSelf);
        Assert.Equal(new Vector3(1.5f, 1.5f, 0), menu.UI[0].transform.localScale);
        gra.Wykonaj("set czat on");
        Assert.True(menu.panelDoPisania.activeSelf);

        gra.Wykonaj("click zamknij");
        Assert.False(Aktywny(menu.menuScreen));
        // zamknij has closed the menu, so Escape must open it again before wyjscZGry can be
        // clicked, and that click ends the game.
        gra.Wykonaj("key Escape", "click wyjscZGry");
        Assert.True(gra.rozgrywka.Koniec);
    }

    [Fact]
    public void MuzykaGraPlaylisteZeroZGlosnosciaSuwaka()
    {
        var gra = new Gra();
        var muzyka = Gra.Jeden<MusicManadzer>();
        Assert.Equal(0, muzyka.utwor);
        Assert.True(muzyka.muzyka[0].isPlaying);
        gra.Wykonaj("click menuButton", "set Dzwiek 0.5", "wait 1");
        Assert.Equal(0.5f, muzyka.muzyka[0].volume);
    }

    [Fact]
    public void WyjscieKonczyGre()
    {
        Assert.True(new Gra().Wykonaj("click quit").rozgrywka.Koniec);
    }
}
