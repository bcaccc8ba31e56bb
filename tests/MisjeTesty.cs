using System.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>The missions' goals, each from the start screen: the win and loss screen, elimination, pickups, the first hunt, the siege and the relief.</summary>
public class MisjeTesty
{
    static Gra Wczytaj(string misje, string misja, string go, int ziarno = 1) => new Gra(ziarno).Wykonaj("click graj", "click " + misje, "click " + misja, "click " + go);

    static Gra Trening(int numer, int ziarno = 1) => Wczytaj("trening", "misjeTreningowe[" + numer + "]", "przyciskGo", ziarno).Wykonaj(Mapa);

    static Gra Rozdzial(int numer, int ziarno = 1) => Wczytaj("opowiesc", "rozdziały[" + numer + "]", "goOpowiesc", ziarno).Wykonaj(Mapa);

    static readonly string[] Mapa = { "type nazwa Anna", "click go", "click poczatekTuryOk", "wait 40" };

    /// <summary>With nothing built, the first press only reminds.</summary>
    static readonly string[] KoniecTury = { "click Koniec", "click Koniec", "wait 1", "click poczatekTuryOk" };

    static string Cel => Gra.Jeden<Objetctives>().objectiveText.text;

    static int Licznik => Gra.Jeden<LicznikDlaCelów>().licznik;

    static ManadzerWalki W => Gra.Jeden<ManadzerWalki>();

    static string Punkt(Vector3 p) => System.FormattableString.Invariant($"{p.x} {p.y}");

    /// <summary>
    /// Plays the battle out, then the summary's OK: the AI's units act on their own; each of the
    /// player's squads steps beside the nearest enemy within its reach and strikes, or defends.
    /// </summary>
    static Gra Bitwa(Gra gra)
    {
        for (int i = 0; i < 200 && W.walka; i++)
        {
            gra.Wykonaj("wait 1");
            if (W.obecnaJednostka.AIkontrolled || !W.walka) { gra.Wykonaj("wait 10"); continue; }
            var ja = W.obecnaJednostka;
            var cel = W.armiaBroniaca.Where(b => b.poziomJednostki != 0).OrderBy(b => (b.transform.position - ja.transform.position).magnitude).FirstOrDefault();
            var obok = cel == null ? null : Loop.AllActive().Select(go => go.GetComponent<KratkaWalki>())
                .Where(k => k && k.wZasiegu && k.statusKratki == "Pusta" && (k.transform.position - cel.transform.position).magnitude < 1.5f)
                .OrderBy(k => (k.transform.position - ja.transform.position).magnitude).FirstOrDefault();
            if (obok != null) gra.Wykonaj("click " + Punkt(obok.transform.position), "wait 40");
            if (W.walka) gra.Wykonaj(W.fazaAtaku && W.obecnaJednostka == ja ? "click " + Punkt(cel.transform.position) : "key D", "wait 2");
        }
        return W.walka ? gra : gra.Wykonaj("click przyciskOk", "wait 2");
    }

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
    public void EliminacjaWygranaGdyWszyscyWrogowiePokonani()
    {
        // Seed 4: the neutral army's shooters are not healers; a strong first squad wins each battle.
        var gra = Trening(0, 4);
        Gra.Jeden<MenadzerGracza>().armieGracza[0].jednostki[0].liczebność = 30;
        Assert.Equal("Pozostali przeciwnicy: 3", Cel);
        Bitwa(gra.Wykonaj("click 4.5 4.5", "wait 40", "click 5.5 5.5", "click walka", "wait 20"));
        Assert.Equal("Pozostali przeciwnicy: 2", Cel);
        // Into the danger zone, then beside the wanderer.
        Bitwa(gra.Wykonaj("click 7.5 6.5", "wait 60"));
        Assert.Equal("Pozostali przeciwnicy: 1", Cel);
        Assert.DoesNotContain("victoryScreen", gra.Pokaz());
        Bitwa(gra.Wykonaj("click 7.5 4.5", "wait 40", "click 8.5 4.5", "click walka", "wait 20"));
        Assert.Equal("Pozostali przeciwnicy: 0", Cel);
        Assert.Contains("victorytext: Wygrana!!!\n      wynik: Wynik: 1\n", gra.Pokaz());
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

        // Its guard beaten, the third is picked up and the mission won; OK hides the screen.
        Bitwa(gra.Wykonaj("click walka", "wait 20")).Wykonaj("click 9.5 3.5", "wait 1");
        Assert.Equal(3, Licznik);
        Assert.Contains("victoryScreen: " + Color.green + "\n      victorytext: Wygrana!!!", gra.Pokaz());
        gra.Wykonaj("click okWynik", "wait 1");
        Assert.DoesNotContain("victoryScreen", gra.Pokaz());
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

        // Next turn, round the obstacle and back by the capital: the last army beaten wins.
        gra.Wykonaj("key Space", "wait 120", "key Space", "wait 2").Wykonaj(KoniecTury)
            .Wykonaj("click 5.5 3.5", "wait 40", "click 3.5 5.5", "wait 40", "click 3.5 6.5", "click walka", "wait 20");
        Bitwa(gra);
        Assert.Equal(9, Licznik);
        Assert.Contains("victorytext: Wygrana!!!", gra.Pokaz());
    }

