/*
 * Neutral map army. At start it borrows shared UI and manager references from the scene's
 * SzkieletNeutral, picks a faction and sizes its units from the supply budget zaopatrzenie, and
 * from turn 10 its units grow every fifth turn. When a player army overlaps it (tag Interakcja), a
 * click opens the shared encounter panel. The panel's fight button hands this army to
 * PrzyciskDoBoju, which starts the battle after a short delay. Hovering shows the army in the
 * movement manager's status window.
 */
using UnityEngine;
using UnityEngine.UI;

public class NeutralArmii : MonoBehaviour
{
    public OddziałJednostek[] jednostkiNeutralne;
    public GameObject panelSpotkania;
    public Image[] jednostkaAtakujacy;
    public Image[] jednostkaBroniacy;
    public Button walka;
    public Button anulujWalki;
    public bool jestemAtakowany;
    public Armia atakującaArmia;
    public SpriteRenderer widokNaMapie;
    public bool wZasiegu;
    public Armia armiaWZasiegu;

    public Typy global;
    public int numerek;
    public int numerPola;

    public ManadzerWalki walki;
    public MusicManadzer muzyka;
    public TurnAndGame manadzerTury;

    public bool zyje;

    public int zaopatrzenie;
    public int liczbaOddziałow;
    public bool brakWzrostu;

    public bool zablokowanaFrakcja;

    private int ogolnaLiczba;
    private int liczbaPodzielona;
    private bool wzrost;

