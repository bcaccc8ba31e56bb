using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

/// <summary>
/// Unity's part of a run: registers the scenes, loads the start scene, runs the frame loop and
/// takes the player's input as typed commands; `show` prints what the screen shows.
/// </summary>
public class Rozgrywka
{
    readonly TextWriter wyjscie;

    public Rozgrywka(TextWriter wyjscie, int? ziarno = null)
    {
        this.wyjscie = wyjscie;
        Loop.Reset();
        if (ziarno.HasValue) UnityEngine.Random.InitState(ziarno.Value);
        Sceny.Zarejestruj();
        Loop.Load(0);
        Loop.Frame();
    }

    public bool Koniec => Loop.quit;

    /// <summary>Runs one command; false once the run has ended.</summary>
    public bool Wykonaj(string linia)
    {
        var slowa = linia.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (slowa.Length == 0 || slowa[0].StartsWith("#")) return !Koniec;
        string arg = slowa.Length > 1 ? slowa[1] : null;
        string reszta = slowa.Length > 2 ? slowa[2] : "";
        switch (slowa[0])
        {
            case "click" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                Klatka(() => Loop.MouseDown(new Vector2(x, Liczba(reszta))));
                break;
            case "click":
                var przycisk = Znajdz<Button>(arg);
                Klatka(() => { if (przycisk.interactable) przycisk.onClick.Invoke(); });
                break;
            case "hover":
                Klatka(() => Loop.MouseMove(new Vector2(Liczba(arg), Liczba(reszta))));
                break;
            case "key":
                Input.Press(Klawisz(arg), true);
                Klatka();
                break;
            case "hold":
                Input.Press(Klawisz(arg), false);
                Klatka();
                break;
            case "release":
                Input.Release(Klawisz(arg));
                Klatka();
                break;
            case "type":
                Znajdz<InputField>(arg).text = reszta;
                Klatka();
                break;
            case "set":
                Ustaw(arg, reszta);
                Klatka();
                break;
            case "wait":
                for (int i = int.Parse(arg); i > 0 && !Koniec; i--) Klatka();
                break;
            case "show":
                wyjscie.Write(Ekran());
                break;
            case "quit":
                Loop.quit = true;
                break;
            default:
                throw new ArgumentException("Unknown command: " + linia);
        }
        return !Koniec;
    }

    void Klatka(Action zdarzenie = null)
    {
        if (!Koniec) Loop.Frame(zdarzenie);
    }

    static float Liczba(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

    static KeyCode Klawisz(string nazwa) => (KeyCode)Enum.Parse(typeof(KeyCode), nazwa, true);

    /// <summary>The first object of that name, active in the hierarchy, with a T.</summary>
    public static T Znajdz<T>(string nazwa) where T : Component =>
        Loop.AllActive().Where(go => go.name == nazwa).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null)
        ?? throw new ArgumentException("No active " + typeof(T).Name + " named " + nazwa);

    static void Ustaw(string nazwa, string wartosc)
    {
        var go = Loop.AllActive().FirstOrDefault(g => g.name == nazwa && (g.GetComponent<Slider>() || g.GetComponent<Dropdown>() || g.GetComponent<Toggle>()))
            ?? throw new ArgumentException("No active Slider, Dropdown or Toggle named " + nazwa);
        if (go.GetComponent<Slider>() is Slider s && s) s.value = Liczba(wartosc);
        else if (go.GetComponent<Dropdown>() is Dropdown d && d) d.value = int.Parse(wartosc);
        else go.GetComponent<Toggle>().isOn = wartosc == "on" || wartosc == "true" || wartosc == "1";
    }

    /// <summary>
    /// The screen as text: each active object in hierarchy order, with what it shows; then the
    /// world objects a player can click or hover, with their positions.
    /// </summary>
    public static string Ekran()
    {
        var sb = new StringBuilder();
        foreach (var root in Loop.Roots.ToList())
            Opisz(root.transform, 0, sb);
        var swiat = Loop.AllActive().Where(Klikalny).ToList();
        if (swiat.Count > 0) sb.Append("Mapa\n");
        foreach (var go in swiat)
            sb.Append("  ").Append(go.name).Append(": ").Append(Pozycja(go.transform.position)).Append('\n');
        return sb.ToString();
    }

    /// <summary>Terrain, fog and battle-grid tiles take clicks too, but they are the ground, not things on it.</summary>
    static readonly Type[] Podloze = { typeof(KratkaTerenu), typeof(KratkaWalki) };

    /// <summary>An object with a clickable collider and a script that answers the pointer, or a squad standing on a battle tile (a click there reaches the tile).</summary>
    static bool Klikalny(GameObject go) =>
        go.GetComponent<OddziałJednostek>() is OddziałJednostek j && j && j.obecnaKratka && j.poziomJednostki != 0 ||
        go.layer != 2 && go.GetComponent<Collider2D>() is Collider2D c && c && c.enabled
        && go.GetComponents<MonoBehaviour>().Any(m => !Podloze.Contains(m.GetType()) && m.GetType()
            .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(f => f.Name.StartsWith("OnMouse")));

    static string Pozycja(Vector3 p) => p.x.ToString("0.##", CultureInfo.InvariantCulture) + " " + p.y.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>An active object that shows something, or holds one that does, with its line and its children's.</summary>
    static void Opisz(Transform t, int glebokosc, StringBuilder sb)
    {
        var go = t.gameObject;
        if (!go || !go.activeSelf) return;
        string wartosc = Wartosc(go);
        var dzieci = new StringBuilder();
        // A button shows its label; its children are the label.
        if (!go.GetComponent<Button>())
            for (int i = 0; i < t.childCount; i++) Opisz(t.GetChild(i), glebokosc + 1, dzieci);
        if (wartosc == null && dzieci.Length == 0) return;
        sb.Append(' ', glebokosc * 2).Append(go.name);
        if (!string.IsNullOrEmpty(wartosc)) sb.Append(": ").Append(wartosc);
        sb.Append('\n').Append(dzieci);
    }

    static string Wartosc(GameObject go)
    {
        if (go.GetComponent<Button>() is Button b && b)
            return "[" + (b.GetComponentInChildren<Text>()?.text ?? "") + "]" + (b.image && b.image.color != Color.white ? " " + b.image.color : "");
        if (go.GetComponent<Text>() is Text t && t) return t.text == "" ? null : t.text;
        if (go.GetComponent<TMPro.TextMeshProUGUI>() is TMPro.TextMeshProUGUI tmp && tmp) return tmp.text;
        if (go.GetComponent<InputField>() is InputField f && f) return "\"" + f.text + "\"";
        if (go.GetComponent<Slider>() is Slider s && s) return s.value.ToString("0.##", CultureInfo.InvariantCulture) + " (" + s.minValue.ToString(CultureInfo.InvariantCulture) + ".." + s.maxValue.ToString(CultureInfo.InvariantCulture) + ")";
        if (go.GetComponent<Toggle>() is Toggle g && g) return g.isOn ? "on" : "off";
        if (go.GetComponent<Dropdown>() is Dropdown d && d) return "#" + d.value;
        if (go.GetComponent<Image>() is Image i && i && i.color != Color.white) return i.color.ToString();
        return null;
    }
}
