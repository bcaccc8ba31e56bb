/*
 * Drives turns and the resource bar for the player in gracze; Update refreshes labels, the
 * movement bar and a forest-faction bonus every frame. The end-turn button calls KoniecTury, which
 * either ends the turn (resetting armies, capitals and research counters, then opening the
 * start-of-turn panel) or, if no building was made, shows a reminder once. The panel's OK button
 * calls okPoczatek, which closes the panel, runs first-turn setup and pays deferred resources.
 * przegrales, wygrałes and okOk show and hide the end screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class TurnAndGame : MonoBehaviour
{
    public int aktualnaTura;
    public MenadzerGracza gracze;
    public int aktualnyGracz;
    public int numerGracza;
    public Text zloto, drewno, zelazo, jasnostal, krysztaly, zaopatrzenie;
    /// <summary>
    /// While a resource's flag is set, Update leaves its label alone; all flags clear together when
    /// licznik runs out.
    /// </summary>
    public bool zlotoGain, drewnoGain, zelazoGain, jasnostalGain, krysztalyGain;
    public float licznik;
    public MovementManager movMan;
    public Button Koniec;
    public GameObject poczatekTury;
    public Button poczatekTuryOk;
    public Text poczatekTuryTura;
    public Text poczatekTuryGracz;
    public Text poczatekTuryPrzychod;
    public Slider movementBar;
    public Stolica[] wszystkieStolice;
    public bool walka;
    public Rozpoczecie start;
    public GameObject victoryScreen;
    public Text victorytext;
    public Color przegrana, wygrana;
    public Objetctives cele;
    public Typy tpy;
    public GameObject przypominajka;
    public bool przypomnienie;
    public ManadzerWalki manadzerWalki;
    public MusicManadzer muzyka;
    /// <summary>
    /// Points handed to every army at turn end, taken from an army with bezWytchnienia.
    /// </summary>
    float rozdanie;
    public Text wynik;
    public Button okWynik;
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
        Koniec.onClick.AddListener(KoniecTury);
        poczatekTuryOk.onClick.AddListener(okPoczatek);
        aktualnaTura = 1;
        numerGracza = 1;
        // In this class interfejsOn is cleared only by okPoczatek, when the start-of-turn panel
        // closes.
        movMan.interfejsOn = true;
        okWynik.onClick.AddListener(okOk);
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps KoniecTury from ending a turn while the end screen is up, since it needs
        // interfejsOn false.
        if (victoryScreen.activeSelf)
        {
            movMan.interfejsOn = true;
        }


        if (gracze)
        {
            gracze.typy = tpy;
            for(int i = 0; i < gracze.armieGracza.Length; i++)
            {
                // The inner bound uses the first army's unit count for every army, so all armies
                // are expected to hold the same number of units.
                for(int j = 0; j < gracze.armieGracza[0].jednostki.Length; j++)
                {
                    gracze.armieGracza[i].jednostki[j].typy = tpy;
                }
            }
        }
        cele.kolorPrzegranej = przegrana;
        cele.kolorZwyciestwa = wygrana;
        movementBar.maxValue = movMan.aktualnaArmia.maxPoints;
        movementBar.value = movMan.aktualnaArmia.movementPoints;
        // Leftovers under 1 show as an empty bar; for example, 0.6 points gives 0.
        if(movMan.aktualnaArmia.movementPoints < 1)
        {
            movementBar.value = 0;
        }
        
        if (start.wystartowano)
        {
            poczatekTuryTura.text = "Tura: " + aktualnaTura;
            poczatekTuryGracz.text = "Gracz: " + gracze.name;
            poczatekTuryPrzychod.text = "Przychód: " + gracze.przyrostJasnostal + "/" + gracze.przyrostKrysztaly + "/" + gracze.przyrostDrewno + "/" + gracze.przyrostZelazo + "/" + gracze.przyrostZloto;
            if (!zlotoGain)
            {
                zloto.text = "" + gracze.złoto;
            }
            if (!drewnoGain)
            {
                drewno.text = "" + gracze.drewno;
            }
            if (!zelazoGain)
            {
                zelazo.text = "" + gracze.zelazo;
            }
            if (!jasnostalGain)
            {
                jasnostal.text = "" + gracze.jasnostal;
            }
            if (!krysztalyGain)
            {
                krysztaly.text = "" + gracze.krysztaly;
            }
            if (zlotoGain || drewnoGain || zelazoGain || jasnostalGain || krysztalyGain) { 
                // licznik is only counted down here; once it is at or below zero, any flag raised
                // later clears on the next frame unless licznik is raised again.
                licznik -= Time.deltaTime;
                if (licznik <= 0)
                {
                    zlotoGain = false;
                    drewnoGain = false;
                    zelazoGain = false;
                    jasnostalGain = false;
                    krysztalyGain = false;
                }
              
            }
            zaopatrzenie.text = "" + gracze.zaopatrzenie + "/" +  gracze.maksymalneZaopatrzenie;
            
        }

        // Runs outside the gracze check, so gracze must be set. maxOut makes the bonus fire once:
        // with ekosystem 3, each active army gains 6 points when supply first reaches its maximum.
        if (gracze.frakcja == "Las" && gracze.drzewka.lasDrzewo.adaptacja == 2 && !gracze.drzewka.lasDrzewo.maxOut && gracze.zaopatrzenie == gracze.maksymalneZaopatrzenie)
        {
            gracze.drzewka.lasDrzewo.maxOut = true;
            gracze.drzewka.lasDrzewo.maxOutTimer = 2;
            for(int i = 0; i < gracze.armieGracza.Length; i++) 
            {
                if (gracze.armieGracza[i].aktywnosc)
                {
                    gracze.armieGracza[i].movementPoints += gracze.drzewka.lasDrzewo.ekosystem * 2;
                }
                
            }
        }
    }

    public void KoniecTury()
    {
        rozdanie = 0;
        // A turn ends only with the interface closed and either a building made this turn or the
        // reminder already shown, so a second press after the reminder ends the turn anyway.
        if (!movMan.interfejsOn && (przypomnienie || gracze.stolicaGracza.jedenNaTure))
        {
            // An army still more than 0.5 units from its target is put back at its starting point
            // with its travel points refunded.
            if (obliczanieOdleglosci(movMan.aktualnaArmia.gameObject.transform.position, movMan.target) > 0.5f)
            {
                movMan.aktualnaArmia.transform.position = movMan.pozycjaPoczatkowa;
                movMan.aktualnaArmia.movementPoints += movMan.punktyNaPodroz;
                movMan.aktualnaArmia.isMoving = false;
                movMan.zniszczenie = true;
            }

            gracze.koniecTury = true;
            poczatekTury.gameObject.SetActive(true);
            movMan.interfejsOn = true;
            aktualnaTura++;
            gracze.zarzadzanie();
            for (int i = 0; i < gracze.armieGracza.Length; i++)
            {
                if (gracze.armieGracza[i].bezWytchnienia)
                {
                    // When several armies have bezWytchnienia, the last one in the list sets
                    // rozdanie.
                    rozdanie = gracze.armieGracza[i].rozdzieleniePunktow();
                }
                gracze.armieGracza[i].przywrocPunkty();
                gracze.armieGracza[i].zwyciestwoDusze = false;
                gracze.armieGracza[i].zwyciestwoPrzebici = false;
                gracze.armieGracza[i].mnoznikDuszy = 1f;
                if(gracze.drzewka.lasDrzewo.maxOutTimer > 0)
                {
                    gracze.armieGracza[i].movementPoints += gracze.drzewka.lasDrzewo.ekosystem * 2;
                }
            }
            // A separate loop, so armies listed before the bezWytchnienia army also receive
            // rozdanie, and every army gets the same amount.
            for (int i = 0; i < gracze.armieGracza.Length; i++)
            {
                gracze.armieGracza[i].movementPoints += rozdanie;
            }
            for (int i = 0; i < gracze.ekspansje.Length; i++)
            {
                gracze.ekspansje[i].ulepszono = false;
            }
            for (int i = 0; i < wszystkieStolice.Length; i++)
            {
                wszystkieStolice[i].jedenNaTure = false;
            }
            for (int i = 0; i < wszystkieStolice.Length; i++)
            {
                for(int j = 0; j < wszystkieStolice[i].badanie.Length; j++)
                {
                    // Only research slots in progress count another day.
                    if (wszystkieStolice[i].badanie[j])
                    {
                        wszystkieStolice[i].dzienBadania[j]++;
                    }
                }
            }
            // Cleared so the next turn warns again if no building is made.
            przypomnienie = false;

        }
        else
        {
            // A press with the interface open never ends the turn but can still raise this
            // reminder; once przypomnienie is set, repeated presses add no further copies.
            if (!gracze.stolicaGracza.jedenNaTure && !przypomnienie)
            {
                if (obliczanieOdleglosci(movMan.aktualnaArmia.gameObject.transform.position, movMan.target) > 0.5f)
                {
                    movMan.aktualnaArmia.transform.position = movMan.pozycjaPoczatkowa;
                    movMan.aktualnaArmia.movementPoints += movMan.punktyNaPodroz;
                    movMan.aktualnaArmia.isMoving = false;
                    movMan.zniszczenie = true;
                }
                GameObject nowaPrzypominajka = Instantiate(przypominajka, Koniec.transform.position, Quaternion.Euler(Vector3.zero));
                nowaPrzypominajka.GetComponent<Przypominajka>().wyswietlenie.text = "Nie zbudowałeś budynku!!";
                nowaPrzypominajka.GetComponent<Przypominajka>().speed = 30f;
                nowaPrzypominajka.GetComponent<Przypominajka>().gdzie = Koniec.transform.position;
                nowaPrzypominajka.GetComponent<Przypominajka>().czasZycia = 3f;
                przypomnienie = true;
            }
        }
    }

    public void okPoczatek()
    {
        poczatekTury.gameObject.SetActive(false);
        movMan.interfejsOn = false;
        // First-turn setup runs when the turn 1 panel closes; KoniecTury raises aktualnaTura
        // before reopening the panel, so later turns skip it.
        if(aktualnaTura == 1)
        {
            gracze.pierwszeLosowanie();
            gracze.sprawdzanieZaopatrzenia();
        }
        // Deferred gold, wood and iron are added once, then they and oddajZasoby are cleared so
        // they are not given again.
        if (gracze.oddajZasoby)
        {
            gracze.złoto += gracze.przyszleZłoto;
            gracze.drewno += gracze.przyszłeDrewno;
            gracze.zelazo += gracze.przyszłeZelazo;
            gracze.przyszleZłoto = gracze.przyszłeDrewno = gracze.przyszłeZelazo = 0;
            gracze.oddajZasoby = false;
        }
        cele.ekranZwyciestwa.SetActive(false);
        
    }

    public void przegrales()
    {
        victoryScreen.gameObject.SetActive(true);
        victorytext.text = "Przegrana :(";
        victoryScreen.GetComponent<Image>().color = przegrana;
    }

    public void wygrałes()
    {
        victoryScreen.gameObject.SetActive(true);
        victorytext.text = "Wygrana!!!";
        victoryScreen.GetComponent<Image>().color = wygrana;
    }

    /// <summary>
    /// Planar distance that ignores z: (3, 4, 5) to (0, 0, -10) gives 5.
    /// </summary>
    public float obliczanieOdleglosci(Vector3 start, Vector3 meta)
    {
        float x, y;
        Vector3 magnitude;
        x = start.x - meta.x;
        y = start.y - meta.y;
        magnitude = new Vector3(x, y, 0);
        return magnitude.magnitude;
    }
    public void losowyZasob(int ilosc)
    {
        // The resource is drawn once, not per unit. Range with int arguments excludes 4, so i is 0
        // to 3; ilosc 3 with i = 1 adds 6 iron, and ilosc 0 or less adds nothing.
        int i = UnityEngine.Random.Range(0, 4);
        for(int j = 0; j < ilosc; j++)
        {
            if (i == 0)
            {
                gracze.drewno += 2;
            }else if(i == 1)
            {
                gracze.zelazo += 2;
            }
            else if (i == 2)
            {
                gracze.jasnostal++;
            }
            else if (i == 3)
            {
                gracze.krysztaly++;
            }
        }
        
    }
    public void okOk()
    {
        victoryScreen.SetActive(false);
    }
}