    public SzkieletNeutral szkielet;
    // Start is called before the first frame update
    void Start()
    {
        szkielet = FindObjectOfType<SzkieletNeutral>();
        panelSpotkania = szkielet.panelSpotkania;
        // Only as many slots are copied as jednostkaAtakujacy already holds, so the skeleton's
        // arrays and jednostkaBroniacy must be at least that long.
        for(int i= 0; i< jednostkaAtakujacy.Length; i++)
        {
            jednostkaAtakujacy[i] = szkielet.jednostkaAtakujacy[i];
            jednostkaBroniacy[i] = szkielet.jednostkaBroniacy[i];
        }

        walka = szkielet.walka;
        anulujWalki = szkielet.anulujWalki;
        global = szkielet.global;
        walki = szkielet.walki;
        muzyka = szkielet.muzyka;
        manadzerTury = szkielet.manadzerTury;
        widokNaMapie = GetComponent<SpriteRenderer>();

        // Every neutral army adds listeners to the same shared buttons, so each click reaches all
        // of them; wyjscieZeSpotkania and doBoju check state to decide which one acts.
        anulujWalki.onClick.AddListener(wyjscieZeSpotkania);
        walka.onClick.AddListener(doBoju);
        if (!zablokowanaFrakcja)
        {
            // Integer Random.Range excludes its upper bound, so the faction is 0, 1 or 2; with
            // zablokowanaFrakcja the value set on the object is kept.
            numerek = Random.Range(0, 3);
        }


        for (int i = 0; i < jednostkiNeutralne.Length; i++)
        {
            // Every slot starts at level 0; the tiers below raise only the slots they fill, and
            // Update's growth skips level-0 slots.
            jednostkiNeutralne[i].poziomJednostki = 0;

            jednostkiNeutralne[i].typy = global;
            jednostkiNeutralne[i].typZero = global.typZero;
            jednostkiNeutralne[i].manadzertury = FindObjectOfType<TurnAndGame>();
            jednostkiNeutralne[i].AIkontrolled = true;
        }
        // The supply budget picks one of four tiers. In each tier a filled slot's level is one
        // more than the typyJednostek index whose zaopatrzenie cost sized it.
        if (zaopatrzenie < 15)
        {

            // Subtracting the remainder before dividing gives the floored quotient: supply 14 at a
            // cost of 2 gives 7 units in total.
            ogolnaLiczba = (zaopatrzenie - (zaopatrzenie % global.typyJednostek[0].zaopatrzenie[numerek]))  / global.typyJednostek[0].zaopatrzenie[numerek];
            if (ogolnaLiczba == 0)
            {
                ogolnaLiczba = 1;
            }


            for (int i = 0; i < liczbaOddziałow; i++)
            {
                jednostkiNeutralne[i].poziomJednostki = 1;
                jednostkiNeutralne[i].liczebność = 1;

            }
            if(ogolnaLiczba >= liczbaOddziałow)
            {
                // Slot 2 takes half the total, rounded down, and every other slot in the array
                // gets an equal share of the rest over liczbaOddziałow - 1, at least 1: with 7
                // units and 3 slots, slot 2 gets 3 and the others get 2.
                jednostkiNeutralne[2].liczebność = (ogolnaLiczba - (ogolnaLiczba % 2)) / 2;
                liczbaPodzielona = (ogolnaLiczba - jednostkiNeutralne[2].liczebność - ((ogolnaLiczba - jednostkiNeutralne[2].liczebność) % (liczbaOddziałow - 1))) / (liczbaOddziałow - 1);
                if (liczbaPodzielona == 0)
                {
                    liczbaPodzielona = 1;
                }
                for (int i = 0; i < jednostkiNeutralne.Length; i++)
                {
                    if (i != 2)
                    {
                        jednostkiNeutralne[i].liczebność = liczbaPodzielona;
                    }
                }
            }
        }
        else if (zaopatrzenie < 30)
        {
             // Half the supply buys type 0 units for slot 0, and the other half buys type 1 units
             // split over the remaining slots: supply 20, costs 2 and 3, 3 slots give slot 0 5
             // units and slots 1 and 2 one each (10 / 3 = 3, 3 / 2 = 1).
             ogolnaLiczba = (zaopatrzenie / 2) / global.typyJednostek[0].zaopatrzenie[numerek];
            if (zaokraglanie(ogolnaLiczba) == 0)
            {
                ogolnaLiczba = 1;
            }
            jednostkiNeutralne[0].liczebność = zaokraglanie(ogolnaLiczba);
            jednostkiNeutralne[0].poziomJednostki = 1;
            ogolnaLiczba = (zaopatrzenie / 2) / global.typyJednostek[1].zaopatrzenie[numerek];
            liczbaPodzielona = zaokraglanie(ogolnaLiczba) / (liczbaOddziałow - 1);

            if (zaokraglanie(liczbaPodzielona) == 0)
            {
                liczbaPodzielona = 1;
            }
            for (int i = 1; i < liczbaOddziałow; i++)
            {
                jednostkiNeutralne[i].liczebność = zaokraglanie(liczbaPodzielona);
                jednostkiNeutralne[i].poziomJednostki = 2;
            }
            
        }
        else if (zaopatrzenie < 50)
        {
             // A quarter of the supply goes to slot 0 as type 0, a quarter to slot 1 as type 2,
             // and about half to type 1 spread over slots 2 onward.
             ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[0].zaopatrzenie[numerek];
            if (zaokraglanie(ogolnaLiczba) == 0)
            {
                ogolnaLiczba = 1;
            }
            jednostkiNeutralne[0].poziomJednostki = 1;
            jednostkiNeutralne[0].liczebność = zaokraglanie(ogolnaLiczba);

            ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[2].zaopatrzenie[numerek];
            if (zaokraglanie(ogolnaLiczba) == 0)
            {
                ogolnaLiczba = 1;
            }
            jednostkiNeutralne[1].poziomJednostki = 3;
            jednostkiNeutralne[1].liczebność = zaokraglanie(ogolnaLiczba);

            // For an odd supply this gives one less than half: 41 gives 20 - 1 = 19, while 40
            // gives 20.
            ogolnaLiczba = ((zaopatrzenie / 2) - (zaopatrzenie % 2)) / global.typyJednostek[1].zaopatrzenie[numerek];
            liczbaPodzielona = zaokraglanie(ogolnaLiczba) / (liczbaOddziałow - 2);
            if (zaokraglanie(liczbaPodzielona) == 0)
            {
                liczbaPodzielona = 1;
            }
            for (int i = 2; i < liczbaOddziałow; i++)
            {
                jednostkiNeutralne[i].liczebność = zaokraglanie(liczbaPodzielona);
                jednostkiNeutralne[i].poziomJednostki = 2;
            }

            
        }
        else if (zaopatrzenie >= 50)
        {
            // Same split as the tier below, but slot 1 is type 1 at level 2, and the slots from 2
            // onward are type 2 at level 3.
            ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[0].zaopatrzenie[numerek];
            if (zaokraglanie(ogolnaLiczba) == 0)
            {
                ogolnaLiczba = 1;
            }
            jednostkiNeutralne[0].poziomJednostki = 1;
            jednostkiNeutralne[0].liczebność = zaokraglanie(ogolnaLiczba);

            ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[1].zaopatrzenie[numerek];
            if (zaokraglanie(ogolnaLiczba) == 0)
            {
                ogolnaLiczba = 1;
            }
            jednostkiNeutralne[1].poziomJednostki = 2;
            jednostkiNeutralne[1].liczebność = zaokraglanie(ogolnaLiczba);

            ogolnaLiczba = ((zaopatrzenie / 2) - (zaopatrzenie % 2)) / global.typyJednostek[2].zaopatrzenie[numerek];
            liczbaPodzielona = zaokraglanie(ogolnaLiczba) / (liczbaOddziałow - 2);
            if (zaokraglanie(liczbaPodzielona) == 0)
            {
                liczbaPodzielona = 1;
            }
            for (int i = 2; i < liczbaOddziałow; i++)
            {
                jednostkiNeutralne[i].liczebność = zaokraglanie(liczbaPodzielona);
                jednostkiNeutralne[i].poziomJednostki = 3;
            }
        }

        for(int i = 0;i<jednostkiNeutralne.Length;i++)
        {
            jednostkiNeutralne[i].frakcja = numerek;
            jednostkiNeutralne[i].AIkontrolled = true;
        }


        walki = FindObjectOfType<ManadzerWalki>();
        muzyka = FindObjectOfType<MusicManadzer>();
        manadzerTury = FindObjectOfType<TurnAndGame>();
        zyje = true;
    }

