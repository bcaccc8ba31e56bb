using UnityEngine;
using UnityEngine.UI;
using static Budowa;

/// <summary>
/// The army window as the editor laid it out: the window is the panel's interface, with the close
/// button, the name field and the split dialog (slider, the two counts, plus, minus, confirm);
/// and the player's second army, standing beside the first on the mission map.
/// </summary>
public static partial class Sceny
{
    public static readonly Vector3 PozycjaDrugiejArmii = new Vector3(3.5f, 3.5f, 0);

    static void OknoArmii(PanelArmii panel, Transform okno)
    {
        panel.Interfays = okno.gameObject;
        panel.iks = Przycisk("iks", okno, "X");
        panel.wpisywanie = (InputField)Pusty(typeof(InputField), "wpisywanie", okno);
        panel.panelDzielenia = Obiekt("panelDzielenia", okno, false);
        var d = panel.panelDzielenia.transform;
        panel.pasek = (Slider)Pusty(typeof(Slider), "pasek", d);
        panel.pasek.wholeNumbers = true;
        panel.jeden = Napis("jeden", d);
        panel.dwa = Napis("dwa", d);
        panel.minus = Przycisk("minus", d, "-");
        panel.plus = Przycisk("plus", d, "+");
        panel.potwierdzenie = Przycisk("potwierdzenie", d, "OK");
    }

    /// <summary>The second army, out on the map with a squad of the first tier.</summary>
    static void DrugaArmia(Armia armia)
    {
        armia.aktywnosc = true;
        armia.transform.position = PozycjaDrugiejArmii;
        armia.jednostki[0].poziomJednostki = 1;
        armia.jednostki[0].liczebność = 2;
    }
}
