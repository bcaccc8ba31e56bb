using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

/// <summary>
/// What the editor did for the scenes: makes objects, gives them components and fills the still
/// empty references of a Unity UI or GameObject type with a blank object named after the field,
/// as a designer's blank scene would.
/// </summary>
public static class Budowa
{
    public static GameObject Obiekt(string nazwa, Transform rodzic = null, bool aktywny = true)
    {
        var go = new GameObject(nazwa);
        if (rodzic != null) go.transform.SetParent(rodzic);
        go.transform.localPosition = Vector3.zero;
        go.SetActive(aktywny);
        return go;
    }

    public static GameObject Obiekt(string nazwa, Vector3 pozycja, Transform rodzic = null)
    {
        var go = Obiekt(nazwa, rodzic);
        go.transform.position = pozycja;
        return go;
    }

    /// <summary>A new object holding the script T.</summary>
    public static T Skrypt<T>(string nazwa, Transform rodzic = null, bool aktywny = true) where T : Component, new()
        => Obiekt(nazwa, rodzic, aktywny).AddComponent<T>();

    /// <summary>A blank widget or component of type t, as a designer's blank scene holds it: a button has an image and a label.</summary>
    public static Component Pusty(Type t, string nazwa, Transform rodzic)
    {
        var go = Obiekt(nazwa, rodzic);
        if (t == typeof(GameObject)) return go.transform;
        if (typeof(Selectable).IsAssignableFrom(t)) go.AddComponent<Image>();
        var c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        if (t == typeof(Button)) Obiekt("Text", go.transform).AddComponent<Text>();
        return c;
    }

    public static Button Przycisk(string nazwa, Transform rodzic, string napis = "")
    {
        var b = (Button)Pusty(typeof(Button), nazwa, rodzic);
        b.transform.GetChild(0).GetComponent<Text>().text = napis;
        return b;
    }

    public static Text Napis(string nazwa, Transform rodzic, string tekst = "")
    {
        var t = Obiekt(nazwa, rodzic).AddComponent<Text>();
        t.text = tekst;
        return t;
    }

    /// <summary>n blank widgets named field[i], for an array the code indexes.</summary>
    public static T[] Tablica<T>(string pole, int n, Transform rodzic) where T : Component
        => Enumerable.Range(0, n).Select(i => (T)Pusty(typeof(T), pole + "[" + i + "]", rodzic)).ToArray();

    public static GameObject[] Obiekty(string pole, int n, Transform rodzic)
        => Enumerable.Range(0, n).Select(i => Obiekt(pole + "[" + i + "]", rodzic)).ToArray();

    /// <summary>
    /// Gives each still-empty public field of a Unity UI or GameObject type (a widget, a sprite,
    /// a renderer, a sound) a blank object named after the field, under the given object or the
    /// script's own.
    /// </summary>
    public static T Uzupelnij<T>(T skrypt, Transform rodzic = null) where T : MonoBehaviour
    {
        rodzic = rodzic ?? skrypt.transform;
        foreach (var pole in skrypt.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = pole.FieldType;
            if (t.Assembly != typeof(GameObject).Assembly || t.IsValueType || t.IsArray || pole.GetValue(skrypt) is UnityEngine.Object o && o) continue;
            if (t == typeof(Sprite)) pole.SetValue(skrypt, new Sprite { name = pole.Name });
            else if (t == typeof(GameObject)) pole.SetValue(skrypt, Obiekt(pole.Name, rodzic));
            else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) pole.SetValue(skrypt, Pusty(t, pole.Name, rodzic));
        }
        return skrypt;
    }
}
