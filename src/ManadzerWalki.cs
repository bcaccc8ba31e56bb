/*
 * Runs a turn-based battle between two sets of five squads, the attacking army (atakuje) and the
 * defending army (bruni), on one of several battle boards. rozpoczecieWalki places the squads,
 * gives them life and sorts all ten slots by initiative. KolejnyWInicjatywie then hands the turn
 * from squad to squad and drives AI squads, while Update polls input, turns spent life into lost
 * creatures, refreshes the panels and detects when one side is gone. atakobrona resolves each
 * exchange and passes the turn on, and koniecWalki tallies losses, experience and faction-tree
 * rewards into the summary window. State is shared through fields such as obecnaJednostka,
 * aktualnyNumer, fazaAtaku and the casualty counters, so rozpoczecieWalki must run before Update's
 * battle block or the turn methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ManadzerWalki : MonoBehaviour
{
    /// <summary>
    /// Base speed of the slide toward target in Update, multiplied there by mnoznikSpeedu and by
    /// frame time.
    /// </summary>
    public float speed;
    public float mnoznikSpeedu;

    /// <summary>
    /// Its Armia supplies bonusTutaj and mnoznikDuszy to exchanges and receives the faction
    /// rewards; on defeat it is sent back to pozycjaStartowa and disabled.
    /// </summary>
    public GameObject atakuje; //kto atakuje (gracz)
    /// <summary>
    /// On victory this object is hidden, its NeutralArmii is marked dead and out of reach, and a
    /// kratka is spawned where it stood.
    /// </summary>
    public GameObject bruni; //kto broni (wrog)
    //Pole na ktorym toczona bedzie walka
    public PoleWalki[] polaWalki;
    public GameObject miejsceZaczecia;
    /// <summary>
    /// Index into polaWalki of the board in use, set by rozpoczecieWalki; Update reads that board's
    /// PunktMaks and PunktMin corners.
    /// </summary>
    public int numerPolaWalki;
    /// <summary>
    /// Where the camera returns, at z -10, when the battle ends.
    /// </summary>
    public Transform miejsceWalki;
    //Armie zaangazowane w walke
    public OddziałJednostek[] armiaAtakujaca;
    /// <summary>
    /// In initiative order and target lists these squads are numbered 5-9, so the array index is
    /// the number minus 5.
    /// </summary>
    public OddziałJednostek[] armiaBroniaca;
    public int[] numerek;
    //Kamera i pozycja kamery
    public KameraControl kamerka;
    /// <summary>
    /// Centre of the chosen board at z -10, computed in rozpoczecieWalki.
    /// </summary>
    private Vector3 pozycjaKamery;
    //Managery i skrypty z miejsc na planszy
    public MovementManager movMan;
    //Zmienne, które mówią o tym, czy walka jest aktualnie w toku i jakie jednostki żyją
    public bool walka;
    public bool neutralna;
    public bool warunekNaKoniecAtak;
    public bool warunekNaKoniecObrona;
    public bool graczWygral;
    //UI
    public LiczbaJednostek[] atak;
    /// <summary>
    /// Parallel to armiaBroniaca as atak is to armiaAtakujaca: panel i shows squad i's count, life
    /// bar and shield bar, and is hidden once that squad is gone.
    /// </summary>
    public LiczbaJednostek[] obrona;
    //rozne zmienne
    public OddziałJednostek obecnaJednostka;
    /// <summary>
    /// While true, Update moves obecnaJednostka toward target each frame; cleared at every turn
    /// change.
    /// </summary>
    public bool poruszanie;
    public Vector3 target;
    /// <summary>
    /// Ten slot numbers sorted by falling initiative; 0-4 stand for attacking squads and 5-9 for
    /// defending ones.
    /// </summary>
    public int[] kolejnoscWInicjatywie;
    /// <summary>
    /// Position in kolejnoscWInicjatywie of the squad acting now; it wraps from 10 to 0, which
    /// starts a new round.
    /// </summary>
    public int aktualnyNumer;
    public string przerwa;
    /// <summary>
    /// Scratch buffers of ten entries for ustawianieInicjatywy: the initiative values and the slot
    /// numbers sorted along with them.
    /// </summary>
    public int[] wartosci;
    public int[] numer;
    public Button skip;
    /// <summary>
    /// Healing skill button, shown only on a player turn of a level 2, faction 0 squad; Update
    /// tints it by leczenie.
    /// </summary>
    public Button umiejetnosc;
    /// <summary>
    /// Defend button; its handler akcjaObrony ends the turn.
    /// </summary>
    public Button def;
    public Color kolorAtaku;
    public Color kolorObrony;
    /// <summary>
    /// True once the current unit has enemies in reach after moving (set by koniecTury or by a
    /// missed atakobrona); lets Update's AI branch pick a target. Cleared on every turn change.
    /// </summary>
    public bool fazaAtaku;
    /// <summary>
    /// Gap between the attack total and the defence total times 0.05, set by atakobrona.
    /// </summary>
    private float mnoznik;
    //Wartości zadawanych obrażeń
    public float obrazeniaAtak;
    public float obrazeniaObrona;
    public MusicManadzer muzyka;
    //Efect
    public GameObject dmgEfect;
    /// <summary>
    /// Set in atakobrona when the target's slot number is among the attacker's numeryCeli; false
    /// again at the end of every exchange.
    /// </summary>
    public bool mozna;
    /// <summary>
    /// True when the last atakobrona found the target out of reach and therefore did not pass the
    /// turn.
    /// </summary>
    public bool nieZaatakowano;
    /// <summary>
    /// Set when the attacker's atakZasiegowy flag for the target's slot is on; the attacker then
    /// takes no counter damage.
    /// </summary>
    public bool zasiegowy;
    public string przerywnik;
    //Podsumowanie walki
    public GameObject podsumowanieWalki;
    public Text zwyciestwoPorazka;
    public Text walczyloAtak;
    public Text walczyloObrona;
    public Text stratyAtak;
    public Text stratyObrony;
    public Text pozostaloAtak;
    public Text pozostaloObrona;
    public Text doswiadczenieAtak;
    public Text doswiadczenieObrona;
    /// <summary>
    /// Supply totals before (supplyAtak, supplyObrona) and after (supplyPoAtak, supplyPoObrona) the
    /// battle; their differences give the losses and experience shown in the summary.
    /// </summary>
    public int supplyAtak;
    public int supplyObrona;
    public Button przyciskOk;
    public int supplyPoAtak;
    public int supplyPoObrona;
    /// <summary>
    /// Headcounts at the start, from liczenieLiczenia; selekcjaNaturalna compares the fallen total
    /// with liczebnoscObrona.
    /// </summary>
    public int liczebnoscAtak;
    public int liczebnoscObrona;
    //Leczenie
    public GameObject kratka;
    /// <summary>
    /// Heal mode toggled by przyciskUmiejetnosci; cleared on every turn change.
    /// </summary>
    public bool leczenie;
    public GameObject leczenieEfekt;
    //Efect krytyka
    public bool kryt;
    private int losowosc;
    //Reszta rzeczy
    public GameObject tarczka;
    /// <summary>
    /// Where the current unit stood when its turn began; akcjaObrony and przyciskUmiejetnosci put
    /// it back there.
    /// </summary>
    public Vector3 pozycjaStart;
    /// <summary>
    /// Target picked for an AI unit by szukanieJednostek.
    /// </summary>
    public OddziałJednostek cel;
    public GameObject szukacz;
    public float miedzyTurami;
    private float licznik;
    public GameObject ładowanie;
    private bool checker; //między turami
    //Manager tury (do tworzenia oddziałów na tury)
    public TurnAndGame manadzerTury;
    //Graficznie
    public Image current;
    public Text liczbaObecna;
    public bool znalezione;
    /// <summary>
    /// Seconds left for an AI unit's turn; KolejnyWInicjatywie sets it to 5 and Update makes the
    /// unit defend when it reaches 0.
    /// </summary>
    public float limit;
    //Integracja z mrocznymi i z ludźmi
    public bool zniszczenie;
    /// <summary>
    /// Battle tallies reset by rozpoczecieWalki. The wounded count covers attackers only, on
    /// victory; polegleJednostki, kosztPolegly, straconeZaopatrzenie and the faction 1 counts take
    /// creatures lost on both sides.
    /// </summary>
    public int ranneJednostkiAtak;
    public int ranneJednostkiObrona;
    public int poleglePrzywolance;
    public int polegleJednostki;
    public int poleglePrzebite;
    public int poległeDusze;
    public int kosztPolegly;
    public int straconeZaopatrzenie;
    //Magia
    private int faktyczneZycko;
    /// <summary>
    /// Initiative of one attacking squad after the morale shift, used while filling wartosci.
    /// </summary>
    private int faktycznaInicjatywa;
    //Las
    double malaPomoc;
    /// <summary>
    /// Scratch values for koniecWalki's faction rewards, reused for unrelated counts in each block.
    /// </summary>
    private int drugaPomoc;
    private int losowanie;
    //Status
    public GameObject statusGraf;
    public Text iloscNaStatusie;
    //KOLAPSYD
    public int pooooomoc;
    /// <summary>
    /// Finds the scene managers and hooks the skip, summary OK, skill and defend buttons; the
    /// camera is taken from movMan, so movMan has to be found first.
    /// </summary>
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
        skip.onClick.AddListener(przyciskNaSkip);
        muzyka = FindObjectOfType<MusicManadzer>();
        przyciskOk.onClick.AddListener(przyciskOkay);
        umiejetnosc.onClick.AddListener(przyciskUmiejetnosci);
        def.onClick.AddListener(akcjaObrony);
        licznik = miedzyTurami;
        kamerka = movMan.Kamera.GetComponent<KameraControl>();

    }
    // Update is called once per frame
    void Update()
    {
        if (leczenie) //żeby była zmiana koloru
        {
            // Tints the skill button green while heal mode is on and white otherwise.
            umiejetnosc.image.color = new Color(0f, 255, 0f);
        }
        else
        {
            umiejetnosc.image.color = new Color(255f, 255, 255);
        }

        if (walka) //Gdy walka wlaczona
        {
            // An AI unit gets limit seconds at most; at 0 it defends, which passes the turn and
            // resets limit to 5.
            if(obecnaJednostka.AIkontrolled){
            limit -= Time.deltaTime;
            if (limit <=0){
                akcjaObrony();
            }}
            current.sprite = obecnaJednostka.typ.portret[obecnaJednostka.frakcja];
            liczbaObecna.text = "" + obecnaJednostka.liczebność;

            //Gdy jednostka musi zniknac z pola walki (bo max/mix)
            if (obecnaJednostka.poziomJednostki == 0 && walka)
            {
                // A squad emptied during the last exchange loses its turn here.
                KolejnyWInicjatywie();
            }
            // Fires when the unit stands beyond PunktMaks and short of PunktMin on both x and y;
            // the unit then defends, ending its turn.
            if (obecnaJednostka.transform.position.x > polaWalki[numerPolaWalki].PunktMaks.transform.position.x && obecnaJednostka.transform.position.y > polaWalki[numerPolaWalki].PunktMaks.transform.position.y && obecnaJednostka.transform.position.x < polaWalki[numerPolaWalki].PunktMin.transform.position.x && obecnaJednostka.transform.position.y < polaWalki[numerPolaWalki].PunktMin.transform.position.y)
            {
                akcjaObrony();
            }
            // Only a level 2, faction 0 squad gets the skill button, the same kind that heals when
            // AI-run.
            if (obecnaJednostka.poziomJednostki == 2 && obecnaJednostka.frakcja == 0)
            {
                umiejetnosc.gameObject.SetActive(true);
            }
            else{
                umiejetnosc.gameObject.SetActive(false);
            }
            // AI turns hide both buttons. A player squad of the attacking side (numerWWalce 0-4)
            // gets the battle UI and the defend button.
            if (obecnaJednostka.AIkontrolled || !walka){ //żeby w AI nie włączało się
                def.gameObject.SetActive(false);
                umiejetnosc.gameObject.SetActive(false);
            }
            //Kontorla jak pole jest zerowe/ małe:
            else if (!obecnaJednostka.AIkontrolled && obecnaJednostka.numerWWalce < 5 && walka)
            {
                movMan.UIwalki.gameObject.SetActive(true);
                def.gameObject.SetActive(true);
            }
            // Turns spent life into lost creatures. zycko holds the life of the top creature; each
            // pass removes one creature and adds a full life. Example: base life 10, zycko -15,
            // count 4: after one pass -5 and 3, after two 5 and 2.
            for (int i = 0; i < armiaAtakujaca.Length; i++) //respienie jednostek
            {
                while (armiaAtakujaca[i].poziomJednostki != 0 && walka && armiaAtakujaca[i].zycko <= 0)
                {
                    // For a Ludzie player the life of the next attacking creature moves one point
                    // per morale step away from 5, with at least 1: morale 8 gives base+3, morale
                    // 2 gives base-3.
                    faktyczneZycko = armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                    polegleJednostki += 1;
                    straconeZaopatrzenie += armiaAtakujaca[i].typ.zaopatrzenie[armiaAtakujaca[i].frakcja];
                    kosztPolegly += armiaAtakujaca[i].typ.koszt[armiaAtakujaca[i].frakcja];
                    if (manadzerTury.gracze.frakcja == ("Ludzie")) 
                    {
                        if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                        {
                            faktyczneZycko += manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
                        }
                        else
                        {
                            faktyczneZycko -= 5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale;
                        }
                        if (faktyczneZycko <= 0)
                        {
                            faktyczneZycko = 1;
                        }
                    }
                    // With the ZywiOrazMartwi tree, faction 1 losses of level 2 and 3 are tallied
                    // for koniecWalki's wskrzeszajsko call; faction 1 level 1 losses are counted
                    // in every case.
                    if (manadzerTury.gracze.frakcja == ("Mroczni") && manadzerTury.gracze.drzewka.mroczniDrzewo.ZywiOrazMartwi > 0)
                    {
                        if (armiaAtakujaca[i].poziomJednostki == 2 && armiaAtakujaca[i].frakcja == 1)
                        {
                            poleglePrzebite += 1;
                        }
                        if (armiaAtakujaca[i].poziomJednostki == 3 && armiaAtakujaca[i].frakcja == 1)
                        {
                            poległeDusze += 1;
                        }
                    }
                    if (armiaAtakujaca[i].frakcja == 1 && armiaAtakujaca[i].poziomJednostki == 1)
                    {
                        poleglePrzywolance += 1;
                    }
                    armiaAtakujaca[i].zycko += faktyczneZycko;
                    armiaAtakujaca[i].liczebność -= 1;
                    // With the last creature gone, level 0 marks the squad empty: that ends this
                    // loop, hides its panel and makes the turn order skip it.
                    if (armiaAtakujaca[i].liczebność <= 0)
                    {
                        armiaAtakujaca[i].poziomJednostki = 0;
                        atak[i].gameObject.SetActive(false);
                        armiaAtakujaca[i].poWalce();
                    }
                }
                // Same rollover for defenders; each death adds the type's base life with no morale
                // shift.
                while (armiaBroniaca[i].poziomJednostki != 0 && walka && armiaBroniaca[i].zycko <= 0)
                {
                    faktyczneZycko = armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                    polegleJednostki += 1;
                    straconeZaopatrzenie += armiaBroniaca[i].typ.zaopatrzenie[armiaBroniaca[i].frakcja];
                    kosztPolegly += armiaBroniaca[i].typ.koszt[armiaBroniaca[i].frakcja];
                    if (manadzerTury.gracze.frakcja == ("Mroczni") && manadzerTury.gracze.drzewka.mroczniDrzewo.ZywiOrazMartwi > 0)
                    {
                        if (armiaBroniaca[i].poziomJednostki == 2 && armiaBroniaca[i].frakcja == 1)
                        {
                            poleglePrzebite += 1;
                        }
                        if (armiaBroniaca[i].poziomJednostki == 3 && armiaBroniaca[i].frakcja == 1)
                        {
                            poległeDusze += 1;
                        }
                    }
                    if (armiaBroniaca[i].frakcja == 1 && armiaBroniaca[i].poziomJednostki == 1)
                    {
                        poleglePrzywolance += 1;
                    }
                    armiaBroniaca[i].zycko += armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                    armiaBroniaca[i].liczebność -= 1;
                    if (armiaBroniaca[i].liczebność <= 0)
                    {
                        armiaBroniaca[i].poziomJednostki = 0;
                        obrona[i].gameObject.SetActive(false);
                        armiaBroniaca[i].poWalce();

                    }
                }
            }
            // Checks all five slots of each side; when every level on one side is 0 the battle
            // ends, and walka going false stops this block from the next frame on.
            if (armiaAtakujaca[0].poziomJednostki == 0 && armiaAtakujaca[1].poziomJednostki == 0 && armiaAtakujaca[2].poziomJednostki == 0 && armiaAtakujaca[3].poziomJednostki == 0 && armiaAtakujaca[4].poziomJednostki == 0 ||
                armiaBroniaca[0].poziomJednostki == 0 && armiaBroniaca[1].poziomJednostki == 0 && armiaBroniaca[2].poziomJednostki == 0 && armiaBroniaca[3].poziomJednostki == 0 && armiaBroniaca[4].poziomJednostki == 0)
            {
                koniecWalki();
                muzyka.dzwiek(7);
            }
            // The life bar spans the base life and the shield bar shows only life above it.
            // Example: base 10, zycko 14: life bar full, shield bar at 4 out of 14.
            for (int i = 0; i < armiaAtakujaca.Length; i++) //Update informacji o jednostce
            {
                atak[i].liczba.text = "" + armiaAtakujaca[i].liczebność;
                atak[i].pasekZycia.maxValue = armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                atak[i].pasekZycia.value = armiaAtakujaca[i].zycko;
                atak[i].pasekTarczy.maxValue = armiaAtakujaca[i].zycko;
                if (armiaAtakujaca[i].zycko > armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                {
                    atak[i].pasekTarczy.value = armiaAtakujaca[i].zycko - armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                }
                else if (armiaAtakujaca[i].zycko <= armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                {
                    atak[i].pasekTarczy.value = 0;
                }
                atak[i].gameObject.GetComponent<Image>().color = kolorAtaku;
                //Defensors
                obrona[i].liczba.text = "" + armiaBroniaca[i].liczebność;
                obrona[i].pasekZycia.maxValue = armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                obrona[i].pasekZycia.value = armiaBroniaca[i].zycko;
                obrona[i].pasekTarczy.maxValue = armiaBroniaca[i].zycko;
                if (armiaBroniaca[i].zycko > armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja])
                {
                    obrona[i].pasekTarczy.value = armiaBroniaca[i].zycko - armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                }
                else if (armiaBroniaca[i].zycko <= armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja])
                {
                    obrona[i].pasekTarczy.value = 0;
                }
                obrona[i].gameObject.GetComponent<Image>().color = kolorObrony;

            }
            // An AI unit still moving whose probiusz holds the unit itself as przeciwnik gets the
            // probe cleared and sent moving again.
            if (obecnaJednostka.AIkontrolled && !fazaAtaku)
            {
                if (obecnaJednostka.probiusz.przeciwnik == obecnaJednostka.gameObject)
                {
                    obecnaJednostka.probiusz.movement = true;
                    obecnaJednostka.probiusz.przeciwnik = null;
                }
            }
            else if (!obecnaJednostka.probiusz.przeciwnik && fazaAtaku && obecnaJednostka.AIkontrolled && obecnaJednostka.zasieg.przeciwnikWZasiegu)
            {
                // In attack phase with enemies in reach, an AI unit strikes the first listed
                // target that has life and a level above 0. numeryCeli[0] below 5 means the
                // targets are attacking squads; otherwise 5 is taken off to index armiaBroniaca.
                // The strike passes the turn.
                if (obecnaJednostka.zasieg.numeryCeli[0] < 5)
                {
                    for (int i = 0; i < armiaAtakujaca.Length; i++)
                    {
                        if (armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]].zycko > 0 && armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]].poziomJednostki > 0)
                        {
                            atakobrona(obecnaJednostka, armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]]);
                            break;
                        }

                    }
                }
                else
                {
                    for (int j = 0; j < armiaAtakujaca.Length; j++)
                    {
                        if (armiaBroniaca[(obecnaJednostka.zasieg.numeryCeli[j] - 5)].zycko > 0 && armiaBroniaca[(obecnaJednostka.zasieg.numeryCeli[j] - 5)].poziomJednostki > 0)
                        {
                            atakobrona(obecnaJednostka, armiaBroniaca[(obecnaJednostka.zasieg.numeryCeli[j] - 5)]);
                            break;
                        }

                    }
                }
            }
        }//Koniec if'a sprawdzającego czy w ogóle trwa jakaś walka
        // MoveTowards never overshoots, so the unit stops exactly on target.
        if (poruszanie)
        {
            obecnaJednostka.transform.position = Vector3.MoveTowards(obecnaJednostka.transform.position, target, Time.deltaTime * speed * mnoznikSpeedu);

        }
        // Holding Tab hides the panels and the battle UI; once released, the panels of squads
        // still present show again.
        if(Input.GetKey(KeyCode.Tab) && walka){
    for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                if(armiaAtakujaca[i].poziomJednostki != 0){
                atak[i].gameObject.SetActive(false);
                }
                if(armiaBroniaca[i].poziomJednostki != 0){
                obrona[i].gameObject.SetActive(false);
                }
            }
            movMan.UIwalki.gameObject.SetActive(false);
    }
    else if(walka){
for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                if(armiaAtakujaca[i].poziomJednostki != 0){
                atak[i].gameObject.SetActive(true);
                }
                if(armiaBroniaca[i].poziomJednostki != 0){
                obrona[i].gameObject.SetActive(true);
                }
            }
            movMan.UIwalki.gameObject.SetActive(true);
    }
        // D is a keyboard shortcut for defending on player turns.
        if (walka && Input.GetKeyDown(KeyCode.D) && !obecnaJednostka.AIkontrolled){
            akcjaObrony();
        }
    }//Koniec Update

    

    //Funckja zaczynajaca walke, prosi o numer walki w wykozystaniu styropianow (planszy gdzie bedzie toczona walka)
    public void rozpoczecieWalki(int numerPola)
    {
        // Camera movement stays locked until przyciskOkay on the summary lifts it.
        kamerka.blokadaRuchu = true;
        numerPolaWalki = numerPola;
        zniszczenie = false;
        walka = true;
        //Ustawienie kolejnosci po inicjatywie
        ustawianieInicjatywy();
        liczebnoscAtak = 0;
        liczebnoscObrona = 0;
        polaWalki[numerPola].RozpoczecieWalki();
        //Obliczanie opłat
        supplyAtak = liczenieZaopatrzenia(armiaAtakujaca);
        liczebnoscAtak = liczenieLiczenia(armiaAtakujaca);
        walczyloAtak.text = "" + supplyAtak;
        supplyObrona = liczenieZaopatrzenia(armiaBroniaca);
        liczebnoscObrona = liczenieLiczenia(armiaBroniaca);
        walczyloObrona.text = "" + supplyObrona;
        //podsumowanie walki
        poleglePrzywolance = 0;
        // Casualty tallies start from zero for each battle.
        polegleJednostki = 0;
        poległeDusze = 0;
        poleglePrzebite = 0;
        kosztPolegly = 0;
        ranneJednostkiAtak = 0;
        ranneJednostkiObrona = 0;
        straconeZaopatrzenie = 0;
        // Hides the map UI; koniecWalki shows it again.
        for (int i = 0; i < movMan.UI.Length; i++)
        {
            movMan.UI[i].gameObject.SetActive(false);
        }
        //Ustawienie kamery
        pozycjaKamery = new Vector3(polaWalki[numerPola].środekPlanszy.gameObject.transform.position.x, polaWalki[numerPola].środekPlanszy.gameObject.transform.position.y, -10);
        kamerka.gameObject.transform.position = pozycjaKamery; //przesunięcie kamerki
        //Ustawienie jednostek na planszy + ich ataków
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            // Empty slots are neither placed nor shown. Each squad moves to its spot on this board
            // and gets one full creature life, morale-shifted for a Ludzie player as in Update,
            // with at least 1.
            if (armiaAtakujaca[i].poziomJednostki != 0)
            {
                armiaAtakujaca[i].gameObject.transform.position = polaWalki[numerPola].miejscaNaAtakujace[i].gameObject.transform.position;
                armiaAtakujaca[i].przedWalka();
                faktyczneZycko = armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                if (manadzerTury.gracze.frakcja == ("Ludzie"))
                {
                    if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                    {
                        faktyczneZycko += manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
                    }
                    else
                    {
                        faktyczneZycko -= 5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale;
                    }
                    if (faktyczneZycko <=0)
                    {
                        faktyczneZycko = 1;
                    }
                }
                armiaAtakujaca[i].zycko = faktyczneZycko;
                atak[i].gameObject.SetActive(true);
                atak[i].Śledz = armiaAtakujaca[i].punktŚledzia;
            }
        }
        //Ustawienie jednostek na planszy + ich ataków (2)
        for (int i = 0; i < armiaBroniaca.Length; i++)
        {
            if (armiaBroniaca[i].poziomJednostki != 0)
            {
                armiaBroniaca[i].gameObject.transform.position = polaWalki[numerPola].miejscaNaBroniace[i].gameObject.transform.position;
                armiaBroniaca[i].przedWalka(); 
                // Defenders start with the type's base life, no morale shift.
                armiaBroniaca[i].zycko = armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                obrona[i].gameObject.SetActive(true);
                obrona[i].Śledz = armiaBroniaca[i].punktŚledzia;
            }
        }
        aktualnyNumer = -1; //Ustawiam na -1 bo kod sam ustawia na 0 (najwyższa inicjatywa zazwyczaj)
        movMan.UIwalki.gameObject.SetActive(true);
        //Ten kod ustawia że nie zmienia jeśli nie ma nikogo na miejscu
        KolejnyWInicjatywie();
        // Hides the loading screen once the board is ready.
        ładowanie.gameObject.SetActive(false);
    }//Koniec funkcji rozpoczecieWalki
    public void koniecWalki()
    {
        // Clearing walka first stops Update's battle block, so no more deaths or end checks run.
        walka = false;
        // Every slot, empty or not, gets poWalce and its panel hidden.
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            armiaAtakujaca[i].poWalce();
            armiaBroniaca[i].poWalce();
            atak[i].gameObject.SetActive(false);
            obrona[i].gameObject.SetActive(false);
        }
        kamerka.gameObject.transform.position = new Vector3(miejsceWalki.position.x, miejsceWalki.position.y, -10);
        // Losses are supply before minus after. Example: defenders 30 before and 12 after lose 18;
        // the attacker's text shows 18 × mnoznikDoswiadczenia × 10 and xpGain receives 180.
        supplyPoAtak = liczenieZaopatrzenia(armiaAtakujaca);
        supplyPoObrona = liczenieZaopatrzenia(armiaBroniaca);
        pozostaloAtak.text = "" + supplyPoAtak;
        pozostaloObrona.text = "" + supplyPoObrona;
        stratyAtak.text = "" + (supplyAtak - supplyPoAtak);
        stratyObrony.text = "" + (supplyObrona - supplyPoObrona);
        doswiadczenieAtak.text = "" + ((supplyObrona - supplyPoObrona) * manadzerTury.gracze.mojBohater.mnoznikDoswiadczenia * 10) + "(xp)";
        doswiadczenieObrona.text = "" + ((supplyAtak - supplyPoAtak) * 10) + "(xp)";
        manadzerTury.gracze.mojBohater.xpGain((supplyObrona - supplyPoObrona) * 10);
        // Victory is tested first, so if both sides are gone this branch runs.
        if (armiaBroniaca[0].poziomJednostki == 0 && armiaBroniaca[1].poziomJednostki == 0 && armiaBroniaca[2].poziomJednostki == 0 && armiaBroniaca[3].poziomJednostki == 0 && armiaBroniaca[4].poziomJednostki == 0)
        {
            zwyciestwoPorazka.text = "Zwyciestwo!!";
            bruni.gameObject.SetActive(false);
            bruni.GetComponent<NeutralArmii>().zyje = false;
            bruni.GetComponent<NeutralArmii>().wZasiegu = false;
            Instantiate(kratka, bruni.gameObject.transform.position, Quaternion.Euler(Vector3.zero));
            
            //integracja z krainami elfów i ludzi
            //sprawdzenie ile naszych jest rannych po walce i redukcja morale
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                // A squad counts as wounded when its top creature is alive but below base life;
                // one holding shield life above base does not.
                if (armiaAtakujaca[i].zycko > 0 && armiaAtakujaca[i].zycko < armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                {
                    ranneJednostkiAtak += 1;
                }
            }
            // opiekaPubliczna levels: 1 gives +1 morale with three or more wounded squads, 2 with
            // at least one, 3 always, and 4 gives the wounded count plus one.
            if (manadzerTury.gracze.frakcja == "Ludzie" && manadzerTury.gracze.drzewka.ludzieDrzewo.opiekaPubliczna > 0)
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.opiekaPubliczna == 1)
                {
                    if (ranneJednostkiAtak >= 3)
                    {
                        manadzerTury.gracze.drzewka.ludzieDrzewo.morale += 1;
                    }
                }
                else if (manadzerTury.gracze.drzewka.ludzieDrzewo.opiekaPubliczna == 2)
                {
                    if (ranneJednostkiAtak >= 1)
                    {
                        manadzerTury.gracze.drzewka.ludzieDrzewo.morale += 1;
                    }
                }
                else if (manadzerTury.gracze.drzewka.ludzieDrzewo.opiekaPubliczna == 3)
                {
                    manadzerTury.gracze.drzewka.ludzieDrzewo.morale += 1;
                }
                else if (manadzerTury.gracze.drzewka.ludzieDrzewo.opiekaPubliczna == 4)
                {
                    manadzerTury.gracze.drzewka.ludzieDrzewo.morale += ranneJednostkiAtak + 1;
                }
            }
            if (manadzerTury.gracze.frakcja == "Ludzie")
            {
                // szkoleniaPraktyczne: level 1 or more grants an extra attribute when the
                // attacking supply was larger; level 2 or more grants another when the defenders
                // brought at least 40 supply.
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.szkoleniaPraktyczne > 0 && supplyAtak > supplyObrona)
                {
                    manadzerTury.gracze.dodatkoweAtrybuty(1);
                }
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.szkoleniaPraktyczne > 1 && supplyObrona >= 40)
                {
                    manadzerTury.gracze.dodatkoweAtrybuty(1);
                }
            }
            if (manadzerTury.gracze.frakcja == "Mroczni")
            {
                // bezWytchnienia adds movement points per fallen summon (faction 1, level 1) from
                // either side: 1, 2 or 3 each by tree level; level 3 also sets the army's flag.
                if (manadzerTury.gracze.drzewka.mroczniDrzewo.bezWytchnienia == 1)
                {
                    atakuje.GetComponent<Armia>().movementPoints += poleglePrzywolance;
                }
                else if (manadzerTury.gracze.drzewka.mroczniDrzewo.bezWytchnienia == 2)
                {
                    atakuje.GetComponent<Armia>().movementPoints += poleglePrzywolance * 2;
                }
                else if (manadzerTury.gracze.drzewka.mroczniDrzewo.bezWytchnienia == 3)
                {
                    atakuje.GetComponent<Armia>().movementPoints += poleglePrzywolance * 3;
                    atakuje.GetComponent<Armia>().bezWytchnienia = true;
                }
                if (manadzerTury.gracze.drzewka.mroczniDrzewo.ZywiOrazMartwi > 0)
                {
                    // Hands the tallied faction 1 losses of level 2 and 3 to wskrzeszajsko and
                    // points the tree at the attacking army. At level 2 the army's zwyciestwo
                    // flags raise the faction 1 attack of unit types 1 and 2.
                    manadzerTury.gracze.drzewka.mroczniDrzewo.wskrzeszajsko(poleglePrzebite, poległeDusze);
                    manadzerTury.gracze.drzewka.mroczniDrzewo.cel = atakuje.GetComponent<Armia>();
                    if (manadzerTury.gracze.drzewka.mroczniDrzewo.ZywiOrazMartwi == 2)
                    {
                        if (atakuje.GetComponent<Armia>().zwyciestwoPrzebici)
                        {
                            manadzerTury.gracze.typy.typyJednostek[1].atak[1] += 1;
                        }
                        if (atakuje.GetComponent<Armia>().zwyciestwoDusze)
                        {
                            manadzerTury.gracze.typy.typyJednostek[2].atak[1] += 1;
                        }
                    }
                }
            }
            // ekologia 1 or more: gold rises by a fifth of the fallen cost, truncated, so a cost
            // of 37 gives 7.
            if(manadzerTury.gracze.frakcja == "Las"){
                if(manadzerTury.gracze.drzewka.lasDrzewo.ekologia > 0){
                    malaPomoc = kosztPolegly;
                    malaPomoc *= 0.2;
                    manadzerTury.gracze.złoto += (int)malaPomoc;
                }
                // ekologia 2 adds one wood per creature fallen on either side.
                if(manadzerTury.gracze.drzewka.lasDrzewo.ekologia == 2){
                    manadzerTury.gracze.drewno += polegleJednostki;
                }
                // ekologia 3: one ekosystem point per three fallen, truncated. A point that would
                // pass 10 is clamped and gives +2 life to a random unit type 0-2 of the player's
                // faction, and the number of such overflows is then taken off ekosystem. Example:
                // ekosystem 9 and 9 fallen: three points, two overflows, ending at 8.
                if(manadzerTury.gracze.drzewka.lasDrzewo.ekologia == 3){
                    manadzerTury.losowyZasob(polegleJednostki);
                    malaPomoc = polegleJednostki;
                    malaPomoc /=3;
                    drugaPomoc = (int)malaPomoc;
                    malaPomoc = 0;
                    for (int i = 0; i < drugaPomoc; i++)
                    {
                        manadzerTury.gracze.drzewka.lasDrzewo.ekosystem += 1;
                        if(manadzerTury.gracze.drzewka.lasDrzewo.ekosystem > 10){
                            manadzerTury.gracze.drzewka.lasDrzewo.ekosystem = 10;
                            malaPomoc +=1;
                            losowanie = UnityEngine.Random.Range(0, 3);
                            manadzerTury.gracze.typy.typyJednostek[losowanie].zycie[manadzerTury.gracze.sprawdzanieFrakcji()] += 2;

                        }
                    }
                    manadzerTury.gracze.drzewka.lasDrzewo.ekosystem -= (int)malaPomoc;
                }
                // Applies when the defenders brought more supply: one creature leaves the smallest
                // living attacking stack and counts as fallen, and the fallen total minus the
                // defenders' starting headcount goes to bonusTutaj, once or twice by level.
                // Example: 12 fallen and 10 defenders give +2 or +4; the amount can be negative.
                if(manadzerTury.gracze.drzewka.lasDrzewo.selekcjaNaturalna > 0 && supplyObrona > supplyAtak){
                    drugaPomoc = 0;
                    // Finds the smallest living attacker stack. Slot 0 is the default, passed over
                    // when empty, so the check below guards against removing from an empty slot 0.
                    for (int i = 1; i < armiaAtakujaca.Length; i++)
                    {
                        if((armiaAtakujaca[i].liczebność < armiaAtakujaca[drugaPomoc].liczebność || armiaAtakujaca[drugaPomoc].liczebność == 0) && armiaAtakujaca[i].liczebność > 0){
                            drugaPomoc = i;
                        }
                    }
                    // Removal is skipped only when slot 0 was kept and is itself empty, meaning no
                    // living stack was found.
                    if(drugaPomoc != 0 || armiaAtakujaca[drugaPomoc].liczebność != 0){
                        armiaAtakujaca[drugaPomoc].liczebność -=1;
                        polegleJednostki +=1;
                        drugaPomoc = polegleJednostki - liczebnoscObrona;
                        if(manadzerTury.gracze.drzewka.lasDrzewo.selekcjaNaturalna == 1){
                            atakuje.GetComponent<Armia>().bonusTutaj += drugaPomoc;
                        }
                        else if(manadzerTury.gracze.drzewka.lasDrzewo.selekcjaNaturalna > 1){
                            atakuje.GetComponent<Armia>().bonusTutaj += drugaPomoc * 2;
                        }
                        atakuje.GetComponent<Armia>().selekcja = true;
                    }
                }
            }
        }
        else if (armiaAtakujaca[0].poziomJednostki == 0 && armiaAtakujaca[1].poziomJednostki == 0 && armiaAtakujaca[2].poziomJednostki == 0 && armiaAtakujaca[3].poziomJednostki == 0 && armiaAtakujaca[4].poziomJednostki == 0)
        {
            // Defeat: the attacking army goes back to its starting position, is made inactive and
            // disabled, and has its points restored.
            zwyciestwoPorazka.text = "Przegrana :(";
            atakuje.transform.position = atakuje.GetComponent<Armia>().pozycjaStartowa;
            atakuje.GetComponent<Armia>().aktywnosc = false;
            atakuje.gameObject.SetActive(false);
            atakuje.GetComponent<Armia>().przywrocPunkty();
        }
        //Koniec integracji
        warunekNaKoniecAtak = false;
        warunekNaKoniecObrona = false;
        
        // Mroczni zbrodnieWojenne pays per three supply lost on both sides, by integer division:
        // 20 lost gives 6. Higher levels add in turn 18 xp, then 150 gold, then losowyZasob(6),
        // then soul value for each fallen beyond 15.
        if (manadzerTury.gracze.frakcja == "Mroczni"){
            malaPomoc = straconeZaopatrzenie/3;
            drugaPomoc = (int)malaPomoc;
            if(manadzerTury.gracze.drzewka.mroczniDrzewo.zbrodnieWojenne > 0){
                manadzerTury.gracze.mojBohater.xpGain(drugaPomoc * 3);
                if(manadzerTury.gracze.drzewka.mroczniDrzewo.zbrodnieWojenne > 1){
                    manadzerTury.gracze.złoto += 25 * drugaPomoc;
                }
                if(manadzerTury.gracze.drzewka.mroczniDrzewo.zbrodnieWojenne > 2){
                    manadzerTury.losowyZasob(drugaPomoc);
                }
                if(manadzerTury.gracze.drzewka.mroczniDrzewo.zbrodnieWojenne > 3 && polegleJednostki > 15){
                    manadzerTury.gracze.drzewka.mroczniDrzewo.wartoscDuszy += (polegleJednostki - 15);
                }
            }
        }
        //Koniec podsumowania
        for (int i = 0; i < movMan.UI.Length; i++)
        {
            movMan.UI[i].gameObject.SetActive(true);
        }
        // Swaps the battle UI for the map UI and opens the summary, which przyciskOkay closes.
        movMan.UIwalki.gameObject.SetActive(false);
        podsumowanieWalki.gameObject.SetActive(true);
        // Clears the turn manager's walka flag as well.
        manadzerTury.walka = false;
        zniszczenie = true;
    }//Koniec funckji koniecWalki
    //Opis działania:
    //Jest ustawiona kolejność.
    //Kod wybiera GameObjecta (jednostki), która ma się aktualnie poruszyć
    //Jeśli jest to ktoś kim steruje AI to:
    //wybiera cel z przeciwnej drużyny
    //wytycza ścieżkę do tego celu lub atakuje jeśli jest w zasięgu (kod ScriptPathfinding-u)
    //(najpierw pyta o punkt do którego ma by się poruszyć (wysyłając swoją pozycję oraz pozycję celu))
    //PathfindingScript wyznacza drogę jaką ma podążać jednostka. Najkrótszą na jaką jednostka stać.
    //ManadzerWalki włacza pochylenie (numerecek) w tablicy ścieżki do której ma się jednostka ruszyć
    //Wysyła poleceniem do skryptu MovementScript to góry i on kontroluje ruch.
    //Jeśli w zasięgu ataku to go atakuje.
    //Jeśli nie w zasięgu to szuka w tym samym promieniu/kwadraciku(1x1) "wygodnego" miejsce i wyznacza mu tam drogę.
    //Jeśli nie ma miejsca to daje obronny numerek i przekazuje movement na false co oznacza koniec tury.
    //Dodatkowo po znalezieniu przeciwnika uruchamia sb poruszanie, s oznacza koniec tury.
    //Jeśli inicjatywa skończy to wraca na start i robi wszystko od zera.

    //Pochylenie to duszki (gameObjecty, które przekazuje movement do nich.)
    // Funkcja od kolejności po inicjatywie
    public void KolejnyWInicjatywie()
    {
        // Each turn change restarts the AI time limit.
        limit = 5;
        // Moves to the next slot; rozpoczecieWalki starts from -1 so the first call lands on 0.
        aktualnyNumer += 1;
        // Repeats until it lands on a squad with a nonzero level, skipping empty slots.
        while (true)
        {
            // After slot 9 a new round begins and all defence gained by akcjaObrony is cleared, so
            // defending lasts until the round ends.
            if (aktualnyNumer >= 10)
            {
                aktualnyNumer = 0;
                for (int i = 0; i < armiaAtakujaca.Length; i++)
                {
                    armiaAtakujaca[i].defence = 0;
                    armiaBroniaca[i].defence = 0;
                }
            }
            // Integer division: numbers 5-9 give 1 (defenders, index minus 5), numbers 0-4 give 0
            // (attackers).
            if (kolejnoscWInicjatywie[aktualnyNumer] / 5 >= 1)
            {
                if (armiaBroniaca[(kolejnoscWInicjatywie[aktualnyNumer] - 5)].poziomJednostki == 0)
                {
                    aktualnyNumer += 1;
                    continue;
                }
                else
                {
                    obecnaJednostka = armiaBroniaca[(kolejnoscWInicjatywie[aktualnyNumer] - 5)];
                }
            }
            else if (kolejnoscWInicjatywie[aktualnyNumer] / 5 < 1)
            {
                if (armiaAtakujaca[kolejnoscWInicjatywie[aktualnyNumer]].poziomJednostki == 0)
                {
                    aktualnyNumer += 1;
                    continue;
                }
                else
                {
                    obecnaJednostka = armiaAtakujaca[kolejnoscWInicjatywie[aktualnyNumer]];
                }

            }
            if (obecnaJednostka.poziomJednostki != 0)
            {
                break;
            }
        }
        //ruszanie i leczenie po KolejnyWinciatywie
        poruszanie = false;
        // Resets per-turn state for the new squad: no move, no heal mode, no attack phase, and its
        // start position recorded for akcjaObrony.
        leczenie = false;
        target = Vector3.zero;
        pozycjaStart = obecnaJednostka.transform.position;
        checker = false; //przerwa miednz turami
        fazaAtaku = false;
        znalezione = false;
        // Clears the new unit's reach data; the AI strike branches below rescan before attacking.
        obecnaJednostka.zasieg.koniecTury();
        // Temporary luck from akcjaObrony lasts until the squad's own next turn.
        if (obecnaJednostka.tymczasoweSzczescie)
        {
            obecnaJednostka.tymczasoweSzczescie = false;
            obecnaJednostka.tymczasoweSzczescieWartosc = 0;
        }
        // A squad whose life was all struck off in this frame, its deaths not yet counted, acts no
        // more: Update counts them and passes its turn on.
        if ((obecnaJednostka.liczebność - 1) * obecnaJednostka.typ.zycie[obecnaJednostka.frakcja] + obecnaJednostka.zycko <= 0)
        {
            return;
        }
        // An AI unit with level 2 and faction 0 heals first: it scans its own side (0-4, or 5-9
        // when numerWWalce > 4) and heals the first unit below its base life whose deaths are
        // counted (life above 0). The heal ends its turn and has already passed it on, so nothing
        // below runs for it.
        if (obecnaJednostka.AIkontrolled && obecnaJednostka.poziomJednostki == 2 && obecnaJednostka.frakcja == 0)
        { //jeśli jednostka jest AI kontrolled to zrób to
            pooooomoc = 0;
            if(obecnaJednostka.numerWWalce > 4){
                pooooomoc = pooooomoc + 5;
            }
            for (int i = (0 + pooooomoc); i < (5 + pooooomoc); i++)
            { //musi szukać tylko w odpowiedniej tablicy i używać odpowioednich atrybutów względem armiiBroniaca
                if (i < 5) // z racji tego, że szuka jednym for'em musi szukać liczby <5, zakładając, że atakujący to 5 stworzeń i broniący to ewentualni 5 kolejnych stworzeń (względem tablic jak 5 i 5 max)
                {
                    if (armiaAtakujaca[i].zycko <= 0 || armiaAtakujaca[i].zycko >= armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                    {
                        continue;
                    }
                    else
                    {
                        // leczonko is called on the cell the wounded squad stands on.
                        armiaAtakujaca[i].obecnaKratka.leczonko();
                        return;
                    }
                }
                else
                { //teraz jeśli i jest >=5 i tutaj jest <10 to chodzi tylko o elementy tablicy 
                    if (armiaBroniaca[(i - 5)].zycko <= 0 || armiaBroniaca[(i - 5)].zycko >= armiaBroniaca[(i - 5)].typ.zycie[armiaBroniaca[(i - 5)].frakcja])
                    {
                        continue;
                    }
                    else
                    {
                        armiaBroniaca[(i - 5)].obecnaKratka.leczonko();
                        return;
                    }
                }
            }
        }
        // An AI unit not bound in melee sends its probiusz from its own spot to find a path;
        // range, slot number and goal are copied to it.
        if (obecnaJednostka.AIkontrolled && !obecnaJednostka.zwiazanieWalka) //zaczęcie else if i zaczynanie else
        {
            //Włączenie Probliusza + jego ustawienie (spawning w miejscu jednostki)
            obecnaJednostka.probiusz.gameObject.SetActive(true);
            obecnaJednostka.probiusz.zasieg = obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja];
            obecnaJednostka.probiusz.gameObject.transform.position = obecnaJednostka.gameObject.transform.position;
            obecnaJednostka.probiusz.numerecek = obecnaJednostka.numerWWalce;
            //szukanie celu nad którym będzie dokonany atak i określenie jednostke-przyszłego cel Probliusza
            if (obecnaJednostka.numerWWalce > 4)
            {
                // numerWWalce above 4 means a defending squad, so it looks for targets among the
                // attackers.
                cel = obecnaJednostka.szukanieJednostek(armiaAtakujaca);
            }
            else
            {
                cel = obecnaJednostka.szukanieJednostek(armiaBroniaca);
            }
            // A living target within range plus half a cell is struck at once; otherwise its
            // position becomes the probe's goal.
            if (cel.zycko > 0)
            {
                if (obecnaJednostka.probiusz.obliczanieOdleglosci(obecnaJednostka.transform.position, cel.transform.position) < obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja] + 0.5f)
                {
                    // The targets were cleared above: the unit scans its reach first, as after a
                    // move. The strike has already passed the turn on.
                    obecnaJednostka.zasieg.gameObject.SetActive(true);
                    obecnaJednostka.zasieg.skanowanieTerenu();
                    atakobrona(obecnaJednostka, cel);
                    return;
                }
                else
                {
                    obecnaJednostka.probiusz.cel = cel.gameObject.transform.position;
                }
            }
            else
            {
                // With a dead target the goal is the first enemy slot 0-4 with life above 0; if
                // there is none, the probe's cel is left as it was.
                if (obecnaJednostka.numerWWalce > 4)
                {
                    if (armiaAtakujaca[0].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[0].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[1].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[1].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[2].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[2].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[3].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[3].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[4].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[4].gameObject.transform.position;
                    }
                }
                else
                {
                    if (armiaBroniaca[0].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaBroniaca[0].gameObject.transform.position;
                    }
                    else if (armiaBroniaca[1].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaBroniaca[1].gameObject.transform.position;
                    }
                    else if (armiaBroniaca[2].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaBroniaca[2].gameObject.transform.position;
                    }
                    else if (armiaBroniaca[3].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaBroniaca[3].gameObject.transform.position;
                    }
                    else if (armiaBroniaca[4].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaBroniaca[4].gameObject.transform.position;
                    }
                }
            }

            // Starts the probe, with odleglosc set to the unit's speed less one.
            obecnaJednostka.probiusz.movement = true;
            obecnaJednostka.probiusz.odleglosc = (obecnaJednostka.typ.predkosc[obecnaJednostka.frakcja]) - 1;
        }
        else if(obecnaJednostka.AIkontrolled && obecnaJednostka.zwiazanieWalka){
            // A bound AI unit doesn't move: it rescans its reach and strikes back at
            // wiazacaJednostka, the unit that last hit it in melee.
            obecnaJednostka.zasieg.gameObject.SetActive(true);
            obecnaJednostka.zasieg.skanowanieTerenu();
            atakobrona(obecnaJednostka,obecnaJednostka.wiazacaJednostka);
        }
    }
    public void ustawianieInicjatywy()
    {
        int zmieniacz;
        // Fills all ten slots, empty ones too. Attacking squads get the Ludzie morale shift, so
        // initiative 6 with morale 3 becomes 4; defenders keep the base value.
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            faktycznaInicjatywa = armiaAtakujaca[i].typ.inicjatywa[armiaAtakujaca[i].frakcja];
            if (manadzerTury.gracze.frakcja == "Ludzie")
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    faktycznaInicjatywa += manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
                }
                else
                {
                    faktycznaInicjatywa -= 5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale;
                }
            }
            wartosci[i] = faktycznaInicjatywa;
            numer[i] = i;
            wartosci[i + 5] = armiaBroniaca[i].typ.inicjatywa[armiaBroniaca[i].frakcja];
            numer[i + 5] = i + 5;
        }
        // Bubble sort, highest initiative first. A swap needs a strictly larger right-hand value,
        // so ties keep slot order: attackers before defenders, lower index first. Example: values
        // 5 and 7 at slots 0 and 5 end as numbers 5, 0.
        for (int i = 0; i < 10; i++)
        {
            for (int j = 1; j < 10; j++)
            {
                if (wartosci[j - 1] < wartosci[j])
                {
                    zmieniacz = wartosci[j];
                    wartosci[j] = wartosci[j - 1];
                    wartosci[j - 1] = zmieniacz;
                    zmieniacz = numer[j];
                    numer[j] = numer[j - 1];
                    numer[j - 1] = zmieniacz;
                    zmieniacz = 0;
                }
            }
        }
        // Arrays are references, so kolejnoscWInicjatywie and numer are the same array after this.
        kolejnoscWInicjatywie = numer;
    }//Koniec funkcji ustawianieInicjatywy
    //Funkcja służąca do skipowania (przycisk NEXT)
    public void przyciskNaSkip()
    {
        // Passes the turn with no other effect.
        KolejnyWInicjatywie();
    }
    /// <summary>
    /// After a move, enemies in reach start the attack phase and the turn waits for a strike;
    /// otherwise the turn ends.
    /// </summary>
    public void koniecTury()
    {
        if (obecnaJednostka.zasieg.przeciwnikWZasiegu)
        {
            fazaAtaku = true;
        }
        else
        {
            obecnaJednostka.zasieg.koniecTury();
            KolejnyWInicjatywie();
        }
    }
    /// <summary>
    /// Rounds half up for non-negative input: 2.5 gives 3 and 2.4 gives 2. The cast truncates
    /// toward zero, so -2.7 gives -2.
    /// </summary>
    public int zaokrąglanie(float heheszek)
    {
        return (int)(heheszek + 0.5f);
    }
    /// <summary>
    /// Resolves one exchange. The side with the higher total (attack+bonus vs
    /// defence+defence+bonus2) scales damage by 5% per point of difference. Example: 12 vs 8 gives
    /// mnoznik 0.2, so attacker damage is x1.2 and the counter is x0.8. Ends by passing the turn,
    /// unless the target was out of reach: then the unit keeps its attack phase.
    /// </summary>
    public void atakobrona(OddziałJednostek atakujacy, OddziałJednostek broniacy)
    {
        int bonus = 0; //nie wiem czemu tu jest i się czuje tylko na podstawie działania kodu więc nie wiem jakby się popsuło co naprawić--
        int bonus2 = 0;
        kryt = false;
        // Tree bonuses go to whichever side the player controls: bonus for a player attacker,
        // bonus2 for a player defender; an exchange between two AI units gets neither.
        if (manadzerTury.gracze.frakcja == "Mroczni")
        {
            if (!atakujacy.AIkontrolled)
            {
                bonus = manadzerTury.gracze.drzewka.mroczniDrzewo.bonus;
            }
            else if (!broniacy.AIkontrolled)
            {
                bonus2 = manadzerTury.gracze.drzewka.mroczniDrzewo.bonus;
            }
        }
        if (manadzerTury.gracze.frakcja == "Las")
        {
            if (!atakujacy.AIkontrolled)
            {
                // bonusAdaptacyjny is indexed by level minus one. While maxOutTimer runs,
                // temporary luck becomes ekosystem × 10 crit points, so ekosystem 4 gives 40; it
                // is cleared again at the end of the exchange.
                bonus = manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[atakujacy.poziomJednostki - 1];
                if(manadzerTury.gracze.drzewka.lasDrzewo.maxOutTimer > 0){
                    atakujacy.tymczasoweSzczescieWartosc = manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * 10;
                }
            }
            else if (!broniacy.AIkontrolled)
            {
                bonus2 = manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[broniacy.poziomJednostki - 1];
                if(manadzerTury.gracze.drzewka.lasDrzewo.maxOutTimer > 0){
                    broniacy.tymczasoweSzczescieWartosc = manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * 10;
                }
            }
        }
        // bonusTutaj is read from the overall attacking army (atakuje), the player's, and added
        // only when the player's unit strikes.
        if (!atakujacy.AIkontrolled)
        {
            bonus += atakuje.GetComponent<Armia>().bonusTutaj;
        }

        float mnozenie;

        //Sprawdzenie czy cel możliwy
        for (int i = 0; i < atakujacy.zasieg.numeryCeli.Length; i++)
        {
            // mozna turns true only if the target's slot number is among the attacker's scanned
            // targets; every damage step below depends on it.
            if (atakujacy.zasieg.numeryCeli[i] == broniacy.numerWWalce)
            {
                mozna = true;
            }
        }
        //Jeśli broni strzelcem i ru stał ataku to uznaj że to atak zasięgowy
        if (broniacy.numerWWalce > 4)
        {
            // atakZasiegowy is indexed by the target's 0-4 slot within its side.
            if (atakujacy.zasieg.atakZasiegowy[broniacy.numerWWalce - 5] == true)
            {
                zasiegowy = true;
            }
        }
        else
        {
            if (atakujacy.zasieg.atakZasiegowy[broniacy.numerWWalce] == true)
            {
                zasiegowy = true;
            }
        }
        //Dodanie bonusu z karty pamięci z duszą:
        if (!atakujacy.AIkontrolled)
        {
            // mnoznikDuszy of the atakuje army scales both player bonuses, truncated: bonus 5 with
            // 0.5 gives 7.
            bonus = bonus + (int)(bonus * atakuje.GetComponent<Armia>().mnoznikDuszy);
        }
        if (!broniacy.AIkontrolled)
        {
            bonus2 = bonus2 + (int)(bonus2 * atakuje.GetComponent<Armia>().mnoznikDuszy);
        }

        //Jak atakujący wygra:
        if ((atakujacy.typ.atak[atakujacy.frakcja] + bonus) > (broniacy.typ.obrona[broniacy.frakcja] + broniacy.defence + bonus2) && mozna)
        {
            // Example: attack 12 against defence 8 gives a gap of 4 and mnoznik 0.2.
            mnoznik = (atakujacy.typ.atak[atakujacy.frakcja] + bonus) - (broniacy.typ.obrona[broniacy.frakcja] + broniacy.defence + bonus2);
            mnoznik = mnoznik * 0.05f;
            obrazeniaAtak = UnityEngine.Random.Range((atakujacy.typ.obrazeniaMin[atakujacy.frakcja] * atakujacy.liczebność), (atakujacy.typ.obrazeniaMaks[atakujacy.frakcja] * atakujacy.liczebność));
            mnozenie = mnoznik;
            if (!atakujacy.AIkontrolled && manadzerTury.gracze.frakcja == "Ludzie") //Bonus za morale Ludzi - 10% zadawanych bądź otrzymywanych obrażeń na każdy punkt
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    // Example: mnoznik 0.2 with morale 7 gives 0.2 + 0.1 × 2 × 0.2 = 0.24, so
                    // damage ×1.24; morale 3 gives 0.16.
                    mnozenie += 0.1f * (manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5) * mnoznik;
                }
                else
                {
                    mnozenie -= 0.1f * (5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale) * mnoznik;
                }
            }
            obrazeniaAtak = obrazeniaAtak * (1f + mnozenie);
            // Crit roll is 0-100 inclusive against crit + (morale-5)*10 + temporary luck; a crit
            // doubles damage. kryt is cleared at the start of each exchange.
            losowosc = UnityEngine.Random.Range(0, 101);//Sprawdzenie czy jest kryt
            // Example: kryt 10, morale 7 and no luck: a roll of 0-30 crits, 31 of the 101 values.
            if (manadzerTury.gracze.frakcja == "Ludzie")
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] + ((manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5) * 10) + atakujacy.tymczasoweSzczescieWartosc))
                    {
                        obrazeniaAtak = obrazeniaAtak * 2;
                        kryt = true;
                    }
                }
                else if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] - ((5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale) * 10) + atakujacy.tymczasoweSzczescieWartosc))
                {
                    obrazeniaAtak = obrazeniaAtak * 2;
                    kryt = true;
                }
            }
            else if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] + atakujacy.tymczasoweSzczescieWartosc))
            {
                obrazeniaAtak = obrazeniaAtak * 2;
                kryt = true;
            }
            // The popup shows damage before the class bonuses and the floor to 1 below; the
            // counter popup uses a longer delay, so it follows.
            efektObrazen(zaokrąglanie(obrazeniaAtak), 0.5f, broniacy.transform.position, kryt);
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == false) //Gdy nie strzelec dostaje odpowiedź
            {
                obrazeniaObrona = UnityEngine.Random.Range((broniacy.typ.obrazeniaMin[broniacy.frakcja] * broniacy.liczebność), (broniacy.typ.obrazeniaMaks[broniacy.frakcja] * broniacy.liczebność));
                obrazeniaObrona = obrazeniaObrona * (1f - mnoznik);
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, false);
                // A melee hit binds the defender to the attacker; as an AI unit it strikes back at
                // wiazacaJednostka on its turn.
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
            }//Gdy jednostka strzela i jest zwiazana walka to oddaje strzał
            else if (atakujacy.typ.strzelec[atakujacy.frakcja] == true && atakujacy.zwiazanieWalka == true)
            {
                obrazeniaObrona = UnityEngine.Random.Range((broniacy.typ.obrazeniaMin[broniacy.frakcja] * broniacy.liczebność), (broniacy.typ.obrazeniaMaks[broniacy.frakcja] * broniacy.liczebność));
                obrazeniaObrona = obrazeniaObrona * (1f - mnoznik);
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, false);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
            }
            else
            { // Gdy atakujący strzela i nie jest związany walką
                obrazeniaObrona = 0;
            }
            // A shooting attacker's counter is set to zero here whichever branch ran above; only
            // the class bonuses below can add to it.
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == true)
            {
                obrazeniaObrona = 0;
            }
            // The exchange took place, so the turn is passed at the end.
            nieZaatakowano = false;
        }//Koniec zależności wygranej atakującego bez pudla
        else if ((atakujacy.typ.atak[atakujacy.frakcja] + bonus) <= (broniacy.typ.obrona[broniacy.frakcja] + broniacy.defence + bonus2) && mozna)
        {//Właściwie to samo co wyżej
            // Defence wins or ties: the gap now cuts the attacker's damage and raises the counter.
            // Example: attack 8 against defence 12 gives ×0.8 and ×1.2, and a tie gives ×1 on
            // both. A gap of 20 or more takes the damage to zero or below, which the floor lifts
            // to 1 unless class bonuses raise it.
            mnoznik = (broniacy.typ.obrona[broniacy.frakcja] + broniacy.defence + bonus2) - (atakujacy.typ.atak[atakujacy.frakcja] + bonus);
            mnoznik = mnoznik * 0.05f;
            obrazeniaAtak = UnityEngine.Random.Range((atakujacy.typ.obrazeniaMin[atakujacy.frakcja] * atakujacy.liczebność), (atakujacy.typ.obrazeniaMaks[atakujacy.frakcja] * atakujacy.liczebność));
            mnozenie = mnoznik;
            if (!atakujacy.AIkontrolled && manadzerTury.gracze.frakcja == "Ludzie") //Bonus za morale Ludzi - 10% zadawanych bądź otrzymywanych obrażeń na każdy punkt
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    // Here morale works the other way: high morale shrinks the cut, so mnoznik 0.2
                    // with morale 7 gives 0.16 and damage ×0.84.
                    mnozenie -= 0.1f * (manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5) * mnoznik;
                }
                else
                {
                    mnozenie += 0.1f * (5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale) * mnoznik;
                }
            }
            obrazeniaAtak = obrazeniaAtak * (1f - mnozenie);
            losowosc = UnityEngine.Random.Range(0, 101);//Sprawdzenie czy jest kryt
            if (manadzerTury.gracze.frakcja == "Ludzie")
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] + ((manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5) * 10) + atakujacy.tymczasoweSzczescieWartosc))
                    {
                        obrazeniaAtak = obrazeniaAtak * 2;
                        kryt = true;
                    }
                }
                else if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] - ((5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale) * 10) + atakujacy.tymczasoweSzczescieWartosc))
                {
                    obrazeniaAtak = obrazeniaAtak * 2;
                    kryt = true;
                }
            }
            else if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] + atakujacy.tymczasoweSzczescieWartosc))
            {
                obrazeniaAtak = obrazeniaAtak * 2;
                kryt = true;
            }
            efektObrazen(zaokrąglanie(obrazeniaAtak), 0.5f, broniacy.transform.position, kryt);
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == false)
            {
                obrazeniaObrona = UnityEngine.Random.Range((broniacy.typ.obrazeniaMin[broniacy.frakcja] * broniacy.liczebność), (broniacy.typ.obrazeniaMaks[broniacy.frakcja] * broniacy.liczebność));
                obrazeniaObrona = obrazeniaObrona * (1f + mnoznik);
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, false);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
            }
            else if (atakujacy.typ.strzelec[atakujacy.frakcja] == true && atakujacy.zwiazanieWalka == true)
            {
                obrazeniaObrona = UnityEngine.Random.Range((broniacy.typ.obrazeniaMin[broniacy.frakcja] * broniacy.liczebność), (broniacy.typ.obrazeniaMaks[broniacy.frakcja] * broniacy.liczebność));
                obrazeniaObrona = obrazeniaObrona * (1f + mnoznik);
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, false);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
            }
            else
            {
                obrazeniaObrona = 0;
            }
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == true)
            {
                obrazeniaObrona = 0;
            }
            nieZaatakowano = false;
        }//Koniec if'a dla obrażeń gdy broniący wygrywa
        else if (!mozna)
        {
            // Out of reach: nothing is dealt, the unit stays in attack phase and the turn is not
            // passed, so it can pick another target.
            nieZaatakowano = true;
            obrazeniaAtak = 0;
            obrazeniaObrona = 0;
            fazaAtaku = true;
        }
        //Jest to szczegół, ale gdy atakujący nie atakuje z odległości gdy broniący to jednostka strzelecka i odwrotnie to zmniejszamy zadawane obrazenia:     
        if (atakujacy.typ.zasieg[atakujacy.frakcja] == 1 && broniacy.typ.zasieg[broniacy.frakcja] > 1)
        {
            obrazeniaObrona = obrazeniaObrona * 0.5f;
        }
        //Bonus przeciwko danej klasie (lekkim,ciężkim i strzelcom):

        if (mozna && atakujacy.typ.lekka[atakujacy.frakcja])
        { //Wprowadzenie bonusów
            // Class bonuses are per creature and multiplied by the headcount of the side dealing
            // them: the defender's bonus against the attacker's class goes into the counter, and
            // the attacker's bonus against the defender's class into the hit.
            obrazeniaObrona += (broniacy.typ.bonusPrzeciwkoLekkim[broniacy.frakcja] * broniacy.liczebność);
        }
        if (mozna && atakujacy.typ.ciezka[atakujacy.frakcja])
        {
            obrazeniaObrona += (broniacy.typ.bonusPrzeciwkoCiezkim[broniacy.frakcja] * broniacy.liczebność);
        }
        if (mozna && atakujacy.typ.strzelec[atakujacy.frakcja])
        {
            obrazeniaObrona += (broniacy.typ.bonusPrzeciwkoStrzelcom[broniacy.frakcja] * broniacy.liczebność);
        }
        if (mozna && broniacy.typ.lekka[broniacy.frakcja])
        {
            obrazeniaAtak += (atakujacy.typ.bonusPrzeciwkoLekkim[atakujacy.frakcja] * atakujacy.liczebność);
        }
        if (mozna && broniacy.typ.ciezka[broniacy.frakcja])
        {
            obrazeniaAtak += (atakujacy.typ.bonusPrzeciwkoCiezkim[atakujacy.frakcja] * atakujacy.liczebność);
        }
        if (mozna && broniacy.typ.strzelec[broniacy.frakcja])
        {
            obrazeniaAtak += (atakujacy.typ.bonusPrzeciwkoStrzelcom[atakujacy.frakcja] * atakujacy.liczebność);
        }
        // Any hit on a target in reach deals at least 1.
        if (mozna && obrazeniaAtak <= 0)
        {
            obrazeniaAtak = 1;
        }
        // Damage is rounded before it is taken off; Update turns life at or below 0 into lost
        // creatures.
        broniacy.zycko -= zaokrąglanie(obrazeniaAtak); //odjęcie pkt życia
        if (!zasiegowy) //Jak atak z zasiegu to nie bron
        {
            // An exchange in reach that is not ranged always costs the attacker at least 1 life.
            if (mozna && obrazeniaObrona <= 0)
            {
                obrazeniaObrona = 1;
            }
            atakujacy.zycko -= zaokrąglanie(obrazeniaObrona);
        }
        if(manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.maxOutTimer > 0){
            atakujacy.tymczasoweSzczescieWartosc =0;
            broniacy.tymczasoweSzczescieWartosc = 0;
        }
        // Both flags reset for the next exchange.
        zasiegowy = false;
        mozna = false;
        // Passing the turn comes last, so every step above still works on the current
        // obecnaJednostka.
        if (!nieZaatakowano)
        {
            KolejnyWInicjatywie();
        }

    }
    //Funckja od efektu DMG
    public void efektObrazen(int iloscObrazen, float opóźnienie, Vector3 pozycja, bool kryt)
    {
        // Spawns one popup; the caller's delay, 0.5 for the hit and 1 for the counter, sets the
        // order of the two numbers.
        GameObject obrazenia = Instantiate(dmgEfect, pozycja, Quaternion.Euler(Vector3.zero));
        obrazenia.GetComponent<DamageEfect>().dmg = iloscObrazen;
        obrazenia.GetComponent<DamageEfect>().kryt = kryt;
        obrazenia.GetComponent<DamageEfect>().opuznienie = opóźnienie;
    }//Koniec efektuObrazen

    /// <summary>
    /// Sums headcount × per-creature supply over all five slots. Example: 4 × 3 + 10 × 1 = 22; a
    /// slot with a headcount of 0 adds nothing.
    /// </summary>
    public int liczenieZaopatrzenia(OddziałJednostek[] kto)
    {
        int suma = 0;
        for (int i = 0; i < kto.Length; i++)
        {
            suma = suma + (kto[i].liczebność * kto[i].typ.zaopatrzenie[kto[i].frakcja]);
        }
        return (suma);
    }//Koniec liczeniaZaopatrzenia
    /// <summary>
    /// Total headcount over all slots of one side.
    /// </summary>
    public int liczenieLiczenia(OddziałJednostek[] kto)
    {
        int suma = 0;
        for (int i = 0; i < kto.Length; i++)
        {
            suma = suma + (kto[i].liczebność);
        }
        return (suma);
    }//Koniec liczeniaLiczenia
    /// <summary>
    /// Closes the summary, clears movMan.interfejsOn and lifts the camera lock set by
    /// rozpoczecieWalki.
    /// </summary>
    public void przyciskOkay()
    {
        podsumowanieWalki.gameObject.SetActive(false);
        movMan.interfejsOn = false;
        kamerka.blokadaRuchu = false;
    }//Ko niec przyciskOkay
    /// <summary>
    /// Turns heal mode on for a level 2, faction 0 squad; for any other squad it can only switch it
    /// off. The unit is always put back at pozycjaStart.
    /// </summary>
    public void przyciskUmiejetnosci()
    {
        if (obecnaJednostka.poziomJednostki == 2 && obecnaJednostka.frakcja == 0 && leczenie == false)
        {//Jak można to włącza i wyłacza tryb leczenia
            leczenie = true;
        }
        else if (leczenie == true)
        {
            leczenie = false;
        }
        obecnaJednostka.transform.position = pozycjaStart;
    }
    //Opis efektu obrony
    public void akcjaObrony()
    {
        // Adds the type's defence on top of the base; KolejnyWInicjatywie clears it when the round
        // wraps.
        obecnaJednostka.defence += obecnaJednostka.typ.obrona[obecnaJednostka.frakcja];
        obecnaJednostka.transform.position = pozycjaStart;//Przywraca jednostkę na miejsce (bo jak tryb ataku to tam idzie potem)
        Instantiate(tarczka, obecnaJednostka.transform.position, Quaternion.Euler(Vector3.zero));
        // zbiorowaCierpliwosc 1 or 2 gives a player squad 15 or 25 points of temporary crit luck.
        // The turn passes afterwards, so obecnaJednostka changes first and the luck is kept until
        // this squad's next turn.
        if (!obecnaJednostka.AIkontrolled && manadzerTury.gracze.frakcja == "Mroczni")
        {
            if (manadzerTury.gracze.drzewka.mroczniDrzewo.zbiorowaCierpliwosc == 1)
            {
                obecnaJednostka.tymczasoweSzczescieWartosc = 15;
            }
            else if (manadzerTury.gracze.drzewka.mroczniDrzewo.zbiorowaCierpliwosc == 2)
            {
                obecnaJednostka.tymczasoweSzczescieWartosc = 25;
            }
            obecnaJednostka.tymczasoweSzczescie = true;
        }
        KolejnyWInicjatywie();
        // fazaAtaku is cleared after the turn change as well.
        fazaAtaku = false;
    }//Koniec akcjiObrony
    /// <summary>
    /// Chooses the cell within range of odKogo that is nearest to the current unit and closer than
    /// its speed, and on which no unit of the other side stands. Returns (0,0,0) if none qualifies.
    /// </summary>
    public Vector3 szukanieKratek(OddziałJednostek odKogo)
    {
        float odleglosc;
        // The starting best distance of 20 also caps which cells count.
        float najmniejszaOdleglosc = 20;
        Vector3 wektor;
        Vector3 dokąd = new Vector3(0, 0, 0);
        bool defensywny = false;
        int zasiegJednostki = obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja];
        // Scans the (2r+1)² cells around odKogo, r being the current unit's range, leaving out
        // odKogo's own cell; range 1 gives 8 cells.
        for (int i = -zasiegJednostki; i <= zasiegJednostki; i++)
        {
            for (int j = -zasiegJednostki; j <= zasiegJednostki; j++) 
            {
                if (!(j == 0 && i == 0))
                {
                    wektor.x = obecnaJednostka.gameObject.transform.position.x - (odKogo.gameObject.transform.position.x + i);
                    wektor.y = obecnaJednostka.gameObject.transform.position.y - (odKogo.gameObject.transform.position.y + j);
                    wektor.z = 0;
                    odleglosc = wektor.magnitude;
                    defensywny = false;
                    // A current unit of the attacking side (0-4) avoids cells held by defenders,
                    // and a defending unit avoids cells held by attackers.
                    if (obecnaJednostka.numerWWalce < 5)
                    {
                        for (int k = 0; k < armiaBroniaca.Length; k++)
                        {
                            if (armiaBroniaca[k].gameObject.transform.position == odKogo.gameObject.transform.position + new Vector3(i, j, 0))
                                defensywny = true;
                        }
                    }
                    else
                    {
                        for (int k = 0; k < armiaAtakujaca.Length; k++)
                        {
                            if (armiaAtakujaca[k].gameObject.transform.position == odKogo.gameObject.transform.position + new Vector3(i, j, 0))
                                defensywny = true;
                        }
                    }
                    if (odleglosc < najmniejszaOdleglosc && odleglosc < obecnaJednostka.typ.predkosc[obecnaJednostka.frakcja] && !defensywny)
                    {
                        dokąd.x = odKogo.gameObject.transform.position.x + i;
                        dokąd.y = odKogo.gameObject.transform.position.y + j;
                        najmniejszaOdleglosc = odleglosc;
                    }
                }
            }
        }
        return dokąd;
    }//Koniec szukaniaKratek

    //Funkcja sprawdza czy klocek na danej pozycji jest zajety lub nie
    public bool PanTuNieStal(Vector3 gdzie)
    {
        // Returns true when any squad of either side, empty slots included, stands at gdzie;
        // Unity's Vector3 == compares with a small tolerance.
        bool stoi = false;
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            if (armiaAtakujaca[i].gameObject.transform.position == gdzie || armiaBroniaca[i].gameObject.transform.position == gdzie)
            {
                stoi = true;
            }
        }
        return stoi;
    }

}
