using UnityEngine;
using static Budowa;

/// <summary>
/// The hero's part of the HUD: its four stats and its experience bar, and the level-up panel that
/// holds a plus button a stat, hidden until a level is gained; beside the player's hero unit type,
/// the script that makes it follow the hero's stats.
/// </summary>
public static partial class Sceny
{
    static void PanelBohatera(SzkieletBohater szkielet, Transform hud, Typy typy)
    {
        szkielet.panelUmiejetnosci = Obiekt("panelUmiejetnosci", hud, false);
        var p = szkielet.panelUmiejetnosci.transform;
        szkielet.plusAtak = Przycisk("plusAtak", p, "+ Atak");
        szkielet.plusObrona = Przycisk("plusObrona", p, "+ Obrona");
        szkielet.plusZarzadzanie = Przycisk("plusZarzadzanie", p, "+ Zarzadzanie");
        szkielet.plusInteligencja = Przycisk("plusInteligencja", p, "+ Inteligencja");
        Uzupelnij(szkielet, hud);
        typy.bohater.gameObject.AddComponent<Bohaterska>();
    }
}