    [Fact]
    public void PolowaniePoJeleniachOstatniaWalkaWStrefieStolicy()
    {
        var gra = Trening(2).Wykonaj("click 2.5 1.5", "wait 40", "key Space", "key Space", "wait 120", "key Space", "wait 2",
            "click 4.5 3.5", "wait 40", "click 4.5 2.5", "click 5.5 3.5", "click 4.5 4.5",
            "click 7.5 3.5", "wait 60", "click 6.5 3.5", "click 8.5 3.5", "click 7.5 4.5", "wait 200");
        // The hunt's last line types out to its end in the right large bubble; Space closes it.
        Assert.Contains("PduzyText: Dosc zwierzyny. Wracajmy do stolicy.", gra.Pokaz());
        gra.Wykonaj("key Space", "wait 2");
        Assert.DoesNotContain("Dymek", gra.Pokaz());
        // The way back raises the counter to 8 (the example map holds no goal for it): the last
        // army waits for an army in the capital zone, then attacks it.
        Gra.Jeden<LicznikDlaCelów>().licznik++;
        gra.Wykonaj("wait 2");
        Assert.False(W.walka);
        var sabrina = Gra.Jeden<PierwszePolowanie>().Sabrina;
        gra.Wykonaj("key Alpha2", "click 2.5 5.5", "wait 40");
        Assert.True(W.walka);
        Assert.Same(sabrina.gameObject, W.atakuje);
        Assert.Equal((1, 0), (sabrina.jednostki[1].liczebność, sabrina.jednostki[2].liczebność));
    }

    [Fact]
    public void PolowanieSmiercEskortyPrzegrana()
    {
        // Seed 4: the neutral army's shooters are not healers. Sabrina's own army attacks it and loses.
        var gra = Trening(2, 4).Wykonaj("key Alpha2", "click 4.5 4.5", "wait 40", "click 5.5 5.5", "click walka", "wait 20");
        var sabi = Gra.Jeden<PierwszePolowanie>().jednostkaSabi;
        Assert.False(Gra.Jeden<TurnAndGame>().victoryScreen.activeSelf);
        Bitwa(gra);
        // Her squad is gone, though the last blow left less than a whole life of overkill.
        Assert.Equal(0, sabi.liczebność);
        Assert.True(sabi.zycko > 0);
        Assert.Contains("victorytext: Przegrana :(", gra.Pokaz());
    }

    [Fact]
    public void OblezenieWygranaPoPokonaniuGlownejArmii()
    {
        var gra = Rozdzial(3, 4);
        Assert.Equal("Pozostało: 25 tur", Cel);
        Gra.Jeden<MenadzerGracza>().armieGracza[0].jednostki[0].liczebność = 30;
        Bitwa(gra.Wykonaj("click 3.5 5.5", "wait 40", "click 3.5 6.5", "click walka", "wait 20"));
        Assert.False(Gra.Jeden<OblężenieWg>().głównaArmia.zyje);
        // On the first turn a main army not yet started would count as beaten: the win waits a turn.
        Assert.False(Gra.Jeden<TurnAndGame>().victoryScreen.activeSelf);
        gra.Wykonaj(KoniecTury);
        Assert.Equal("Pozostało: 24 tur", Cel);
        Assert.Contains("victorytext: Wygrana!!!", gra.Pokaz());
    }

