/*
 * Drives a hunting mission from the shared counter in LicznikDlaCelów. At 0 it shows a travel
 * instruction. Above 0 it gives Sabrina's army a fixed set of units once and shows progress
 * against 6. Past 6 it runs a one-time step that stops the deer pickups from counting and starts
 * the dialog for the new value. After that step, and at values 1 to 6, it keeps Jeziorko active
 * and at 8 starts the final battle. On any frame where jednostkaSabi has no units, the mission is
 * lost.
 */
using UnityEngine;

public class PierwszePolowanie : MonoBehaviour
{
    public LicznikDlaCelów obj;
    public Objetctives cele;
    public TurnAndGame turnManadzer;
    public Armia Sabrina;
    public OddziałJednostek jednostkaSabi;
    bool zyje;
    bool brakJelonków;
    public bool dodanie;
    public int poprzedniLicznik;
    public CelZnajdzka[] jelonki;
    public Dialog[] dialogiJelonkowe;
    public GameObject Jeziorko;
    public NeutralArmii ostatniaWalka;
    private bool raz;
    // Start is called before the first frame update
    void Start()
    {
        // Starting at 1 makes the first counter value past 6 differ from it, so that value's
        // dialog fires.
        poprzedniLicznik = 1;        
    }

    // Update is called once per frame
    void Update()
    {
        if (!cele)
        {
            cele = FindObjectOfType<Objetctives>();
        }
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }
        if (obj.licznik == 0)
        {
            cele.objectiveText.text = "Udaj się na miejsce spotkania wzdłuż drogi";
        }
        else
        {
            // Once past 6 kills, no more deer count and the new counter value starts the matching
            // dialog; the later values take the branch below.
            if (obj.licznik > 6 && brakJelonków == false)
            {
                for(int i = 0; i < jelonki.Length; i++)
                {
                    // With nieAktywny set, the remaining pickups vanish on collection without
                    // raising the counter.
                    jelonki[i].nieAktywny = true;
                }
                brakJelonków = true;
                if (poprzedniLicznik != obj.licznik)
                {
                    poprzedniLicznik = obj.licznik;
                    // Dialogs are indexed by counter value minus one, so a counter of 7 plays
                    // dialogiJelonkowe[6].
                    dialogiJelonkowe[poprzedniLicznik-1].uruchomDialog();
                }
                if (poprzedniLicznik == 4)
                {
                    if (Sabrina.jednostki[1].liczebność > 6)
                    {
                        Sabrina.jednostki[1].poziomJednostki = 1;
                        Sabrina.jednostki[1].liczebność = 6;
                    }
                    if(Sabrina.jednostki[2].liczebność > 1)
                    {
                        Sabrina.jednostki[2].poziomJednostki = 3;
                        Sabrina.jednostki[2].liczebność = 1;
                    }
                }           
            }
            else
            {
                Jeziorko.gameObject.SetActive(true);
                // At 8 the final battle starts once an army stands in the capital zone: ally units
                // are reassigned and the fight begins at the final army's field.
                if(obj.licznik == 8 && raz == false && turnManadzer.gracze.stolicaGracza.strefa.armiaJest)
                {
                    // raz limits the battle to one start, even though the counter stays at 8 over
                    // many frames.
                    raz = true;
                    // Slot 1 becomes a single tier-3 unit with frakcja 2 and slot 2 is emptied
                    // before the capital army's units are copied in.
                    Sabrina.jednostki[1].poziomJednostki = 3;
                    Sabrina.jednostki[1].liczebność = 1;
                    Sabrina.jednostki[1].frakcja = 2;
                    Sabrina.jednostki[2].poziomJednostki = 0;
                    Sabrina.jednostki[2].liczebność = 0;
                    ostatniaWalka.walki.ładowanie.gameObject.SetActive(true);
                    if (turnManadzer.gracze.stolicaGracza.strefa.armiaJest)
                    {
                        
                        for (int i = 0; i < turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++)
                        {
                            ostatniaWalka.walki.armiaAtakujaca[i] = turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.jednostki[i];
                            ostatniaWalka.walki.armiaAtakujaca[i].numerWWalce = i;
                            ostatniaWalka.walki.armiaBroniaca[i] = ostatniaWalka.jednostkiNeutralne[i];
                            // Defenders take combat numbers from 5 up and attackers from 0, the
                            // split that Szukacz reads through numerWWalce below 5.
                            ostatniaWalka.walki.armiaBroniaca[i].numerWWalce = i + 5;
                            ostatniaWalka.manadzerTury.walka = true;
                        }
                    }
                    ostatniaWalka.walki.atakuje = turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.gameObject;
                    ostatniaWalka.walki.bruni = ostatniaWalka.gameObject;
                    ostatniaWalka.muzyka.dzwiek(2);
                    ostatniaWalka.walki.rozpoczecieWalki(ostatniaWalka.numerPola);
                    ostatniaWalka.walki.miejsceWalki = ostatniaWalka.gameObject.transform;
                    ostatniaWalka.panelSpotkania.SetActive(false);
                }
            }
            // dodanie limits this to the first frame with a nonzero counter: slot 1 gets twelve
            // tier-1 units and slot 2 three tier-3 units, both with frakcja 0.
            if(dodanie == false)
            {
                Sabrina.jednostki[1].poziomJednostki = 1;
                Sabrina.jednostki[1].liczebność = 12;
                Sabrina.jednostki[1].frakcja = 0;

                Sabrina.jednostki[2].poziomJednostki = 3;
                Sabrina.jednostki[2].liczebność = 3;
                Sabrina.jednostki[2].frakcja = 0;
                dodanie = true;
            }
            // Forcing 9 after the final army dies moves the counter off 8, and the text then reads
            // 8/6.
            if(ostatniaWalka.zyje == false)
            {
                obj.licznik = 9;
            }

            // The shown count is one less than the counter; a counter of 4 displays 3/6.
            cele.objectiveText.text = "Upoluj zwierzyne: " + (obj.licznik - 1) + "/6";
        }

        // The mission is lost as soon as the escort's squad is empty.
        if (jednostkaSabi.liczebność > 0)
        {
            zyje = true;
        }
        else
        {
            zyje = false;
        }
        if (zyje == false)
        {
            turnManadzer.przegrales();
        }
    }
}
