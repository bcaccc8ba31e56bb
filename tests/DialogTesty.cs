/*
 * Checks the dialogs of the third training mission. Stepping onto a trigger tile starts a
 * conversation that types its lines out over time. Space either finishes the line being typed or
 * moves on to the next line. The last Space removes the bubbles and frees the camera. The goal
 * dialog also moves the camera and raises the goal counter; a plain dialog does neither.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

/// <summary>The dialogs, in the first hunt, whose goal dialog is the meeting place: an army entering a dialog trigger plays its conversation in the bubbles.</summary>
public class DialogTesty
{
    /// <summary>
    /// No faction is set, so the menu's default is used. The final wait lets the army settle.
    /// </summary>
    static Gra Tura() =>
        new Gra().Wykonaj("click graj", "click trening", "click misjeTreningowe[2]", "click przyciskGo",
            "type nazwa Anna", "click go", "click poczatekTuryOk", "wait 40");

    static Transform Kamera => Gra.Jeden<KameraControl>().transform;

    [Fact]
    public void DialogCeluPrzesuwaKamereIPiszeLinieDoKonca()
    {
        var gra = Tura().Wykonaj("click 2.5 1.5", "wait 40");
        // The camera centres on the trigger tile at z -10 and is locked while the dialog runs.
        Assert.Equal(new Vector3(2.5f, 1.5f, -10), Kamera.position);
        Assert.True(Gra.Jeden<KameraControl>().blokadaRuchu);
        Assert.Equal(20, Gra.Jeden<MenadzerGracza>().mojBohater.doswiadczenie);
        Assert.Equal(1, Gra.Jeden<LicznikDlaCelów>().licznik);
        var ekran = gra.Pokaz();
        // After the wait only the first letter of the first line has been typed.
        Assert.Contains("PduzyImie: Sabrina\n      PduzyText: J", ekran);
        Assert.DoesNotContain("Jestes wreszcie!", ekran);

        // Space completes the line at once instead of advancing.
        gra.Wykonaj("key Space");
        Assert.Contains("PduzyText: Jestes wreszcie!", gra.Pokaz());
        // The last line types out to its end, then Space closes the dialog.
        gra.Wykonaj("key Space", "wait 120");
        Assert.Contains("LduzyImie: Wodz\n      LduzyText: Prowadz na polowanie.", gra.Pokaz());
        gra.Wykonaj("key Space", "wait 2");
        Assert.DoesNotContain("Dymek", gra.Pokaz());
        Assert.False(Gra.Jeden<KameraControl>().blokadaRuchu);
        Assert.DoesNotContain(Loop.AllActive(), go => go.name == "DialogBoxCel");
        // The counter stays at 1 after closing, so entering the trigger counted once.
        Assert.Equal(1, Gra.Jeden<LicznikDlaCelów>().licznik);
    }

    [Fact]
    public void ZwyklyDialogSpacjaKonczyOstatniaLinieBezLicznika()
    {
        var gra = Tura().Wykonaj("click 0.5 1.5", "wait 100");
        Assert.Contains("PmalyImie: Zwiadowca\n      PmalyText: Droga wolna.", gra.Pokaz());
        // Space, then a wait, then Space steps through to the last line.
        gra.Wykonaj("key Space", "wait 10", "key Space");
        Assert.Contains("LmalyImie: Wodz\n      LmalyText: Ruszamy dalej.", gra.Pokaz());
        gra.Wykonaj("key Space", "wait 2");
        Assert.DoesNotContain("Dymek", gra.Pokaz());
        Assert.False(Gra.Jeden<KameraControl>().blokadaRuchu);
        Assert.DoesNotContain(Loop.AllActive(), go => go.name == "DialogBox");
        // The counter and experience are unchanged, so a plain dialog leaves goals alone.
        Assert.Equal(0, Gra.Jeden<LicznikDlaCelów>().licznik);
        Assert.Equal(20, Gra.Jeden<MenadzerGracza>().mojBohater.doswiadczenie);
    }

    [Fact]
    public void DialogWszedlWPiszacySieIOstatniaMalaLiniaPiszaSieDoKonca()
    {
        // Into the plain dialog while the goal dialog's first line is still typing past its length.
        var gra = Tura().Wykonaj("click 2.5 1.5", "wait 70", "click 0.5 1.5", "wait 100");
        Assert.Contains("PmalyImie: Zwiadowca\n      PmalyText: Droga wolna.", gra.Pokaz());
        gra.Wykonaj("key Space", "wait 100");
        Assert.Contains("LmalyImie: Wodz\n      LmalyText: Ruszamy dalej.", gra.Pokaz());
        gra.Wykonaj("key Space", "wait 2");
        Assert.DoesNotContain("Dymek", gra.Pokaz());
    }
}
