/*
 * A skill tree for a realm's population. Clicking one of the 23 skill buttons opens an info panel,
 * and confirming spends a point and raises the counter named by that skill's effect. Three action
 * buttons then turn those counters into gold, recruits or a change in tendencja, each gated by a
 * OnePerTurn object's uzyto flag. startPrzygody must run first: it sets the starting values and
 * wires the confirm, action and exit buttons. Update wires the skill buttons, shows or hides
 * buttons, refreshes the morale and population readouts, pays the trade network once, and on each
 * new turn applies tendencja to morale and grows the population.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DrzewkoLudzi : MonoBehaviour
{
    public Umiejetnosc[] umiejetnosci;
    public TurnAndGame manadzerTury;

    /// <summary>
    /// Index into umiejetnosci of the skill last opened in the info panel; Update and potwierdz
    /// both act on this entry.
    /// </summary>
    public int zaznaczona;

    /// <summary>
    /// Marked completed in startPrzygody, so skills that list it in their requirements can be
    /// unlocked from the start.
    /// </summary>
    public Umiejetnosc bazowo;

    public GameObject info;

    public Text opis;
    public Text nazwa;
    public Button wyjscieZOpisu;
    public Button potwierdzenie;

    public Button vat;
    public Button mandat;
    public Button zus;

    public Image obrazek;

    public Slider moraleWartosc;
    public Image moraleColorek;

    public Text ludnoscWartosc;

    public string przeywnik2;

    public float moraleModyfikator;
    public int morale;
    /// <summary>
    /// Whole population, used by the tax and recruit formulas; it trails the fractional inProgres
    /// value that grows each turn.
    /// </summary>
    public int ludnosc;
    public float inProgres;
    /// <summary>
    /// Morale change applied at each turn change; the action buttons move it, and it also sets the
    /// height of the tendent bar.
    /// </summary>
    public int tendencja;

    public string przerywnik;

    /// <summary>
    /// Skill levels, each raised by 1 in potwierdz when a skill with the matching efekt string is
    /// confirmed.
    /// </summary>
    public int podatki;
    public int pospoliteRuszenie;
    public int opiekaPubliczna;
    public int inspiracja;
    public int siecHandlowa;
    /// <summary>
    /// Multiplier for the one-time trade network payout in Update; nothing in this class writes it.
    /// </summary>
    public int liczbaSieci;
    public int darowizna;
    public int przesiedlenia;
    public int szkoleniaPraktyczne;

    
    public string przerywnik3;

    public OnePerTurn podatkowanie;
    public OnePerTurn callToArms;
    public OnePerTurn donation;

    /// <summary>
    /// Last inspiracja value seen by Update, used to detect a change.
    /// </summary>
    int zapisanaInspiracja;

    /// <summary>
    /// Set after the trade network payout so that it happens only once.
    /// </summary>
    bool cashOut;

    bool przyciskiDodane;

    /// <summary>
    /// Skill points left to spend; potwierdz takes one per confirmed skill.
    /// </summary>
    public int punkty;
    /// <summary>
    /// Turn number last processed, compared each frame with the turn manager's aktualnaTura.
    /// </summary>
    int zapisanaTura;

    public Image tendent;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Sets the starting values and adds listeners, so calling it twice would register every
    /// handler twice.
    /// </summary>
    public void startPrzygody()
    {
        zaznaczona = 0;
        bazowo.ukonczone = true;
        potwierdzenie.onClick.AddListener(potwierdz);

        vat.onClick.AddListener(podatkiPrzycisk);
        mandat.onClick.AddListener(ruszeniePrzycisk);
        zus.onClick.AddListener(darowniznaPrzycisk);

        moraleModyfikator = 1;
        zapisanaInspiracja = 0;
        
        morale = 5;

        zapisanaTura = 1;

        ludnosc = 10;
        // Population growth is tracked in this float so that the 25% steps can build on fractions;
        // ludnosc is derived from it.
        inProgres = ludnosc;

        wyjscieZOpisu.onClick.AddListener(wyjscie);
    }

    public Vector3 pomoc;

    // Update is called once per frame
    void Update()
    {
        //ZAINICJOWANIE PRZYCISKOW
        if (umiejetnosci[0] && !przyciskiDodane)
        {
            // Runs only when the first button has no Inspector listeners. Runtime AddListener
            // calls are not counted by GetPersistentEventCount, so the przyciskiDodane flag is
            // what stops the listeners being added again every frame. The array needs at least 23
            // entries.
            if(umiejetnosci[0].ja.onClick.GetPersistentEventCount() == 0)
            {
                // Each lambda captures a literal index, so every button opens its own skill.
                umiejetnosci[0].ja.onClick.AddListener(() => przyciskUmiejetnosc(0));
                umiejetnosci[1].ja.onClick.AddListener(() => przyciskUmiejetnosc(1));
                umiejetnosci[2].ja.onClick.AddListener(() => przyciskUmiejetnosc(2));
                umiejetnosci[3].ja.onClick.AddListener(() => przyciskUmiejetnosc(3));
                umiejetnosci[4].ja.onClick.AddListener(() => przyciskUmiejetnosc(4));
                umiejetnosci[5].ja.onClick.AddListener(() => przyciskUmiejetnosc(5));
                umiejetnosci[6].ja.onClick.AddListener(() => przyciskUmiejetnosc(6));
                umiejetnosci[7].ja.onClick.AddListener(() => przyciskUmiejetnosc(7));
                umiejetnosci[8].ja.onClick.AddListener(() => przyciskUmiejetnosc(8));
                umiejetnosci[9].ja.onClick.AddListener(() => przyciskUmiejetnosc(9));
                umiejetnosci[10].ja.onClick.AddListener(() => przyciskUmiejetnosc(10));
                umiejetnosci[11].ja.onClick.AddListener(() => przyciskUmiejetnosc(11));
                umiejetnosci[12].ja.onClick.AddListener(() => przyciskUmiejetnosc(12));
                umiejetnosci[13].ja.onClick.AddListener(() => przyciskUmiejetnosc(13));
                umiejetnosci[14].ja.onClick.AddListener(() => przyciskUmiejetnosc(14));
                umiejetnosci[15].ja.onClick.AddListener(() => przyciskUmiejetnosc(15));
                umiejetnosci[16].ja.onClick.AddListener(() => przyciskUmiejetnosc(16));
                umiejetnosci[17].ja.onClick.AddListener(() => przyciskUmiejetnosc(17));
                umiejetnosci[18].ja.onClick.AddListener(() => przyciskUmiejetnosc(18));
                umiejetnosci[19].ja.onClick.AddListener(() => przyciskUmiejetnosc(19));
                umiejetnosci[20].ja.onClick.AddListener(() => przyciskUmiejetnosc(20));
                umiejetnosci[21].ja.onClick.AddListener(() => przyciskUmiejetnosc(21));
                umiejetnosci[22].ja.onClick.AddListener(() => przyciskUmiejetnosc(22));
                przyciskiDodane = true;

            }



        }
        if (!manadzerTury)
        {
            // Picked up from the parent Drzewka when it was not set directly.
            manadzerTury = GetComponentInParent<Drzewka>().manadzerTury;
        }

        //AKTYWACJA PRZYCISKU
        if ((!umiejetnosci[zaznaczona].ukonczone && sprawdzanie(umiejetnosci[zaznaczona]) && punkty > 0))
        {
            potwierdzenie.gameObject.SetActive(true);
        }
        else
        {
            potwierdzenie.gameObject.SetActive(false);
        }


        //OUTPUTY
        moraleWartosc.value = morale;
        if(morale > 5)
        {
            moraleColorek.color = new Color(0f, 255, 0);
        }
        else if (morale < 5)
        {
            moraleColorek.color = new Color(255, 0, 0);

        }
        else if (morale == 5)
        {
            moraleColorek.color = new Color(0f, 20f / 255, 190f / 255);

        }

        // Only an upper bound is applied. This runs after the slider and colour were set for this
        // frame.
        if (morale > 10)
        {
            morale = 10;
        }

        ludnoscWartosc.text = "" + ludnosc;


        // Each action button shows only when its skill has at least one level and its OnePerTurn
        // has not been used.
        if (podatki == 0 || podatkowanie.uzyto)
        {
            vat.gameObject.SetActive(false);
        }else
        if (podatki > 0)
        {
            vat.gameObject.SetActive(true);
        }
        if (pospoliteRuszenie == 0 || callToArms.uzyto)
        {
            mandat.gameObject.SetActive(false);
        }
        else
        if (pospoliteRuszenie > 0)
        {
            mandat.gameObject.SetActive(true);
        }
        if (darowizna == 0 || donation.uzyto)
        {
            zus.gameObject.SetActive(false);
        }
        else
        if (darowizna > 0)
        {
            zus.gameObject.SetActive(true);
        }


        // Any change adds 0.1, even if inspiracja changed by more than one between frames.
        if (inspiracja != zapisanaInspiracja)
        {
            moraleModyfikator += 0.1f;
            zapisanaInspiracja = inspiracja;
        }

        // Pays once, when the trade network reaches exactly level 2. For example, with liczbaSieci
        // 3 it gives 750 gold, 6 wood, 6 iron, 3 crystals and 3 jasnostal.
        if (siecHandlowa == 2 && cashOut == false)
        {
            manadzerTury.gracze.złoto += 250 * liczbaSieci;
            manadzerTury.gracze.drewno += 2 * liczbaSieci;
            manadzerTury.gracze.zelazo += 2 * liczbaSieci;
            manadzerTury.gracze.krysztaly += 1 * liczbaSieci;
            manadzerTury.gracze.jasnostal += 1 * liczbaSieci;
            cashOut = true;
        }

        //ZMIANA TURY
        if (zapisanaTura != manadzerTury.aktualnaTura)
        {
            // A turn change is detected by comparing turn numbers, so a jump of several turns
            // between frames is applied only once.
            morale += tendencja;


            // Compounds by 25% per turn, for example 10 → 12.5 → 15.625.
            inProgres *= 1.25f;

            
            // Caps the population at 55, and snaps ludnosc up to the cap at the same time.
            if(inProgres > 55)
            {
                inProgres = 55;
                ludnosc = 55;
            }
            // Raises ludnosc while inProgres is more than ludnosc + 1, and never lowers it. From
            // 10 with inProgres 12.5, it stops at 12 because 12.5 > 13 is false.
            while (true)
            {
                if (inProgres > ludnosc + 1)
                {
                    ludnosc += 1;
                    continue;
                }
                break;
            }
            zapisanaTura = manadzerTury.aktualnaTura;
        }

        // The y scale equals tendencja, so a negative value flips the bar. Zero falls into the red
        // branch with zero height.
        if (tendencja > 0)
        {
            tendent.color = new Color(255, 255, 255);
            tendent.transform.localScale = new Vector3(1, tendencja);
        }
        else
        {
            tendent.color = new Color(255, 0, 0);
            tendent.transform.localScale = new Vector3(1, tendencja);
            
        }
    }
    /// <summary>
    /// Hides the info panel; it does nothing if the panel is already closed.
    /// </summary>
    public void wyjscie()
    {
        if (info.gameObject.activeSelf)
        {
            
            info.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the info panel from the chosen skill and selects it, whether or not that skill is
    /// already completed.
    /// </summary>
    public void przyciskUmiejetnosc(int numer)
    {
        info.gameObject.SetActive(true);
        opis.text = umiejetnosci[numer].text;
        obrazek.sprite = umiejetnosci[numer].obraz;
        nazwa.text = umiejetnosci[numer].nazwa;
        zaznaczona = numer;
    }
    /// <summary>
    /// Checks completion and points again but not the requirements, which are enforced only by the
    /// confirm button's visibility. An efekt string that matches no branch still completes the
    /// skill and costs a point.
    /// </summary>
    public void potwierdz()
    {
            if (!umiejetnosci[zaznaczona].ukonczone && punkty > 0)
            {
                if(umiejetnosci[zaznaczona].efekt == "Podatki")
                {
                    podatki += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "PospoliteRuszenie")
                {
                    pospoliteRuszenie += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "OpiekaPubliczna")
                {
                    opiekaPubliczna += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "Inspiracja")
                {
                    inspiracja += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "SiecHandlowa")
                {
                    siecHandlowa += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "Darowizna")
                {
                    darowizna += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "Przesiedlenia")
                {
                    przesiedlenia += 1;
                }
                else
                if (umiejetnosci[zaznaczona].efekt == "SzkoleniaPraktyczne")
                {
                    szkoleniaPraktyczne += 1;
                }
                info.gameObject.SetActive(false);
                umiejetnosci[zaznaczona].ukonczone = true;
                punkty -= 1;
            }
    }
    /// <summary>
    /// With alboAlbo set, any completed requirement is enough; otherwise all of them must be
    /// completed. The wymagania entries are indices into umiejetnosci. An empty list gives false in
    /// the first mode and true in the second.
    /// </summary>
    public bool sprawdzanie(Umiejetnosc obiektBadawczy)
    {
       
        bool sprawdzanie = false;
        if(obiektBadawczy.alboAlbo == true)
        {
            for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
            {
                if (umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone)
                {
                    sprawdzanie = true;
                }
            }
        }
        
        else
        {
            sprawdzanie = true;
            for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
            {
                if (!umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone)
                {
                    sprawdzanie = false;
                }
            }
        }
        return sprawdzanie;
    }
    /// <summary>
    /// Gold equals 50 × level × ludnosc, for example level 2 with 12 people gives 100 × 12 = 1200.
    /// Levels above 4 give no gold but still lower tendencja and use the action.
    /// </summary>
    public void podatkiPrzycisk()
    {
        int liczba = 0;
        if (podatki > 0)
        {
            if(podatkowanie.uzyto == false)
            {
                if (podatki == 1)
                {
                    liczba = 50;
                }
                if (podatki == 2)
                {
                    liczba = 100;
                }
                if (podatki == 3)
                {
                    liczba = 150;
                }
                if (podatki == 4)
                {
                    liczba = 200;
                }
                GetComponentInParent<Drzewka>().manadzerTury.gracze.złoto += liczba * ludnosc;
                tendencja -= 1;
                podatkowanie.uzycie();
            }         
        }
    }
    /// <summary>
    /// Each tier is a whole-number share of the population. With ludnosc 10, tier one gets (10 − 1)
    /// / 2 = 4, tier two gets 10 / 5 = 2 from level 2, and tier three gets (10 − 2) / 7 = 1 from
    /// level 3. Level 4 costs 1 tendencja instead of 2.
    /// </summary>
    public void ruszeniePrzycisk()
    {
        int liczba = 0;
        int rekruciJeden = 0;
        int rekruciDwa = 0;
        int rekruciTrzy = 0;
        if (pospoliteRuszenie > 0)
        {
            if(callToArms.uzyto == false)
            {
                if (pospoliteRuszenie == 1)
                {
                    liczba = ludnosc % 3;
                    liczba = ludnosc - liczba;
                    liczba /= 2;
                    rekruciJeden = liczba;
                    tendencja -= 2;

                }
                else if (pospoliteRuszenie == 2)
                {
                    liczba = ludnosc % 3;
                    liczba = ludnosc - liczba;
                    liczba /= 2;
                    rekruciJeden = liczba;
                    liczba = ludnosc % 5;
                    liczba = ludnosc - liczba;
                    liczba /= 5;
                    rekruciDwa = liczba;
                    tendencja -= 2;
                }
                else if (pospoliteRuszenie == 3)
                {
                    liczba = ludnosc % 3;
                    liczba = ludnosc - liczba;
                    liczba /= 2;
                    rekruciJeden = liczba;
                    liczba = ludnosc % 5;
                    liczba = ludnosc - liczba;
                    liczba /= 5;
                    rekruciDwa = liczba;
                    liczba = ludnosc % 8;
                    liczba = ludnosc - liczba;
                    liczba /= 7;
                    rekruciTrzy = liczba;
                    tendencja -= 2;
                }
                else if (pospoliteRuszenie == 4)
                {
                    liczba = ludnosc % 3;
                    liczba = ludnosc - liczba;
                    liczba /= 2;
                    rekruciJeden = liczba;
                    liczba = ludnosc % 5;
                    liczba = ludnosc - liczba;
                    liczba /= 5;
                    rekruciDwa = liczba;
                    liczba = ludnosc % 8;
                    liczba = ludnosc - liczba;
                    liczba /= 7;
                    rekruciTrzy = liczba;
                    tendencja -= 1;
                }
                // Recruits are added to the free unit counts of the player's capital.
                manadzerTury.gracze.stolicaGracza.freeJeden += rekruciJeden;
                manadzerTury.gracze.stolicaGracza.freeDwa += rekruciDwa;
                manadzerTury.gracze.stolicaGracza.freeTsy += rekruciTrzy;
                callToArms.uzycie();
            }
            
        }
    }
    /// <summary>
    /// Level 1 or 2 pays 2000 gold for +1 or +2 tendencja. With less gold, nothing changes, yet the
    /// action is still marked used. Any other level also only uses the action.
    /// </summary>
    public void darowniznaPrzycisk()
    {
        if (darowizna > 0)
        {
            if (donation.uzyto == false)
            {
                if (darowizna == 1)
                {
                    if(GetComponentInParent<Drzewka>().manadzerTury.gracze.złoto >= 2000)
                    {
                        tendencja += 1;
                        manadzerTury.gracze.złoto -= 2000;
                    }
                    
                }
                else if (darowizna == 2)
                {
                    if (GetComponentInParent<Drzewka>().manadzerTury.gracze.złoto >= 2000)
                    {
                        tendencja += 2;
                        manadzerTury.gracze.złoto -= 2000;
                    }
                    
                }
                donation.uzycie();
            }

        }
    }
    



}