    [Fact]
    public void OblezeniePoTurze25GlownaArmiaZbieraWojskaIAtakuje()
    {
        var gra = Rozdzial(3, 4).Wykonaj("click 2.5 5.5", "wait 40");
        var o = Gra.Jeden<OblężenieWg>();
        for (int t = 1; t < 25; t++) gra.Wykonaj(KoniecTury);
        Assert.Equal("Pozostało: 1 tur", Cel);
        var wojska = new int[3];
        foreach (var j in o.armieNaMapie.Append(o.głównaArmia).SelectMany(a => a.jednostkiNeutralne).Where(j => j.poziomJednostki > 0))
            wojska[j.poziomJednostki - 1] += j.liczebność;
        gra.Wykonaj(KoniecTury);
        // The army in the capital zone is attacked by the main army with every level's troops;
        // the loss waits for that battle.
        Assert.True(W.walka);
        Assert.False(Gra.Jeden<TurnAndGame>().victoryScreen.activeSelf);
        Assert.Same(Gra.Jeden<MenadzerGracza>().armieGracza[0].gameObject, W.atakuje);
        Assert.Equal(wojska, o.głównaArmia.jednostkiNeutralne.Skip(1).Take(3).Select(j => j.liczebność));
        Bitwa(gra);
        Assert.True(o.głównaArmia.zyje);
        Assert.Contains("victorytext: Przegrana :(", gra.Pokaz());
    }

    [Fact]
    public void OblezeniePoTurze25BezArmiiWStrefieTylkoPrzegrana()
    {
        var gra = Rozdzial(3);
        for (int t = 0; t < 25; t++) gra.Wykonaj(KoniecTury);
        // Nobody in the capital zone to attack: the loss stands, no battle starts, the game goes on.
        Assert.Contains("victorytext: Przegrana :(", gra.Wykonaj("wait 5").Pokaz());
        Assert.False(W.walka);
        Assert.False(W.ładowanie.gameObject.activeInHierarchy);
    }

    [Fact]
    public void OdsieczWygranaPoOczyszczeniuStref()
    {
        var gra = Rozdzial(4).Wykonaj("click 4.5 3.5", "wait 40");
        var o = Gra.Jeden<Odsiecz>();
        Bitwa(gra.Wykonaj("click 4.5 4.5", "click walka", "wait 20"));
        Bitwa(gra.Wykonaj("click 5.5 3.5", "click walka", "wait 20"));
        // The west village is clear: five more turns, and the east one gets its third army.
        Assert.Equal("Pozostale tury: 15", Cel);
        Assert.False(o.objectives[0].gameObject.activeSelf);
        Assert.True(o.objectives[1].armieWStrefie[2].gameObject.activeInHierarchy);
        Assert.False(o.objectives[1].armieWStrefie[3].gameObject.activeInHierarchy);
        foreach (var (obok, wrog) in new[] { ("5.5", "6.5"), ("6.5", "7.5"), ("8.5", "9.5") })
            Bitwa(gra.Wykonaj("click " + obok + " 3.5", "wait 40", "click " + wrog + " 3.5", "click walka", "wait 20"));
        Assert.Equal("Pozostale tury: 20", Cel);
        Assert.False(Gra.Jeden<TurnAndGame>().victoryScreen.activeSelf);
        // The main zone last, on the next turn.
        gra.Wykonaj(KoniecTury).Wykonaj("click 4.5 3.5", "wait 60", "click 3.5 5.5", "wait 40");
        Bitwa(gra.Wykonaj("click 3.5 6.5", "click walka", "wait 20"));
        Assert.Equal("Pozostale tury: 19", Cel);
        Assert.Contains("victorytext: Wygrana!!!", gra.Pokaz());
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
