using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>The missions' goals, each from the start screen: the win and loss screen, elimination, pickups, the first hunt, the siege and the relief.</summary>
public class MisjeTesty
{
    static Gra Wczytaj(string misje, string misja, string go) => new Gra().Wykonaj("click graj", "click " + misje, "click " + misja, "click " + go);

    static Gra Trening(int numer) => Wczytaj("trening", "misjeTreningowe[" + numer + "]", "przyciskGo").Wykonaj(Mapa);

    static Gra Rozdzial(int numer) => Wczytaj("opowiesc", "rozdziały[" + numer + "]", "goOpowiesc").Wykonaj(Mapa);

    static readonly string[] Mapa = { "type nazwa Anna", "click go", "click poczatekTuryOk", "wait 40" };

    /// <summary>With nothing built, the first press only reminds.</summary>
    static readonly string[] KoniecTury = { "click Koniec", "click Koniec", "wait 1", "click poczatekTuryOk" };

    static string Cel => Gra.Jeden<Objetctives>().objectiveText.text;

    static int Licznik => Gra.Jeden<LicznikDlaCelów>().licznik;

    [Fact]
    public void KazdaMisjaMaSwojeCele()
    {
        System.Type[] cele = { typeof(Wygrana), typeof(CelZnajdzka), typeof(PierwszePolowanie), typeof(OblężenieWg), typeof(Odsiecz) };
        for (int i = 0; i < 8; i++)
        {
            int rodzaj = i < 3 ? i : i - 3;
            if (i < 3) Wczytaj("trening", "misjeTreningowe[" + i + "]", "przyciskGo");
            else Wczytaj("opowiesc", "rozdziały[" + rodzaj + "]", "goOpowiesc");
            for (int c = 0; c < cele.Length; c++)
                Assert.Equal(c == rodzaj, Loop.AllActive().Any(go => go.GetComponents<MonoBehaviour>().Any(m => m.GetType() == cele[c])));
            // Only the pickups and the hunt count, each with its own counter.
            Assert.Equal(rodzaj == 1 || rodzaj == 2, Gra.Jeden<LicznikDlaCelów>() != null);
        }
        Assert.Contains("opisRozdzialu: Rozdzial 4 opowiesci. Oblezenie", new Gra().Wykonaj("click graj", "click opowiesc", "click rozdziały[3]").Pokaz());
    }

    [Fact]
    public void EliminacjaLiczyWrogow()
    {
        Trening(0);
        Assert.Equal("Pozostali przeciwnicy: 3", Cel);
    }

    [Fact]
    public void ZnajdzkiPodnoszoneWZasieguGdyNieStrzezone()
    {
        var gra = Trening(1).Wykonaj("click 5.5 3.5");
        Assert.Equal(0, Licznik);
        gra.Wykonaj("click 6.5 3.5", "wait 40", "click 5.5 3.5", "click 7.5 3.5");
        Assert.Equal(2, Licznik);
        Assert.DoesNotContain("Skarb0", gra.Pokaz());
        // The third lies under its living guard: the click meets the guard.
        gra.Wykonaj("click 8.5 3.5", "wait 40", "click 9.5 3.5");
        Assert.Equal(2, Licznik);
        Assert.True(Gra.Jeden<SzkieletNeutral>().panelSpotkania.activeSelf);
    }

    [Fact]
    public void PolowanieOdSpotkaniaPoSzostegoJelenia()
    {
        var gra = Trening(2);
        Assert.Equal("Udaj się na miejsce spotkania wzdłuż drogi", Cel);
        var sabrina = Gra.Jeden<PierwszePolowanie>().Sabrina;
        gra.Wykonaj("click 2.5 1.5", "wait 40", "key Space", "key Space", "wait 120", "key Space", "wait 2");
        Assert.Equal("Upoluj zwierzyne: 0/6", Cel);
        Assert.Equal((12, 3), (sabrina.jednostki[1].liczebność, sabrina.jednostki[2].liczebność));
        gra.Wykonaj("click 4.5 3.5", "wait 40", "click 4.5 2.5", "click 5.5 3.5", "click 4.5 4.5");
        Assert.Equal("Upoluj zwierzyne: 3/6", Cel);
        gra.Wykonaj("click 7.5 3.5", "wait 60", "click 6.5 3.5", "click 8.5 3.5", "click 7.5 4.5", "wait 2");
        Assert.Equal("Upoluj zwierzyne: 6/6", Cel);
        Assert.Contains("PduzyImie: Sabrina", gra.Pokaz());
        Assert.False(Gra.Jeden<TurnAndGame>().victoryScreen.activeSelf);
    }

    [Fact]
    public void OblezenieOdliczaTury()
    {
        var gra = Rozdzial(3);
        Assert.Equal("Pozostało: 25 tur", Cel);
        gra.Wykonaj(KoniecTury);
        Assert.Equal("Pozostało: 24 tur", Cel);
    }

    [Fact]
    public void OdsieczBezTurPrzegrana()
    {
        var gra = Rozdzial(4);
        Assert.Equal("Pozostale tury: 10", Cel);
        gra.Wykonaj(KoniecTury);
        Assert.Equal("Pozostale tury: 9", Cel);
        for (int i = 0; i < 9; i++) gra.Wykonaj(KoniecTury);
        var ekran = gra.Pokaz();
        Assert.Contains("victoryScreen: " + Color.red + "\n      victorytext: Przegrana :(", ekran);
    }
}
