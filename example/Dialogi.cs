using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The dialogs: the kept dialog manager with its four bubbles, and the mission map's dialog
/// triggers, each with its conversation and the point the camera goes to.
/// </summary>
public static partial class Sceny
{
    public static readonly Vector3 PozycjaDialogu = new Vector3(0.5f, 1.5f, 0), PozycjaDialoguCelu = new Vector3(2.5f, 1.5f, 0);

    /// <summary>The dialog manager, kept across loads: a small and a large bubble on each side, each with the speaker's name and the line.</summary>
    static void DialogManadz(Transform rodzic, MovementManager movMan)
    {
        var d = Skrypt<DialogManadz>("DialogManadz", rodzic);
        d.movman = movMan;
        (d.LmalyDymek, d.LmalyImie, d.LmalyText) = Dymek("Lmaly", d.transform);
        (d.LduzyDymek, d.LduzyImie, d.LduzyText) = Dymek("Lduzy", d.transform);
        (d.PmalyDymek, d.PmalyImie, d.PmalyText) = Dymek("Pmaly", d.transform);
        (d.PduzyDymek, d.PduzyImie, d.PduzyText) = Dymek("Pduzy", d.transform);
    }

    static (GameObject, Text, Text) Dymek(string rodzaj, Transform rodzic)
    {
        var dymek = Obiekt(rodzaj + "Dymek", rodzic, false);
        return (dymek, Napis(rodzaj + "Imie", dymek.transform), Napis(rodzaj + "Text", dymek.transform));
    }

    /// <summary>The shared map's plain dialog; the first hunt's scene adds its goal dialog (example/Cele.cs).</summary>
    static void DialogiMapy()
    {
        DialogBox("DialogBox", PozycjaDialogu, new Vector3(1.5f, 1.5f, 0), false, Dialog("Dialog",
            ("Zwiadowca", false, false, "Droga wolna."),
            ("Wodz", true, false, "Ruszamy dalej.")));
    }

    /// <summary>A conversation: per line the speaker, the side (left or right), the bubble (large or small) and the text.</summary>
    public static Dialog Dialog(string nazwa, params (string imie, bool lewy, bool duzy, string tekst)[] linie)
    {
        var d = Skrypt<Dialog>(nazwa);
        d.imie = linie.Select(l => l.imie).ToArray();
        d.lewy = linie.Select(l => l.lewy).ToArray();
        d.duzy = linie.Select(l => l.duzy).ToArray();
        d.calyDialog = linie.Select(l => l.tekst).ToArray();
        return d;
    }

    /// <summary>
    /// A dialog trigger: an army entering its small zone starts the dialog and sends the camera to
    /// the point; with cel it counts toward LicznikDlaCelów. The dialog stands apart, as it must
    /// outlive the trigger, which goes once the last line is reached.
    /// </summary>
    public static DialogBox DialogBox(string nazwa, Vector3 pozycja, Vector3 punktKamery, bool cel, Dialog dialog)
    {
        var box = Skrypt<DialogBox>(nazwa);
        box.transform.position = pozycja;
        box.gameObject.layer = BezKlikniec;
        box.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
        box.punktNaKamere = Obiekt("punktNaKamere", punktKamery, box.transform);
        box.cel = cel;
        box.dialog = dialog;
        return box;
    }
}
