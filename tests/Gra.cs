using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world for the whole process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run from the start screen, as the start program drives it, for the tests.</summary>
public class Gra
{
    public readonly StringWriter ekran = new StringWriter();
    public readonly Rozgrywka rozgrywka;

    public Gra(int ziarno = 1) { rozgrywka = new Rozgrywka(ekran, ziarno); }

    public Gra Wykonaj(params string[] komendy)
    {
        foreach (var k in komendy) rozgrywka.Wykonaj(k);
        return this;
    }

    public string Pokaz()
    {
        ekran.GetStringBuilder().Clear();
        rozgrywka.Wykonaj("show");
        return ekran.ToString();
    }

    public static T Jeden<T>() where T : Object => Object.FindObjectOfType<T>();
}