    // Update is called once per frame
    void Update()
    {
        // global is re-read from the skeleton every frame and pushed to each unit, so a change
        // there reaches all units.
        global = szkielet.global;
        for (int i = 0; i < jednostkiNeutralne.Length; i++)
        {
            jednostkiNeutralne[i].typy = global;
        }

        if(armiaWZasiegu && armiaWZasiegu.aktywnosc == false)
        {
            armiaWZasiegu = null;
            wZasiegu = false;
        }

        // Growth runs once on turns 10, 15, 20 and so on. wzrost latches after it and clears on
        // the next turn that is not a multiple of 5. A count of 9 gains 1, 25 gains 2, and 30 or
        // more gains 3.
        if (manadzerTury.aktualnaTura % 5 == 0 && wzrost == false && manadzerTury.aktualnaTura > 5 && brakWzrostu == false)
        {
            for (int i = 0; i < jednostkiNeutralne.Length; i++)
            {
                if (jednostkiNeutralne[i].poziomJednostki != 0 && zyje ==true)
                {
                    if (jednostkiNeutralne[i].liczebność < 10)
                    {
                        jednostkiNeutralne[i].liczebność += 1;
                    }
                    else if (jednostkiNeutralne[i].liczebność < 30)
                    {
                        jednostkiNeutralne[i].liczebność += 2;
                    }
                    else
                    {
                        jednostkiNeutralne[i].liczebność += 3;
                    }

                }
            }
            wzrost = true;
        }
        else if(manadzerTury.aktualnaTura % 5 != 0)
        {
            wzrost = false;
        }
    }
    private void OnMouseDown()
    {
        if (wZasiegu == true)
        {

            // The overlapping army becomes the attacker that doBoju and PrzyciskDoBoju read later.
            atakującaArmia = armiaWZasiegu;
            // Shown first: the counts' texts are found only in an active panel.
            panelSpotkania.gameObject.SetActive(true);

            for (int i = 0; i < atakującaArmia.jednostki.Length; i++)
            {
                jednostkaAtakujacy[i].sprite = atakującaArmia.jednostki[i].typ.portret[atakującaArmia.numerek];
                jednostkaAtakujacy[i].GetComponentInChildren<Text>().text = atakującaArmia.jednostki[i].liczebność + "";
            }
            for (int i = 0; i < jednostkiNeutralne.Length; i++)
            {
                jednostkaBroniacy[i].sprite = jednostkiNeutralne[i].typ.portret[numerek];
                jednostkaBroniacy[i].GetComponentInChildren<Text>().text = jednostkiNeutralne[i].liczebność + "";
            }

            // Registering on the fight button is what lets wyjscieZeSpotkania recognise this army
            // as the panel's owner.
            walka.GetComponent<PrzyciskDoBoju>().armia = gameObject.GetComponent<NeutralArmii>();
            muzyka.dzwiek(5);
            jestemAtakowany = true;
        }
    }
    private void OnMouseEnter()
    {
        // The hover window opens only while the current army is not moving and no battle runs;
        // each count is passed through movMan.przedziałyLiczbowe before it is shown.
        if (manadzerTury.movMan.aktualnaArmia.isMoving == false && manadzerTury.walka == false)
        {
            manadzerTury.movMan.statusArmii.gameObject.SetActive(true);
            for (int i = 0; i < jednostkiNeutralne.Length; i++)
            {
                manadzerTury.movMan.portretyArmii[i].sprite = jednostkiNeutralne[i].typ.portret[jednostkiNeutralne[i].frakcja];

                manadzerTury.movMan.przedziałyArmii[i].text = manadzerTury.movMan.przedziałyLiczbowe(jednostkiNeutralne[i].liczebność);
            }
        }
    }
    private void OnMouseExit()
    {
        if (manadzerTury.movMan.statusArmii.gameObject.activeSelf == true)
        {
            manadzerTury.movMan.statusArmii.gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Interakcja")
        {
            wZasiegu = true;
            // The army is looked up from the collider upward, so the Interakcja collider can sit
            // on the army or on one of its children.
            armiaWZasiegu = collision.GetComponentInParent<Armia>();
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Interakcja")
        {
            wZasiegu = false;
            armiaWZasiegu = null;
            // Leaving also clears the attacker, and because wZasiegu is now false, doBoju does
            // nothing for this army.
            atakującaArmia = null;
        }
    }
    public void wyjscieZeSpotkania()
    {
        // Only the army the panel was opened for closes it.
        if (walka.GetComponent<PrzyciskDoBoju>().armia != this)
        {
            return;
        }
        panelSpotkania.gameObject.SetActive(false);
        // The movement manager is reached through the first unit's manadzertury, so the army needs
        // at least one unit.
        jednostkiNeutralne[0].manadzertury.movMan.ujawnienieInterfejsów();
        walka.GetComponent<PrzyciskDoBoju>().armia = null;
        muzyka.dzwiek(5);
        jestemAtakowany = false;
    }
    public void doBoju()
    {
        // Only the army that is in range and has its panel open reacts to the shared fight click.
        // PrzyciskDoBoju waits 0.5 s before calling przycisk, and the combat start marker moves to
        // the attacker.
        if (wZasiegu == true && jestemAtakowany == true)
        {
            walka.GetComponent<PrzyciskDoBoju>().armia = gameObject.GetComponent<NeutralArmii>();
            walka.GetComponent<PrzyciskDoBoju>().go = true;
            walka.GetComponent<PrzyciskDoBoju>().licznik = 0.5f;
            walki.miejsceZaczecia.transform.position = atakującaArmia.gameObject.transform.position;
        }
    }
    /// <summary>
    /// Adds 0.5 and truncates, which rounds halves up for non-negative values: 2.5 gives 3 and 2.4
    /// gives 2. The int values passed in above come back unchanged.
    /// </summary>
    public int zaokraglanie(float liczba)
    {
        liczba = liczba + 0.5f;
        return (int)liczba;
    }
}
