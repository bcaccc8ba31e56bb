/*
 * Runs a forest faction's skill tree and the turn-based effects that its skills and army make-up
 * apply to the shared unit-type stats. Skill buttons fill a description panel, and confirming
 * spends a point, marks the skill done and raises a level counter that Update reads every frame.
 * Update recounts the three unit tiers, ticks its turn timers when the turn manager's turn number
 * changes, and applies or removes temporary changes: a cost doubling when a tier is lost, attack,
 * defense and speed bonuses when one returns, and a cost discount while the tier counts are
 * balanced. The bonus and discount record how much they applied, so removing them takes back the
 * same amount. The Bioinżynieria panel then gives one stat upgrade to the tier that just returned.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrzewkoLas : MonoBehaviour
{
    /// <summary>
    /// Indexed the same way as the click handlers wired in Update, which assume at least 24
    /// entries; wymagania and wykluczaSie hold indexes into this array.
    /// </summary>
    public Umiejetnosc[] umiejetnosci;
    public PanelArmii panel;
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Index into umiejetnosci of the skill shown in the description panel; potwierdz acts on this
    /// entry.
    /// </summary>
    public int zaznaczona;
    /// <summary>
    /// Marked complete in Start, so skills that list it as a requirement can be unlocked from the
    /// beginning.
    /// </summary>
    public Umiejetnosc bazowo;
    public GameObject info;
    public Text opis;
    public Text nazwa;
    public Button wyjscieZOpisu;
    public Button potwierdzenie;
    public Image obrazek;
    /// <summary>
    /// Each confirmed skill spends one point, and the confirm button stays hidden at zero.
    /// </summary>
    public int punkty;
//leśna szkoła
    public int leśnaEkspansja;
    /// <summary>
    /// These counters hold how many levels of each skill were bought; potwierdz raises them and
    /// Update and the upgrade handlers read them.
    /// </summary>
    public int adaptacja;
    public int łancuchPokarmowy;
    public int bioróżnorodność;
    public int ekologia;
    public int selekcjaNaturalna;
    public int asymilacja;
    public int bioinzynieria;
    public int nowePokolenia;
//ekosystem
    public Slider ekosystemBar;
    /// <summary>
    /// Set to 10 in Start; Update clamps ekosystem into 0..this and also uses it as the bar's
    /// maxValue.
    /// </summary>
    public int maxEkosystem;
    /// <summary>
    /// Moves by one when a tier is lost or returns; its value at the moment of a return sets the
    /// size of the attack and defense bonus.
    /// </summary>
    public int ekosystem;
    /// <summary>
    /// Unit totals per tier, recomputed every frame by liczenieJednostek.
    /// </summary>
    public int driady;
    public int drzewce;
    public int rozce;
    /// <summary>
    /// Set when a tier's count reaches zero and cleared when it comes back, so a loss and a return
    /// each trigger once.
    /// </summary>
    public bool brakDriady;
    public bool brakDrzewce;
    public bool brakRozce;
    public bool debuff;
    /// <summary>
    /// Turns left on the cost doubling tracked by podwojenie.
    /// </summary>
    public int czasTrwania1;
    /// <summary>
    /// Turns left on the attack and defense bonus tracked by dodanie.
    /// </summary>
    public int czasTrwania2;
    /// <summary>
    /// True while koszt[2] of every unit type is doubled; it blocks a second doubling until the
    /// first is halved back.
    /// </summary>
    public bool podwojenie;
    /// <summary>
    /// True while the attack and defense bonus is applied; uwczesny holds its size.
    /// </summary>
    public bool dodanie;
    /// <summary>
    /// Last turn number Update saw; a different value marks a turn change and ticks every timer
    /// once.
    /// </summary>
    public int zapisanaTura;
    public int uwczesny;
    //sztuczki z nowo wprowadzonymi jednostkami
    public int czasTrwaniaLvl1;
    public int czasTrwaniaLvl2;
    public int czasTrwaniaLvl3;
    public bool nowePokolenieDriad;
    public bool nowePokolonieDrzewcow;
    public bool nowePokolenieRozcow;
    // The Nowe Pokolenia level each tier's bonus was given at, so its expiry takes back that much.
    int[] poziomPokolenia = new int[3];
    //bioróżnorodność
    public bool rozneKoszty;
    public bool skróconeBadania;
    public bool ulepszoneBadania;
    /// <summary>
    /// Scratch value for the discount arithmetic.
    /// </summary>
    public double pomoc;
    /// <summary>
    /// Per unit type, how much the Bioróżnorodność discount took off koszt[2], added back when the
    /// discount ends; it needs at least as many entries as typyJednostek.
    /// </summary>
    public int[] odjeteKoszty;
//Selekcja Naturalna
    public int[] bonusAdaptacyjny;
    public int czasTrwaniaBonusu;
    public bool maxOut;
    public int maxOutTimer;
//Bioinżynieria
    public GameObject inżyniera;
    public Button atakInż;
    public Button obronaInż;
    public Button obrażeniaInż;
    public Button kosztInż;
    /// <summary>
    /// Remaining uses of the cost upgrade, set to 3 in Start; the speed and initiative upgrades
    /// have their own counters below.
    /// </summary>
    public int uzyciaKoszt;
    public Text uzyciaK;
    public Button predkoscInż;
    public int uzyciaPredkosc;
    public Text uzyciaP;
    public Button inicjatywaInż;
    public int uzyciaInicjatywa;
    public Text uzyciaI;
    public Image portretInż;
    /// <summary>
    /// Index into typyJednostek that the Bioinżynieria upgrades target: 0, 1 or 2 for the tier that
    /// returned most recently.
    /// </summary>
    public int poziomInz;
    public Text driadyOkienko;
    public Text drzewaOkienko;
    public Text rozceOkienko;
    /// <summary>
    /// Set once the skill buttons have listeners, so Update adds them only once.
    /// </summary>
    private bool przyciskiDodane;
    

    /// <summary>
    /// zapisanaTura starts at 1, so a turn number of 1 does not count as a turn change; the limited
    /// upgrades start with 3 uses each and the panel buttons are hooked to their handlers.
    /// </summary>
    void Start()
    {
        ekosystem = 3;
        zapisanaTura = 1;
        bazowo.ukonczone = true;
        maxEkosystem = 10;
        uzyciaKoszt = 3;
        uzyciaPredkosc = 3;
        uzyciaInicjatywa = 3;
        atakInż.onClick.AddListener(ulepszAtak);
        obronaInż.onClick.AddListener(ulepszObrona);
        obrażeniaInż.onClick.AddListener(ulepszObrazenia);
        kosztInż.onClick.AddListener(ulepszKoszt);
        predkoscInż.onClick.AddListener(ulepszPredkosc);
        inicjatywaInż.onClick.AddListener(ulepszInicjatywa);
       
        wyjscieZOpisu.onClick.AddListener(wyjscie);
        potwierdzenie.onClick.AddListener(potwierdz);
    }
    /// <summary>
    /// Each frame follows a fixed order: refresh labels and the confirm button, wire skill buttons
    /// once, tick timers on a turn change, clamp ekosystem, recount units, then apply or remove
    /// each temporary effect. Effects change the shared unit-type data in place, so every add is
    /// paired with a matching remove below.
    /// </summary>
    void Update()
    {
        driadyOkienko.text = ""+driady;
        drzewaOkienko.text = ""+drzewce;
        rozceOkienko.text = ""+rozce;
        // Shows confirm only for a skill not yet done whose prerequisites pass sprawdzanie and
        // only while a point is left; potwierdz does not repeat the prerequisite check.
        if(!umiejetnosci[zaznaczona].ukonczone && sprawdzanie(umiejetnosci[zaznaczona]) && punkty>0)
        {
            potwierdzenie.gameObject.SetActive(true);
        }
        else
        {
            potwierdzenie.gameObject.SetActive(false);
        }
        //przyciski
        if(!przyciskiDodane && umiejetnosci[0] && umiejetnosci[0].ja.onClick.GetPersistentEventCount()==0)
        {
            umiejetnosci[0].ja.onClick.AddListener(()=>przyciskUmiejetnosc(0));
            umiejetnosci[1].ja.onClick.AddListener(()=>przyciskUmiejetnosc(1));
            umiejetnosci[2].ja.onClick.AddListener(()=>przyciskUmiejetnosc(2));
            umiejetnosci[3].ja.onClick.AddListener(()=>przyciskUmiejetnosc(3));
            umiejetnosci[4].ja.onClick.AddListener(()=>przyciskUmiejetnosc(4));
            umiejetnosci[5].ja.onClick.AddListener(()=>przyciskUmiejetnosc(5));
            umiejetnosci[6].ja.onClick.AddListener(()=>przyciskUmiejetnosc(6));
            umiejetnosci[7].ja.onClick.AddListener(()=>przyciskUmiejetnosc(7));
            umiejetnosci[8].ja.onClick.AddListener(()=>przyciskUmiejetnosc(8));
            umiejetnosci[9].ja.onClick.AddListener(()=>przyciskUmiejetnosc(9));
            umiejetnosci[10].ja.onClick.AddListener(()=>przyciskUmiejetnosc(10));
            umiejetnosci[11].ja.onClick.AddListener(()=>przyciskUmiejetnosc(11));
            umiejetnosci[12].ja.onClick.AddListener(()=>przyciskUmiejetnosc(12));
            umiejetnosci[13].ja.onClick.AddListener(()=>przyciskUmiejetnosc(13));
            umiejetnosci[14].ja.onClick.AddListener(()=>przyciskUmiejetnosc(14));
            umiejetnosci[15].ja.onClick.AddListener(()=>przyciskUmiejetnosc(15));
            umiejetnosci[16].ja.onClick.AddListener(()=>przyciskUmiejetnosc(16));
            umiejetnosci[17].ja.onClick.AddListener(()=>przyciskUmiejetnosc(17));
            umiejetnosci[18].ja.onClick.AddListener(()=>przyciskUmiejetnosc(18));
            umiejetnosci[19].ja.onClick.AddListener(()=>przyciskUmiejetnosc(19));
            umiejetnosci[20].ja.onClick.AddListener(()=>przyciskUmiejetnosc(20));
            umiejetnosci[21].ja.onClick.AddListener(()=>przyciskUmiejetnosc(21));
            umiejetnosci[22].ja.onClick.AddListener(()=>przyciskUmiejetnosc(22));
            umiejetnosci[23].ja.onClick.AddListener(()=>przyciskUmiejetnosc(23));
            przyciskiDodane = true;
        }
        // Looked up when missing, because the turn manager is used further down on every frame.
        if(!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        // Timers count turns, not frames: this block runs once per change of aktualnaTura, and no
        // timer goes below 0.
        if(zapisanaTura != manadzerTury.aktualnaTura)
        {
            //mechanika czasu działania umiejetności zależnych od tur
            if(czasTrwania1>0)
            {
                czasTrwania1--;
            }
            if(czasTrwania2>0)
            {
                czasTrwania2--;
            }
            if(czasTrwaniaLvl1>0)
            {
                czasTrwaniaLvl1--;
            }
            if(czasTrwaniaLvl2>0)
            {
                czasTrwaniaLvl2--;
            }
            if(czasTrwaniaLvl3>0)
            {
                czasTrwaniaLvl3--;
            }
            if(czasTrwaniaBonusu>0)
            {
                czasTrwaniaBonusu--;
            }
            // Checked after the decrement, so a bonus with 1 turn left is cleared on the same turn
            // change that ends it; the clear repeats on each later change while the timer stays at
            // 0.
            if(czasTrwaniaBonusu==0)
            {
                bonusAdaptacyjny[0]=0;
                bonusAdaptacyjny[1]=0;
                bonusAdaptacyjny[2]=0;
            }
            if(maxOutTimer>0)
            {
                maxOutTimer--;
            }
            zapisanaTura = manadzerTury.aktualnaTura;
        }
        //mechanika ekosystemu, w zależności od wielkości jednostek
        if(ekosystem<0)
        {
            ekosystem = 0;
        }
        if(ekosystem>maxEkosystem)
        {
            ekosystem = maxEkosystem;
        }
        ekosystemBar.value = ekosystem;
        ekosystemBar.maxValue = maxEkosystem;
        // Counts must be fresh before the loss and return checks below read them.
        liczenieJednostek();
        //sprawdzenie driad
        if(driady == 0 && !brakDriady)
        {
            brakDriady = true;
            if(!podwojenie&&manadzerTury.aktualnaTura!=1)
            {
                podwojenie=true;
                debuff=true;
                czasTrwania1 = 3;
                ekosystem --;
                for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze.typy.typyJednostek[i].koszt[2]*=2;
                }
            }
        }
        //sprawdzenie drzewców
        if(drzewce == 0 && !brakDrzewce)
        {
            brakDrzewce = true;
            if(!podwojenie&&manadzerTury.aktualnaTura!=1)
            {
                debuff=true;
                czasTrwania1 = 3;
                ekosystem --;
                podwojenie = true;
                for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze.typy.typyJednostek[i].koszt[2]*=2;
                }
            }
        }
        //sprawdzenie rozców
        if(rozce == 0 && !brakRozce)
        {
            brakRozce = true;
            if(!podwojenie&&manadzerTury.aktualnaTura!=1)
            {
                debuff=true;
                czasTrwania1 = 3;
                ekosystem --;
                podwojenie = true;
                for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze.typy.typyJednostek[i].koszt[2]*=2;
                }
            }
        }
        // Ends the doubling after its 3 turns by halving the same slots, e.g. 40 back to 20.
        if(podwojenie && czasTrwania1==0)
        {
            for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
            {
                manadzerTury.gracze.typy.typyJednostek[i].koszt[2]/=2;
            }
            podwojenie = false;
        }
        //sprawdzanie czy zostały dodane nowe jednostki
        if(brakDriady && driady >0)
        {
            ekosystem++;
            brakDriady = false;
            if(!dodanie)
            {
                for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze.typy.typyJednostek[i].atak[2]+=ekosystem;
                    manadzerTury.gracze.typy.typyJednostek[i].obrona[2]+=ekosystem;
                }
                dodanie=true;
                uwczesny = ekosystem;
            }
            czasTrwania2=3;
            // Level 1 gives the first unit type +1 speed, and level 2 gives +2 speed and +1
            // initiative, for 2 turns; a repeated return refreshes the timer without stacking.
            // Other levels have no branch, so they give nothing.
            if(nowePokolenia == 1)
            {
                czasTrwaniaLvl1 = 2;
                if(!nowePokolenieDriad)
                {
                    manadzerTury.gracze.typy.typyJednostek[0].predkosc[2]++;
                    nowePokolenieDriad = true;
                    poziomPokolenia[0] = nowePokolenia;
                }
            }
            else if(nowePokolenia == 2)
            {
                czasTrwaniaLvl1 = 2;
                if(!nowePokolenieDriad)
                {
                    manadzerTury.gracze.typy.typyJednostek[0].predkosc[2]+=2;
                    manadzerTury.gracze.typy.typyJednostek[0].inicjatywa[2]++;
                    nowePokolenieDriad = true;
                    poziomPokolenia[0] = nowePokolenia;
                }
            }
            // With Bioinżynieria learned, opens the upgrade panel aimed at this tier; a later
            // return in the same frame overwrites poziomInz.
            if(bioinzynieria>0)
            {
                poziomInz = 0;
                inżyniera.gameObject.SetActive(true);
            }
        }
        // Same as the dryad return, using the second unit type for the Nowe Pokolenia bonus and
        // timer Lvl2.
        if(brakDrzewce && drzewce >0)
        {
            ekosystem++;
            brakDrzewce = false;
            if(!dodanie)
            {
                for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze.typy.typyJednostek[i].atak[2]+=ekosystem;
                    manadzerTury.gracze.typy.typyJednostek[i].obrona[2]+=ekosystem;
                }
                dodanie=true;
                uwczesny = ekosystem;
            }
            czasTrwania2=3;
            if(nowePokolenia == 1)
            {
                czasTrwaniaLvl2 = 2;
                if(!nowePokolonieDrzewcow)
                {
                    manadzerTury.gracze.typy.typyJednostek[1].predkosc[2]++;
                    nowePokolonieDrzewcow = true;
                    poziomPokolenia[1] = nowePokolenia;
                }
            }
            else if(nowePokolenia == 2)
            {
                czasTrwaniaLvl2 = 2;
                if(!nowePokolonieDrzewcow)
                {
                    manadzerTury.gracze.typy.typyJednostek[1].predkosc[2]+=2;
                    manadzerTury.gracze.typy.typyJednostek[1].inicjatywa[2]++;
                    nowePokolonieDrzewcow = true;
                    poziomPokolenia[1] = nowePokolenia;
                }
            }
            if(bioinzynieria>0)
            {
                poziomInz = 1;
                inżyniera.gameObject.SetActive(true);
            }
        }
        // Same as the dryad return, using the third unit type for the Nowe Pokolenia bonus and
        // timer Lvl3.
        if(brakRozce && rozce >0)
        {
            ekosystem++;
            brakRozce = false;
            if(!dodanie)
            {
                for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze.typy.typyJednostek[i].atak[2]+=ekosystem;
                    manadzerTury.gracze.typy.typyJednostek[i].obrona[2]+=ekosystem;
                }
                dodanie=true;
                uwczesny = ekosystem;
            }
            czasTrwania2=3;
            if(nowePokolenia == 1)
            {
                czasTrwaniaLvl3 = 2;
                if(!nowePokolenieRozcow)
                {
                    manadzerTury.gracze.typy.typyJednostek[2].predkosc[2]++;
                    nowePokolenieRozcow = true;
                    poziomPokolenia[2] = nowePokolenia;
                }
            }
            else if(nowePokolenia == 2)
            {
                czasTrwaniaLvl3 = 2;
                if(!nowePokolenieRozcow)
                {
                    manadzerTury.gracze.typy.typyJednostek[2].predkosc[2]+=2;
                    manadzerTury.gracze.typy.typyJednostek[2].inicjatywa[2]++;
                    nowePokolenieRozcow = true;
                    poziomPokolenia[2] = nowePokolenia;
                }
            }
            if(bioinzynieria>0)
            {
                poziomInz = 2;
                inżyniera.gameObject.SetActive(true);
            }
        }
        //odejmowanie bonusów
        if(czasTrwania2 ==0 && dodanie)
        {
            for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
            {
                manadzerTury.gracze.typy.typyJednostek[i].atak[2]-=uwczesny;
                manadzerTury.gracze.typy.typyJednostek[i].obrona[2]-=uwczesny;
            }
            dodanie=false;
            uwczesny=0;
        }
        // The amount removed follows the nowePokolenia level in force when the bonus was granted,
        // not a level bought since.
        if(czasTrwaniaLvl1==0 && nowePokolenieDriad)
        {
            if(poziomPokolenia[0] == 1)
            {
                manadzerTury.gracze.typy.typyJednostek[0].predkosc[2]--;
            }
            else if(poziomPokolenia[0] == 2)
            {
                manadzerTury.gracze.typy.typyJednostek[0].predkosc[2]-=2;
                manadzerTury.gracze.typy.typyJednostek[0].inicjatywa[2]--;
            }
            nowePokolenieDriad = false;
        }
        if(czasTrwaniaLvl2==0 && nowePokolonieDrzewcow)
        {
            if(poziomPokolenia[1] == 1)
            {
                manadzerTury.gracze.typy.typyJednostek[1].predkosc[2]--;
            }
            else if(poziomPokolenia[1] == 2)
            {
                manadzerTury.gracze.typy.typyJednostek[1].predkosc[2]-=2;
                manadzerTury.gracze.typy.typyJednostek[1].inicjatywa[2]--;
            }
            nowePokolonieDrzewcow = false;
        }
        if(czasTrwaniaLvl3==0 && nowePokolenieRozcow)
        {
            if(poziomPokolenia[2] == 1)
            {
                manadzerTury.gracze.typy.typyJednostek[2].predkosc[2]--;
            }
            else if(poziomPokolenia[2] == 2)
            {
                manadzerTury.gracze.typy.typyJednostek[2].predkosc[2]-=2;
                manadzerTury.gracze.typy.typyJednostek[2].inicjatywa[2]--;
            }
            nowePokolenieRozcow = false;
        }
        // Refreshes the open panel each frame: the targeted type's portrait for the player's
        // faction index and the remaining uses of the limited upgrades.
        if(inżyniera.gameObject.activeSelf)
        {
            portretInż.sprite = manadzerTury.gracze.typy.typyJednostek[poziomInz].portret[manadzerTury.gracze.sprawdzanieFrakcji()];
            uzyciaK.text= ""+uzyciaKoszt;
            uzyciaP.text=""+uzyciaPredkosc;
            uzyciaI.text=""+uzyciaInicjatywa;
        }
        //sekcja bioróżnorodności
        if(bioróżnorodność >0)
        {
            if(porownywanieIlosci())
            {
                if(!rozneKoszty)
                {
                    if(bioróżnorodność == 1)
                    {
                        for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                        {
                            // Truncation decides the stored amount: at level 1 a cost of 25
                            // becomes 22.5, cast to 22, and 3 is stored for the restore.
                            pomoc = manadzerTury.gracze.typy.typyJednostek[i].koszt[2];
                            pomoc *= 0.9;
                            odjeteKoszty[i]=manadzerTury.gracze.typy.typyJednostek[i].koszt[2]-(int)pomoc;
                            manadzerTury.gracze.typy.typyJednostek[i].koszt[2] = (int)pomoc;
                        }
                    }
                    else if(bioróżnorodność == 2)
                    {
                        for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                        {
                            pomoc = manadzerTury.gracze.typy.typyJednostek[i].koszt[2];
                            pomoc *= 0.85;
                            odjeteKoszty[i]=manadzerTury.gracze.typy.typyJednostek[i].koszt[2]-(int)pomoc;
                            manadzerTury.gracze.typy.typyJednostek[i].koszt[2] = (int)pomoc;
                        }
                    }
                    else if(bioróżnorodność == 3)
                    {
                        for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                        {
                            pomoc = manadzerTury.gracze.typy.typyJednostek[i].koszt[2];
                            pomoc *= 0.8;
                            odjeteKoszty[i]=manadzerTury.gracze.typy.typyJednostek[i].koszt[2]-(int)pomoc;
                            manadzerTury.gracze.typy.typyJednostek[i].koszt[2] = (int)pomoc;
                        }
                    }
                    rozneKoszty = true;
                }
                // The research flags follow the balance check every frame instead of staying on
                // once set.
                if(bioróżnorodność>1)
                {
                    skróconeBadania = true;
                }
                if(bioróżnorodność>2)
                {
                    ulepszoneBadania = true;
                }
            }
            else
            {
                // Restores the exact amounts taken, e.g. 22 + 3 = 25. A level bought while the
                // discount is active takes effect only after balance is lost and regained.
                if(rozneKoszty)
                {
                    rozneKoszty = false;
                    for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze.typy.typyJednostek[i].koszt[2]+=odjeteKoszty[i];
                    }
                }
                if(bioróżnorodność>1)
                {
                    skróconeBadania = false;
                }
                if(bioróżnorodność>2)
                {
                    ulepszoneBadania = false;
                }
            }
        }
    }
    /// <summary>
    /// The selected skill's efekt string is matched exactly; a string that matches no branch still
    /// marks the skill done and spends the point. The description panel closes afterwards.
    /// </summary>
    public void potwierdz()
    {
        if (!umiejetnosci[zaznaczona].ukonczone && punkty > 0)
        {
            if(umiejetnosci[zaznaczona].efekt == "Leśna Ekspansja")
            {
                leśnaEkspansja++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "AdaptacjaJeden")
            {
                adaptacja++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "AdaptacjaDwa")
            {
                // AdaptacjaDwa raises adaptacja by two in one pick.
                adaptacja++;
                adaptacja++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "Łańcuch Pokarmowy")
            {
                łancuchPokarmowy++;
                // Each level adds only to bonuses that are already nonzero, and the amounts stack:
                // 3, then 6, then 12, so a bonus of 5 becomes 8, 14 and 26.
                if(łancuchPokarmowy==1)
                {
                    for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                    {
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoLekkim[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoLekkim[2]+=3;
                        }
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2]+=3;
                        }
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2]+=3;
                        }
                    }
                }
                if(łancuchPokarmowy==2)
                {
                    for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                    {
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoLekkim[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoLekkim[2]+=6;
                        }
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2]+=6;
                        }
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2]+=6;
                        }
                    }
                }
                if(łancuchPokarmowy==3)
                {
                    for (int i = 0; i < manadzerTury.gracze.typy.typyJednostek.Length; i++)
                    {
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoLekkim[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoLekkim[2]+=12;
                        }
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2]+=12;
                        }
                        if(manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2]!=0)
                        {
                            manadzerTury.gracze.typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2]+=12;
                        }
                    }
                }
            }
            else if(umiejetnosci[zaznaczona].efekt == "Bioróżnorodność")
            {
                bioróżnorodność++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "Ekologia")
            {
                ekologia++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "Selekcja Naturalna")
            {
                selekcjaNaturalna++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "Asymilacja")
            {
                asymilacja++;
                // Only the first level doubles kosztyUlepszenia; later levels only raise the
                // counter.
                if(asymilacja == 1)
                {
                    manadzerTury.gracze.kosztyUlepszenia *=2;
                }
            }
            else if(umiejetnosci[zaznaczona].efekt == "Bioinżynieria")
            {
                bioinzynieria++;
            }
            else if(umiejetnosci[zaznaczona].efekt == "Nowe Pokolenia")
            {
                nowePokolenia++;
            }
            info.gameObject.SetActive(false);
            umiejetnosci[zaznaczona].ukonczone = true;
            punkty--;
        }
    }
    //przyciski
    public void przyciskUmiejetnosc(int numer)
    {
        // Shows skill numer in the panel and makes it the entry potwierdz will act on.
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
    /// In alboAlbo mode any one finished requirement passes; otherwise all must be finished. For
    /// requirements {1,2} with only 1 done, the first mode passes and the second fails. An empty
    /// list passes in all mode and fails in any mode, and any finished skill in wykluczaSie blocks
    /// the result.
    /// </summary>
    public bool sprawdzanie(Umiejetnosc obiektBadawczy)
    {
        bool ukonczone = false;
        if(obiektBadawczy.alboAlbo)
        {
            for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
            {
                if(umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone)
                {
                    ukonczone = true;
                }
            }
        }
        else
        {
            ukonczone = true;
            for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
            {
                if(!umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone)
                {
                    ukonczone = false;
                }
            }
        }
        if(obiektBadawczy.wykluczaSie.Length!=0)
        {
            for (int i = 0; i < obiektBadawczy.wykluczaSie.Length; i++) 
            {
                if(umiejetnosci[obiektBadawczy.wykluczaSie[i]].ukonczone)
                {
                    ukonczone=false;
                }
            }
        }
        return ukonczone;
    }
    public void liczenieJednostek()
    {
        // Totals restart from zero each call, because Update calls this every frame. Only active
        // armies count, and only units of frakcja 2, sorted into tiers by poziomJednostki 1, 2 or
        // 3 and weighted by liczebność.
        driady = 0;
        drzewce = 0;
        rozce = 0;
        for (int i = 0; i < manadzerTury.gracze.armieGracza.Length; i++)
        {
            if(manadzerTury.gracze.armieGracza[i].aktywnosc)
            {
                for (int j = 0; j < manadzerTury.gracze.armieGracza[0].jednostki.Length; j++)
                {
                    if(manadzerTury.gracze.armieGracza[i].jednostki[j].poziomJednostki == 1 && manadzerTury.gracze.armieGracza[i].jednostki[j].frakcja ==2)
                    {
                        driady+=manadzerTury.gracze.armieGracza[i].jednostki[j].liczebność;
                    }
                    else if(manadzerTury.gracze.armieGracza[i].jednostki[j].poziomJednostki == 2 && manadzerTury.gracze.armieGracza[i].jednostki[j].frakcja ==2)
                    {
                        drzewce+=manadzerTury.gracze.armieGracza[i].jednostki[j].liczebność;
                    }
                    else if(manadzerTury.gracze.armieGracza[i].jednostki[j].poziomJednostki == 3 && manadzerTury.gracze.armieGracza[i].jednostki[j].frakcja ==2)
                    {
                        rozce+=manadzerTury.gracze.armieGracza[i].jednostki[j].liczebność;
                    }
                }
            }
        }
    }
    /// <summary>
    /// True when the three counts, once sorted, differ by at most 5 between neighbours. For
    /// example, 10, 6 and 3 give gaps of 4 and 3, so it passes; 12, 6 and 3 fail. A tie of the
    /// first two tiers at the top takes the first branch; other ties fall through to the last.
    /// </summary>
    public bool porownywanieIlosci()
    {
        int d = driady;
        int dr = drzewce;
        int r = rozce;
        bool roznica = false;
        // Each branch fixes an order of the three counts and checks the two neighbour gaps in that
        // order.
        if(d>=dr && d>r)
        {
            if(dr>r)
            {
                if((d-dr <=5)&&(dr-r <=5))
                {
                    roznica = true;
                }
                else
                {
                    roznica = false;
                }
            }
            else
            {
                if((d-r<=5) &&(r-dr<=5))
                {
                    roznica = true;
                }
                else
                {
                    roznica = false;
                }
            }
        }
        else if(dr>d && dr>r)
        {
            if(d>r)
            {
                if((dr-d<=5) &&(d-r <=5))
                {
                    roznica = true;
                }
                else
                {
                    roznica =false;
                }
            }
            else
            {
                if((dr-r<=5) && (r-d<=5))
                {
                    roznica = true;
                }
                else
                {
                    roznica = false;
                }
            }
        }
        else 
        {
            if(d>dr)
            {
                if((r-d <=5) &&(d-dr <= 5))
                {
                    roznica = true;
                }
                else
                {
                    roznica = false;
                }
            }
            else
            {
                if((r-dr<=5)&&(dr-d <=5))
                {
                    roznica = true;
                }
                else
                {
                    roznica = false;
                }
            }
        }
        return roznica;
    }
    /// <summary>
    /// Each upgrade applies to the targeted type at the player's faction index and closes the
    /// panel; the attack, defense and damage upgrades have no use limit.
    /// </summary>
    public void ulepszAtak()
    {
        manadzerTury.gracze.typy.typyJednostek[poziomInz].atak[manadzerTury.gracze.sprawdzanieFrakcji()]+=2;
        inżyniera.gameObject.SetActive(false);
    }
     public void ulepszObrona()
    {
        manadzerTury.gracze.typy.typyJednostek[poziomInz].obrona[manadzerTury.gracze.sprawdzanieFrakcji()]+=2;
        inżyniera.gameObject.SetActive(false);
    }
     public void ulepszObrazenia()
    {
        manadzerTury.gracze.typy.typyJednostek[poziomInz].obrazeniaMin[manadzerTury.gracze.sprawdzanieFrakcji()]+=1;
         manadzerTury.gracze.typy.typyJednostek[poziomInz].obrazeniaMaks[manadzerTury.gracze.sprawdzanieFrakcji()]+=1;
        inżyniera.gameObject.SetActive(false);
    }
     /// <summary>
     /// Cost times 0.85, truncated: 100 becomes 85 and 33 becomes 28. Once the uses run out the
     /// click does nothing and the panel stays open.
     /// </summary>
     public void ulepszKoszt()
    {
        if(uzyciaKoszt>0)
        {
            uzyciaKoszt--;
            double pomocTemporalna = manadzerTury.gracze.typy.typyJednostek[poziomInz].koszt[manadzerTury.gracze.sprawdzanieFrakcji()];
            pomocTemporalna*=0.85;
            manadzerTury.gracze.typy.typyJednostek[poziomInz].koszt[manadzerTury.gracze.sprawdzanieFrakcji()]=(int)pomocTemporalna;
            inżyniera.gameObject.SetActive(false);
        }
    }
     public void ulepszPredkosc()
    {
        // Same use limit as the cost upgrade, with its own counter.
        if(uzyciaPredkosc>0)
        {
            uzyciaPredkosc--;
            manadzerTury.gracze.typy.typyJednostek[poziomInz].predkosc[manadzerTury.gracze.sprawdzanieFrakcji()]+=1;
            inżyniera.gameObject.SetActive(false);
        }
    }
     public void ulepszInicjatywa()
    {
        // Same use limit as the cost upgrade, with its own counter.
        if(uzyciaInicjatywa>0)
        {
            uzyciaInicjatywa--;
            manadzerTury.gracze.typy.typyJednostek[poziomInz].inicjatywa[manadzerTury.gracze.sprawdzanieFrakcji()]+=1;
            inżyniera.gameObject.SetActive(false);
        }
    }
}
