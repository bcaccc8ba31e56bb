using UnityEngine;
using static Budowa;

/// <summary>
/// The mission scene: one small map, used by every mission: its bounds and the capital's place,
/// the player with six armies (the first one out), the hero and an obstacle.
/// </summary>
public static partial class Sceny
{
    public static readonly Vector3 MinMapy = new Vector3(0, 0, 0), MaxMapy = new Vector3(10, 8, 0);
    public static readonly Vector3 PozycjaArmii = new Vector3(2.5f, 4.5f, 0), PozycjaStolicy = new Vector3(1.5f, 6.5f, 0), PozycjaPrzeszkody = new Vector3(6.5f, 4.5f, 0);
    /// <summary>The muster point by the capital, in its zone: where a new army rises and a merged or beaten one goes back.</summary>
    public static readonly Vector3 PunktZbiorki = PozycjaStolicy - new Vector3(0, 1, 0);

    /// <summary>"Ignore Raycast": colliders on it take no clicks.</summary>
    const int BezKlikniec = 2;

    static void Misji()
    {
        Obiekt("minPunkt", MinMapy).AddComponent<KrańceMapy>();
        Obiekt("maxPunkt", MaxMapy).AddComponent<KrańceMapy>().maks = true;
        Obiekt("MiejsceStolicy", PozycjaStolicy).AddComponent<MiejsceStolicy>();

        var gracz = Skrypt<MenadzerGracza>("Gracz");
        gracz.numerGracza = 0;
        gracz.startowe = 18;
        gracz.złoto = 2000;
        gracz.drewno = 5;
        gracz.zelazo = 5;
        gracz.maksymalneZaopatrzenie = 20;
        gracz.pozycjaArmii = PunktZbiorki;
        var typy = Object.FindObjectOfType<TurnAndGame>().tpy;
        gracz.armieGracza = new Armia[6];
        for (int i = 0; i < gracz.armieGracza.Length; i++)
            gracz.armieGracza[i] = Armia(i, gracz.transform, typy, i == 0);
        DrugaArmia(gracz.armieGracza[1]);

        var bohater = Skrypt<Bohater>("Bohater", gracz.transform);
        bohater.mojGracz = gracz;
        bohater.zarzadzanie = 1;
        gracz.mojBohater = bohater;

        var przeszkoda = Obiekt("Przeszkoda", PozycjaPrzeszkody);
        przeszkoda.tag = "Kolizja";
        przeszkoda.AddComponent<CircleCollider2D>().radius = 0.4f;
        DialogiMapy();
        Neutralne();
        Cele(gracz);
        BudynkiMapy(gracz);
        PoleWalki();
    }

    static Armia Armia(int numer, Transform gracz, Typy typy, bool aktywna)
    {
        var a = Skrypt<Armia>("armieGracza[" + numer + "]", gracz);
        a.transform.position = PozycjaArmii;
        a.tag = "Armia";
        a.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
        a.gameObject.AddComponent<KolizjaArmii>().mojaArmia = a;
        a.aktywnosc = aktywna;
        a.nazwaArmii = "Armia " + (numer + 1);
        a.maxPoints = 10;
        a.movementPoints = 10;
        a.jednostki = Oddzialy(5, a.transform, typy);
        var interakcja = Obiekt("Interakcja", a.transform);
        interakcja.tag = "Interakcja";
        interakcja.layer = BezKlikniec;
        interakcja.AddComponent<CircleCollider2D>().radius = 1f;
        var wizja = Obiekt("Wizja", a.transform);
        wizja.tag = "Wizja";
        wizja.layer = BezKlikniec;
        wizja.AddComponent<CircleCollider2D>().radius = 3.5f;
        wizja.AddComponent<Wizja>();
        return a;
    }
}
