/*
 * Runs the skill tree for one player and the abilities its bought skills unlock. Clicking a skill
 * button shows its description and selects it. Update checks every frame whether that selection
 * can be bought, and potwierdz spends a point, marks the skill done and raises the counter that
 * matches its efekt text. Those counters then gate the village choice (nowiRekrut, razNaTak,
 * razNaNie), forced mine labour (przymus), sacrificing a unit stack (poswiec) and the post-battle
 * revival panel (wskrzeszajsko, then zaplacPrzebici or zaplacDusze, closed by zamknijWsk).
 * wartoscDuszy is the shared soul value that several of these raise or spend.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrzewkoMroczni : MonoBehaviour
{
    /// <summary>
    /// Update wires indexes 0 to 22 to buttons, and each wymagania entry is an index into this
    /// array, so the inspector order must match those numbers.
    /// </summary>
    public Umiejetnosc[] umiejetnosci;
    public PanelArmii panel;
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Index of the skill clicked last, read by Update and potwierdz. It starts at 0 and stays set
    /// after the description panel closes.
    /// </summary>
    public int zaznaczona;
    public Umiejetnosc bazowo;
    /// <summary>
    /// Skill points: each purchase costs one, and the confirm button stays hidden at 0.
    /// </summary>
    public int punkty;
    public string przerywnik;
    /// <summary>
    /// There is one level counter per efekt string, and potwierdz raises one per purchase. Other
    /// methods branch on exact values, for example siłaJednejWoli 3 or 4, NowiRekruci 1 or 2,
    /// pracePrzymusowe 1 or more, and bezwladnoscDuszy 1 or 2.
    /// </summary>
    public int siłaJednejWoli;
    public int ZywiOrazMartwi;
    public int NowiRekruci;
    public int bezWytchnienia;
    public int zbrodnieWojenne;
    public int zbiorowaCierpliwosc;
    public int pracePrzymusowe;
    public int wiedzaToPotega;
    public int bezwladnoscDuszy;
    public string przerywnik2;
    /// <summary>
    /// Starts at 40. Wiedza to potega and razNaTak raise it, and przymus lowers it.
    /// </summary>
    public int wartoscDuszy;
    /// <summary>
    /// przymus sets both of these: the soul it just spent, and a duration of 2.
    /// </summary>
    public int zuzytaDusza;
    public int czasTrwaniaZuzycia;
    public int liczbaJednostek;
    /// <summary>
    /// Recomputed every frame as wartoscDuszy / (liczbaJednostek + 1) with integer division. For
    /// example, 40 soul and 7 units give 40 / 8 = 5, and the +1 keeps a player with no units from
    /// dividing by zero.
    /// </summary>
    public int bonus;

    public GameObject info;
    public Text opis;
    public Text nazwa;
    public Button wyjscieZOpisu;
    public Button potwierdzenie;
    public Image obrazek;
    public GameObject losWioski;
    public Button tak;
    public Button nie;
    public Text xpGain;
    public Text alternatywa;
    public GameObject wskrzeszanie;
    public Button zamknijWskrzeszanie;
    public Button plusPrzebici;
    /// <summary>
    /// Upper bound for the revival counter. wskrzeszajsko sets it, and a purchase or closing the
    /// panel resets it to 0.
    /// </summary>
    public int maxPrzebici;
    public int lPrzebici;
    public Text liczbaPrzebici;
    public Button minusPrzebici;
    public Button plusDusze;
    public int lDusze;
    public int maxDusze;
    public Text liczbaDusze;
    public Button minusDusze;
    public Button ZaplacPrzebici;
    public Text cenaPrzebici;
    public Button ZaplacDusze;
    public Text cenaDusze;
    /// <summary>
    /// Army that receives revived units; the pay buttons read its jednostki, so it must be set
    /// before they are used.
    /// </summary>
    public Armia cel;
    /// <summary>
    /// Set after a revival purchase so that wskrzeszajsko leaves the open panel alone; zamknijWsk
    /// clears it.
    /// </summary>
    public bool raz;
    /// <summary>
    /// Guards the skill-button wiring in Update so it happens once.
    /// </summary>
    bool przyciskiDodane;

    public Button poswiecenie;
    public Button przymusowo;
    public Text bonusArmii;
    public Text wartoscDuszyText;
    public Text liczbaJednostekText;

    // Start is called before the first frame update
    void Start()
    {
        // The displayed and stored soul value and unit count start at 40 and 0; Update overwrites
        // both texts from the fields every frame.
        wartoscDuszyText.text = "" + 40;
        liczbaJednostekText.text = "" + 0;
        wartoscDuszy = 40;
        liczbaJednostek = 0;

        tak.onClick.AddListener(razNaTak);
        nie.onClick.AddListener(razNaNie);
        zamknijWskrzeszanie.onClick.AddListener(zamknijWsk);
        plusPrzebici.onClick.AddListener(wiecejPrzebici);
        minusPrzebici.onClick.AddListener(mniejPrzebici);
        plusDusze.onClick.AddListener(wiecejDusze);
        minusDusze.onClick.AddListener(mniejDusze);
        ZaplacPrzebici.onClick.AddListener(zaplacPrzebici);
        ZaplacDusze.onClick.AddListener(zaplacDusze);
        przymusowo.onClick.AddListener(przymus);
        poswiecenie.onClick.AddListener(poswiec);

        wyjscieZOpisu.onClick.AddListener(wyjscie);
        potwierdzenie.onClick.AddListener(potwierdz);
        lPrzebici = 0;
        lDusze = 0;
        zaznaczona = 0;
        // bazowo starts completed, so it counts as owned wherever a requirement points at it.
        bazowo.ukonczone = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The skill buttons are wired here rather than in Start, waiting until the first entry is
        // non-null. Each lambda captures a literal index, so every button reports its own number.
        if(umiejetnosci[0] != null && !przyciskiDodane)
        {
            // Only persistent (inspector) listeners are counted, so runtime AddListener calls do
            // not change this count; przyciskiDodane keeps them from being added again.
            if (umiejetnosci[0].ja.onClick.GetPersistentEventCount() == 0)
            {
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
        // Shows the count, then the gold price: unit type 1's koszt[1] × 2 per unit. For example,
        // koszt[1] 15 and 3 units read "Koszt: 3 , 90". The count also equals the iron that
        // zaplacPrzebici takes, one per unit; the next line does the same for type 2.
        cenaPrzebici.text = "Koszt: " + lPrzebici + " , " + manadzerTury.gracze.typy.typyJednostek[1].koszt[1] * 2 * lPrzebici;
        cenaDusze.text = "Koszt: " + lDusze + " , " + manadzerTury.gracze.typy.typyJednostek[2].koszt[1] * 2 * lDusze;
        // The unit count is refreshed every frame, so bonus and wartoscBezwladnosci follow changes
        // to the army.
        liczbaJednostek = manadzerTury.gracze.liczenieJednostek();
        bonus = wartoscDuszy / (liczbaJednostek + 1);
        liczbaPrzebici.text = "" + lPrzebici;
        liczbaDusze.text = "" + lDusze;

        // The forced-labour button appears once the skill is owned, and nothing here hides it
        // again.
        if (pracePrzymusowe > 0 && !przymusowo.gameObject.activeSelf)
        {
            przymusowo.gameObject.SetActive(true);

        }
        // The sacrifice button is shown at any level above 0 and hidden at 0.
        if(siłaJednejWoli > 0 && !poswiecenie.gameObject.activeSelf)
        {
            poswiecenie.gameObject.SetActive(true);
        }else if(siłaJednejWoli == 0)
        {
            poswiecenie.gameObject.SetActive(false);
        }
        if(panel.zaznaczonaArmia != null)
        {
            bonusArmii.text = "" + panel.zaznaczonaArmia.mnoznikDuszy;
        }

        // Confirm appears only when the selected skill is unowned, a point remains and sprawdzanie
        // passes. potwierdz repeats the first two checks but not the requirement check.
        if (umiejetnosci[zaznaczona].ukonczone == false && punkty > 0)//oraz spełnione wymagania do wykupienia, oraz jest punkt żeby wykupić
        {
            if(sprawdzanie(umiejetnosci[zaznaczona]))
            {
                potwierdzenie.gameObject.SetActive(true);
            }else
            {
                potwierdzenie.gameObject.SetActive(false);
            }
        }else
        {
            potwierdzenie.gameObject.SetActive(false);
        }

        wartoscDuszyText.text = "" + wartoscDuszy;
        liczbaJednostekText.text = "" + liczbaJednostek;
    }
    /// <summary>
    /// Resets the displayed soul value to 40 and shows the current unit count, without changing
    /// wartoscDuszy itself.
    /// </summary>
    public void poczatek()
    {
        wartoscDuszyText.text = "" + 40;
        liczbaJednostekText.text = "" + manadzerTury.gracze.liczenieJednostek();
    }

    public void potwierdz()
    {
        if (umiejetnosci[zaznaczona].ukonczone == false && punkty > 0)
        {
            // efekt must equal one of these strings exactly. Any other text still uses up a point
            // and marks the skill done, but raises no counter.
            if (umiejetnosci[zaznaczona].efekt == "Siła jednej woli")
            {
                siłaJednejWoli++;
            }else if(umiejetnosci[zaznaczona].efekt == "Zywi oraz martwi")
            {
                ZywiOrazMartwi++;
            }else if(umiejetnosci[zaznaczona].efekt == "Nowi rekruci")
            {
                NowiRekruci++;
            }else if(umiejetnosci[zaznaczona].efekt == "Bez wytchnienia")
            {
                bezWytchnienia++;
            }else if(umiejetnosci[zaznaczona].efekt == "Zbrodnie wojenne")
            {
                zbrodnieWojenne++;
            }else if(umiejetnosci[zaznaczona].efekt == "Zbiorowa cierpliwosc")
            {
                zbiorowaCierpliwosc++;
            }else if(umiejetnosci[zaznaczona].efekt == "Prace przymusowe")
            {
                pracePrzymusowe++;
            }else if(umiejetnosci[zaznaczona].efekt == "Wiedza to potega")
            {
                wiedzaToPotega++;
                // Gives a one-time gain at purchase of 3 × the hero's inteligencja; for example,
                // inteligencja 5 adds 15.
                wartoscDuszy+= 3 * manadzerTury.gracze.mojBohater.inteligencja;
            }else if(umiejetnosci[zaznaczona].efekt == "Bezwladnosc duszy")
            {
                bezwladnoscDuszy++;
            }

            info.gameObject.SetActive(false);
            umiejetnosci[zaznaczona].ukonczone = true;
            punkty--;
        }
    }

    /// <summary>
    /// Fills the description panel from the clicked skill, opens it and makes that skill the
    /// selection that confirm acts on.
    /// </summary>
    public void przyciskUmiejetnosc(int numer)
    {
        info.gameObject.SetActive(true);
        opis.text = umiejetnosci[numer].text;
        obrazek.sprite = umiejetnosci[numer].obraz;
        nazwa.text = umiejetnosci[numer].nazwa;
        zaznaczona = numer;
    }

    public void wyjscie()
    {
        if(info.gameObject.activeSelf)
        {
            info.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With alboAlbo set, one completed requirement is enough (any-of); otherwise every requirement
    /// must be completed (all-of). For wymagania {1, 4} with only 4 done, any-of gives true and
    /// all-of gives false. An empty list gives false in any-of mode and true in all-of mode.
    /// </summary>
    public bool sprawdzanie(Umiejetnosc obiektBadawczy)
    {
        bool zwrot = false;
        if(obiektBadawczy.alboAlbo)
        {
            for(int i = 0; i < obiektBadawczy.wymagania.Length; i++)
            {
                if (umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone == true)
                {
                    zwrot = true;
                }
            }
        }else
        {
            zwrot = true;
            for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
            {
                if (umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone == false)
                {
                    zwrot = false;
                }
            }
        }
        return zwrot;
    }

    /// <summary>
    /// Opens the village choice only if the skill is owned. Level 1 offers 200 XP or 3 units plus
    /// 10% soul, and any higher level offers 400 XP or 5 units plus 20% soul.
    /// </summary>
    public void nowiRekrut()
    {
        if(NowiRekruci > 0)
        {
            losWioski.gameObject.SetActive(true);
            if (NowiRekruci == 1)
            {
                xpGain.text = "+ 200 PD";
                alternatywa.text = "+3 przebici"+ "+ 10% duszy";
            }else
            {
                xpGain.text = "+ 400 PD";
                alternatywa.text = "+5 przebici" + "+ 20% duszy";
            }
        }
    }

    public void razNaNie()
    {
        // Levels other than 1 or 2 grant no XP, though the panel still closes.
        if(NowiRekruci == 1)
        {
            manadzerTury.gracze.mojBohater.xpGain(200);
        }else if(NowiRekruci == 2)
        {
            manadzerTury.gracze.mojBohater.xpGain(400);
        }

        losWioski.gameObject.SetActive(false);
        // Both choices end by hiding the panel and restoring the interface through the movement
        // manager.
        manadzerTury.movMan.ujawnienieInterfejsów();
    }

    public void razNaTak()
    {
        float wartosc = 0;
        // The value is scaled as a float and truncated back to int: level 1 turns 40 into 44, and
        // level 2 turns 45 into 54. The capital's freeDwa then grows by 3 or 5.
        wartosc = wartoscDuszy;
        if(NowiRekruci == 1)
        {
            wartosc *= 1.1f;
            wartoscDuszy = (int)wartosc;
            manadzerTury.gracze.stolicaGracza.freeDwa += 3;
        }else if(NowiRekruci == 2)
        {
            wartosc *= 1.2f;
            wartoscDuszy = (int)wartosc;
            manadzerTury.gracze.stolicaGracza.freeDwa += 5;
        }

        losWioski.gameObject.SetActive(false);
        manadzerTury.movMan.ujawnienieInterfejsów();
    }

    /// <summary>
    /// Uses liczbaJednostek from the last Update. Level 1 rises one step per 12 units from 13 up,
    /// to a maximum of 5, so 30 units give 2. Level 2 starts at 1 and steps roughly every 9 units,
    /// to a maximum of 8, so 30 units give 4. Any other level returns 0.
    /// </summary>
    public int wartoscBezwladnosci()
    {
        int zwrot = 0;
        if (bezwladnoscDuszy == 1)
        {
            if (liczbaJednostek < 13)
            {
                zwrot = 0;
            }
            else if (liczbaJednostek < 25)
            {
                zwrot = 1;
            }
            else if (liczbaJednostek < 37)
            {
                zwrot = 2;
            }
            else if (liczbaJednostek < 49)
            {
                zwrot = 3;
            }
            else if (liczbaJednostek < 61)
            {
                zwrot = 4;
            }
            else
            {
                zwrot = 5;
            }
        }else if(bezwladnoscDuszy == 2)
        {
            if (liczbaJednostek < 10)
            {
                zwrot = 1;
            }
            else if (liczbaJednostek < 19)
            {
                zwrot = 2;
            }
            else if (liczbaJednostek < 29)
            {
                zwrot = 3;
            }
            else if (liczbaJednostek < 37)
            {
                zwrot = 4;
            }
            else if (liczbaJednostek < 46)
            {
                zwrot = 5;
            }
            else if (liczbaJednostek < 55)
            {
                zwrot = 6;
            }
            else if (liczbaJednostek < 64)
            {
                zwrot = 7;
            }
            else
            {
                zwrot = 8;
            }
        }
        return zwrot;
    }
    public int liczenieKopalni()
    {
        int zwrot = 0;
        // Counts the buildings flagged active for this player's numerGracza.
        for (int i = 0; i < manadzerTury.gracze.Budynki.Length; i++)
        {
            if (manadzerTury.gracze.Budynki[i].aktywnyDlaGracza[manadzerTury.gracze.numerGracza])
            {
                zwrot++;
            }
        }
        return zwrot;
    }
    public void przymus()
    {
        int liczba = liczenieKopalni();
        int zuzycie = 0;
        // Every building active for the player gets output 2 at a cost of 5 soul, or output 3 at a
        // cost of 4 soul from level 2 on, with czasTrwania 1. For example, 3 such buildings at
        // level 1 subtract 15.
        if (pracePrzymusowe > 0)
        {
            for (int i = 0; i < manadzerTury.gracze.Budynki.Length; i++)
            {
                if (manadzerTury.gracze.Budynki[i].aktywnyDlaGracza[manadzerTury.gracze.numerGracza])
                {
                    if (pracePrzymusowe == 1)
                    {
                        manadzerTury.gracze.Budynki[i].output = 2;
                        manadzerTury.gracze.Budynki[i].czasTrwania = 1;
                        zuzycie += 5;
                    }else
                    {
                        manadzerTury.gracze.Budynki[i].output = 3;
                        manadzerTury.gracze.Budynki[i].czasTrwania = 1;
                        zuzycie += 4;
                    }
                }
            }
            wartoscDuszy -= zuzycie;
            zuzytaDusza = zuzycie;
            czasTrwaniaZuzycia = 2;
        }
    }

    /// <summary>
    /// All four counter buttons work alike: a plain click steps by one within 0 to the maximum, and
    /// holding Left Shift jumps straight to 0 or to the maximum. The label is updated at once
    /// rather than waiting for Update.
    /// </summary>
    public void mniejPrzebici()
    {
        if(lPrzebici > 0)
        {
            if(!Input.GetKey(KeyCode.LeftShift))
            {
                lPrzebici--;
                liczbaPrzebici.text = "" + lPrzebici;
            }else
            {
                lPrzebici = 0;
                liczbaPrzebici.text = "0";
            }
        }
    }
    public void wiecejPrzebici()
    {
        if(lPrzebici < maxPrzebici)
        {
            if(!Input.GetKey(KeyCode.LeftShift))
            {
                lPrzebici++;
                liczbaPrzebici.text = "" + lPrzebici;
            }else
            {
                lPrzebici = maxPrzebici;
                liczbaPrzebici.text ="" + maxPrzebici;
            }
        }
    }
    public void mniejDusze()
    {
        if (lDusze > 0)
        {
            if (!Input.GetKey(KeyCode.LeftShift))
            {
                lDusze--;
                liczbaDusze.text = "" + lDusze;
            }else
            {
                lDusze = 0;
                liczbaDusze.text = "0";
            }
        }
    }
    public void wiecejDusze()
    {
        if (lDusze < maxDusze)
        {
            if (!Input.GetKey(KeyCode.LeftShift))
            {
                lDusze++;
                liczbaDusze.text = "" + lDusze;
            }
            else
            {
                lDusze = maxDusze;
                liczbaDusze.text = "" + maxDusze;
            }
        }
    }
    /// <summary>
    /// Revives level-2 faction-1 units into the target army: tops up an existing stack, else fills
    /// the first empty slot (level 0). With no slot found nothing is charged and the panel stays.
    /// </summary>
    public void zaplacPrzebici()
    {
        bool dodano = false;
        // Requires gold of 2 × koszt[1] and one iron per unit. A count of 0 passes both checks, so
        // a matching or empty slot still gets its flags set.
        if(manadzerTury.gracze.złoto >= lPrzebici * 2 * manadzerTury.gracze.typy.typyJednostek[1].koszt[1] && manadzerTury.gracze.zelazo >= lPrzebici)
        {
            for(int i = 0; i < cel.jednostki.Length; i++)
            {
                if(cel.jednostki[i].poziomJednostki == 2 && cel.jednostki[i].frakcja == 1)
                {
                    cel.jednostki[i].liczebność += lPrzebici;
                    dodano = true;
                    break;
                }
            }
            if(!dodano)
            {
                for (int i = 0; i < cel.jednostki.Length; i++)
                {
                    if (cel.jednostki[i].poziomJednostki == 0)
                    {
                        cel.jednostki[i].poziomJednostki = 2;
                        cel.jednostki[i].frakcja = 1;
                        cel.jednostki[i].liczebność += lPrzebici;
                        dodano = true;
                        break;
                    }
                }
            }
            if(!dodano)
            {
                return;
            }
            // Payment happens only after a slot was found, so units that cannot be placed cost
            // nothing.
            manadzerTury.gracze.złoto -= lPrzebici * 2 * manadzerTury.gracze.typy.typyJednostek[1].koszt[1];
            manadzerTury.gracze.zelazo -= lPrzebici;
            lPrzebici = 0;
            maxPrzebici = 0;
            liczbaPrzebici.text = "0";
            cel.zwyciestwoPrzebici = true;
            raz = true;
        }
    }
    public void zaplacDusze()
    {
        bool dodano = false;
        if (manadzerTury.gracze.złoto >= lDusze * 2 * manadzerTury.gracze.typy.typyJednostek[2].koszt[1] && manadzerTury.gracze.zelazo >= lDusze)
        {
            // The count is saved first because the loops below zero lDusze before payment; without
            // the copy, the charge would be 0.
            int kupione = lDusze;
            for (int i = 0; i < cel.jednostki.Length; i++)
            {
                if (cel.jednostki[i].poziomJednostki == 3 && cel.jednostki[i].frakcja == 1)
                {
                    cel.jednostki[i].liczebność += lDusze;
                    lDusze = 0;
                    maxDusze = 0;
                    liczbaDusze.text = "0";
                    dodano = true;
                    break;
                }
            }
            if (!dodano)
            {
                for (int i = 0; i < cel.jednostki.Length; i++)
                {
                    if (cel.jednostki[i].poziomJednostki == 0)
                    {
                        cel.jednostki[i].poziomJednostki = 3;
                        cel.jednostki[i].frakcja = 1;
                        cel.jednostki[i].liczebność += lDusze;
                        lDusze = 0;
                        maxDusze = 0;
                        liczbaDusze.text = "0";
                        dodano = true;
                        break;
                    }
                }
            }
            if (!dodano)
            {
                return;
            }
            manadzerTury.gracze.złoto -= kupione * 2 * manadzerTury.gracze.typy.typyJednostek[2].koszt[1];
            manadzerTury.gracze.zelazo -= kupione;
            cel.zwyciestwoDusze = true;
            raz = true;
        }
    }
    public void zamknijWsk()
    {
        // The maxima and raz reset only if the panel was open, but the interface is restored
        // either way.
        if (wskrzeszanie.gameObject.activeSelf)
        {
            wskrzeszanie.gameObject.SetActive(false);
            maxPrzebici = 0;
            maxDusze = 0;
            raz = false;
        }
        manadzerTury.movMan.ujawnienieInterfejsów();
    }

    /// <summary>
    /// raz keeps an open panel that has taken a purchase from being refilled; closing the panel
    /// clears it, so the next won battle opens it again.
    /// </summary>
    public void wskrzeszajsko(int przebici, int dusze)
    {
        if(!raz)
        {
            wskrzeszanie.gameObject.SetActive(true);
            maxPrzebici = przebici;
            maxDusze = dusze;
        }
    }
    public void poswiec()
    {
        // Needs a selected army with a selected stack. zasobyZJednostki turns that stack into
        // resources, using the koszt entry for its frakcja, its level and its size.
        if(panel.zaznaczonaArmia != null)
        {
            if(panel.zaznaczonaArmia.zaznaczono)
            {
                manadzerTury.gracze.zasobyZJednostki(panel.zaznaczonaArmia.zaznaczonyOddzial.typ.koszt[panel.zaznaczonaArmia.zaznaczonyOddzial.frakcja], panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki, panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność);
                // At level 3 the selected army's mnoznikDuszy is multiplied by 0.01 × level ×
                // size, so 30 units of level 3 give a factor of 0.9. At level 4 the same factor
                // applies to every active army of the player, and lower levels only cash the stack
                // in. This must run before the slot is emptied, because it reads the slot's level
                // and size.
                if(siłaJednejWoli == 3)
                {
                    panel.zaznaczonaArmia.mnoznikDuszy *= 0.01f * panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki * panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność;
                }else if(siłaJednejWoli == 4)
                {
                    for (int i = 0; i < manadzerTury.gracze.armieGracza.Length; i++)
                    {
                        if (manadzerTury.gracze.armieGracza[i].aktywnosc)
                        {
                            manadzerTury.gracze.armieGracza[i].mnoznikDuszy *= 0.01f * panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki * panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność;
                        }
                    }
                }
                panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki = 0;
                panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność = 0;
                manadzerTury.gracze.sprawdzanieZaopatrzenia();
                // An army left with no units after the sacrifice is deactivated.
                if(panel.zaznaczonaArmia.wielkosc() <= 0)
                {
                    panel.zaznaczonaArmia.aktywnosc = false;
                }
            }
            
        }
    }
}
