/*
 * Runs a player's capital: a click on it opens a panel whose buttons lead to building
 * construction, unit recruitment, resource trading and research. Start binds the buttons to
 * handlers. Update then redraws the panel each frame from shared fields, registers this capital on
 * the turn manager's gracze, and completes any research whose slider has filled. Recruitment keeps
 * one pending order per unit kind in liczbaJednostki and cenaZaJednostki, with per-kind vouchers
 * that each cover one unit for free. Touching one kind clears the other two, and przyciskKup turns
 * the order into soldiers in an army. Trading has two steps: the resource buttons pick a pair and
 * a per-click rate, plus and minus scale the amounts, and the confirm button moves them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stolica : MonoBehaviour {
    public int numerGracza;
    public GameObject PanelStolicy;
    public GameObject PanelBudowy;
    public GameObject PanelJednostek;
    public GameObject PanelWymiany;

    /// <summary>
    /// The three faction looks of the capital; Update keeps only the one matching gracze.frakcja
    /// active.
    /// </summary>
    public GameObject stolicaLudzie;
    public GameObject stolicaMroczni;
    public GameObject stolicaLas;

    public Button przyciskBudynki;
    public Button przyciskJednostki;
    public Button przyciskSurowce;
    public Button przyciskWrocMain;

    public Button przyciskWUlepszenia;
    public Button przyciskWrocBudowa;

    /// <summary>
    /// One button per construction slot. Start binds each one to the handler that selects a
    /// doZbudowania index, from 0 for budynekWymian to 7 for budynekPrzychodu in declaration order.
    /// Update tints each button by how far its slot has been built.
    /// </summary>
    public Button budynekJednostkaJeden;
    public Button budynekJednostkaDwa;
    public Button budynekJednostkaTrzy;
    public Button budynekNaZloto;
    public Button budynekNaZaopatrzenie;
    public Button budynekWymian;
    public Button budynekUlepszen;
    public Button budynekPrzychodu;

    /// <summary>
    /// Building description popup, filled by informacjeOBudynku or przyciskDochod; kupno builds the
    /// slot last shown in it.
    /// </summary>
    public GameObject opisBudynku;
    public Text nazwa;
    public Text kosztZloto;
    public Text kosztDrewno;
    public Text kosztZelazo;
    public Text kosztKrysztaly;
    public Text kosztJasnostal;
    public Text opis;
    public Button wyjscieOpis;
    public Button kupno;

    /// <summary>
    /// Recruitment rows per unit kind, index 0 to 2. Start binds and labels entries 0, 1 and 2, so
    /// each array needs at least three elements.
    /// </summary>
    public Text[] nazwaJednostki;
    public Button[] przyciskMinus;
    public Button[] przyciskPlus;
    public Text[] liczbaJednostek;
    public Text[] kosztJednostek;
    public Button[] przyciskInfo;
    public Button[] przyciskZatwierdz;
    
    
    
    /// <summary>
    /// Unit stat popup filled by InformacjeOJednostce; the faction bonuses it shows are added to
    /// local copies only.
    /// </summary>
    public GameObject infoOJednostkach;
    public Button wyjscieZJednostek;
    public Text infoNazwa;
    public Text infoAtak;
    public Text infoObrona;
    public Text infoPredkosc;
    public Text infoInicjatywa;
    public Text infoObrazenia;
    public Text infoKryt;
    public Text infoZycie;
    public Text koszt;
    public Text zaopatrzenie;
    public Text opisJednostki;
    public Button wyjscie;

    /// <summary>
    /// Trade panel controls: each Przed button picks the resource given away, each Po button the
    /// resource received, and cosPrzed and zaCosPo show the pending amounts.
    /// </summary>
    public Button wyjscieZWymiany;
    public Button zlotoPrzed;
    public Button zlotoPo;
    public Button ZelazoPrzed;
    public Button ZelazoPo;
    public Button DrewnoPrzed;
    public Button DrewnoPo;
    public Button KrysztalyPrzed;
    public Button KrysztalyPo;
    public Button JasnostalPrzed;
    public Button JasnostalPo;
    public Text cosPrzed;
    public Text zaCosPo;
    public Button plusDuzy;
    public Button minusDuzy;
    public Button potwierdzenieWymiany;

    /// <summary>
    /// Replaced in Start by the TurnAndGame found in the scene; every player resource this class
    /// reads or spends goes through its gracze.
    /// </summary>
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Read by OnMouseDown to decide whether the capital panel may open, and asked to reveal
    /// interfaces when the first unit popup closes.
    /// </summary>
    public MovementManager movMan;

    /// <summary>
    /// Capital flags and bonuses: unlocked trading and upgrades, unlocked unit kinds in
    /// jednostka[0..2], research levels in ulepszenie[0..2], and income bonuses raised by
    /// construction.
    /// </summary>
    public StatystykiStolica statsy;

    /// <summary>
    /// Construction slots 0 to 7. licznikRazy counts builds, Update treats a slot as done once
    /// licznikRazy equals ileRazy, and zbudowane stops the slot's description from opening again.
    /// </summary>
    public BudynkiZeStolicy[] doZbudowania;

    public Jednostka[] jednostkiDoKupienia;

    /// <summary>
    /// Slot chosen by the last handler that opened a description; przyciskBudowanie builds this
    /// index, so it must point at the slot the popup shows.
    /// </summary>
    public int numerZaznaczonegoBudynku;
    /// <summary>
    /// Faction index: 0 for Ludzie, 1 for Mroczni, 2 for any other frakcja string. It is recomputed
    /// each Update and in informacjeOBudynku, and it indexes every per-faction array.
    /// </summary>
    public int numerek = 0;

    /// <summary>
    /// Set by each successful build. While it is true, Update hides the buy button and
    /// przyciskBudowanie refuses to build. Nothing in this class sets it back to false.
    /// </summary>
    public bool jedenNaTure;

    /// <summary>
    /// Names of the resources given and received, compared as exact strings in every trade method;
    /// both are null until their buttons are first pressed.
    /// </summary>
    private string zasóbPrzed;
    private string zasóbPo;
    /// <summary>
    /// Pending trade amounts. Update redraws them each frame, and sprawdzanieMnoznikow clears them
    /// whenever either side of the pair changes.
    /// </summary>
    private int liczbaPrzed;
    private int liczbaPo;
    /// <summary>
    /// Units of each side added or removed per plus or minus click, set by sprawdzanieMnoznikow for
    /// the chosen pair.
    /// </summary>
    private int mnoznikPrzed;
    private int mnoznikPo;
    /// <summary>
    /// Result of the last stock check in przyciskNaPlus; it is a field, so it carries over between
    /// clicks.
    /// </summary>
    private bool mozna = false;

    /// <summary>
    /// Pending order per kind: liczbaJednostki is the unit count and cenaZaJednostki the gold still
    /// due. Count times koszt minus the price is the worth of the vouchers used.
    /// </summary>
    public int[] cenaZaJednostki;
    public int[] liczbaJednostki;

    public GameObject ramka;

    /// <summary>
    /// Zone around the capital. When it holds an army, przyciskKup adds the recruits to that army
    /// instead of raising a new one.
    /// </summary>
    public StrefaStolicy strefa;

    public string przerwa;

    public GameObject panelUlepszen;
    public Text atakNapis;
    public Text obronaNapis;
    public Text toTrzecieNapis;

    public Button atakButton;
    public Button obronaButton;
    public Button toTrzecieButton;
    public Button wyjscieUlepszenia;

    /// <summary>
    /// Research state per kind, indexed like ulepszenie: badanie marks a running research,
    /// dzienBadania holds its progress, and Update fills the czasBadan slider from it.
    /// </summary>
    public Slider[] czasBadan;
    public bool[] badanie;
    public int[] dzienBadania;

    public Typy mojeTypy;

    /// <summary>
    /// Tints for the supply and income slots after their first and second builds.
    /// </summary>
    public Color kolorJeden;
    public Color kolorDwa;

    /// <summary>
    /// Voucher counts for unit kinds 0, 1 and 2. Each voucher pays for one unit of its kind. Plus
    /// clicks spend them, and minus clicks and zwrotKuponow give them back.
    /// </summary>
    public int freeJeden = 0;
    public int freeDwa = 0;
    public int freeTsy = 0;

    /// <summary>
    /// Voucher labels; Update hides each one while its count is zero or below.
    /// </summary>
    public Text kuponJeden;
    public Text kuponDwa;
    public Text kupotTrzy;

    /// <summary>
    /// Scratch double for bonus products, truncated to int before each use.
    /// </summary>
    double pomov;
	
	// Start is called before the first frame update
	void Start () {
        // Listeners are added here, once. Several handlers serve two buttons: the return and exit
        // buttons reuse the toggles that opened their panels, so leaving a panel runs the same
        // code as entering it.
        przyciskBudynki.onClick.AddListener(wejscieWBudowe);
        przyciskJednostki.onClick.AddListener(wejscieWJednostki);
        przyciskSurowce.onClick.AddListener(wejscieWWymiane);
        przyciskWrocBudowa.onClick.AddListener(wejscieWBudowe);

        wyjscieZJednostek.onClick.AddListener(wejscieWJednostki);
        wyjscieZWymiany.onClick.AddListener(wejscieWWymiane);

        przyciskWrocMain.onClick.AddListener(wyjscieZeStolicy);

        wyjscieOpis.onClick.AddListener(wyjscieZOpisuBudynku);

        budynekWymian.onClick.AddListener(przyciskTrade);
        budynekUlepszen.onClick.AddListener(przyciskUpgrade);
        budynekJednostkaJeden.onClick.AddListener(przyciskJednostkaJeden);
        budynekJednostkaDwa.onClick.AddListener(przyciskJednostkaDwa);
        budynekJednostkaTrzy.onClick.AddListener(przyciskJednostkaTrzy);
        budynekNaZloto.onClick.AddListener(przyciskZasoby);
        budynekNaZaopatrzenie.onClick.AddListener(przyciskZaopatrzenie);
        kupno.onClick.AddListener(przyciskBudowanie);
        budynekPrzychodu.onClick.AddListener(przyciskDochod);

        zlotoPrzed.onClick.AddListener(przyciskZłotoPrzed);
        ZelazoPrzed.onClick.AddListener(przyciskZelazoPrzed);
        DrewnoPrzed.onClick.AddListener(przyciskDrewnoPrzed);
        KrysztalyPrzed.onClick.AddListener(przyciskKryształyPrzed);
        JasnostalPrzed.onClick.AddListener(przyciskJasnostalPrzed);

        zlotoPo.onClick.AddListener(przyciskZłotoPo);
        ZelazoPo.onClick.AddListener(przyciskZelazoPo);
        DrewnoPo.onClick.AddListener(przyciskDrewnoPo);
        KrysztalyPo.onClick.AddListener(przyciskKryształyPo);
        JasnostalPo.onClick.AddListener(przyciskJasnostalPo);

        plusDuzy.onClick.AddListener(przyciskNaPlus);
        minusDuzy.onClick.AddListener(przyciskNaMinus);

        potwierdzenieWymiany.onClick.AddListener(przyciskNaZatwierdzenieWymiany);

        przyciskInfo[0].onClick.AddListener(przyciskNaInfo0);
        przyciskInfo[1].onClick.AddListener(przyciskNaInfo1);
        przyciskInfo[2].onClick.AddListener(przyciskNaInfo2);
        // The popup's exit goes through przyciskNaInfo0, the only info handler whose close path
        // also calls movMan.ujawnienieInterfejsów.
        wyjscie.onClick.AddListener(przyciskNaInfo0);


        przyciskPlus[0].onClick.AddListener(PrzyciskNaPlusJednostki0);
        przyciskPlus[1].onClick.AddListener(PrzyciskNaPlusJednostki1);
        przyciskPlus[2].onClick.AddListener(PrzyciskNaPlusJednostki2);
        przyciskMinus[0].onClick.AddListener(PrzyciskNaMinusJednostki0);
        przyciskMinus[1].onClick.AddListener(PrzyciskNaMinusJednostki1);
        przyciskMinus[2].onClick.AddListener(PrzyciskNaMinusJednostki2);

        // Each lambda captures a constant index, so one przyciskKup serves all three rows; the
        // research buttons below are bound the same way.
        przyciskZatwierdz[0].onClick.AddListener(() => przyciskKup(0));
        przyciskZatwierdz[1].onClick.AddListener(() => przyciskKup(1));
        przyciskZatwierdz[2].onClick.AddListener(() => przyciskKup(2));

        wyjscieUlepszenia.onClick.AddListener(przyciskUlepszenia);
        przyciskWUlepszenia.onClick.AddListener(przyciskUlepszenia);

        atakButton.onClick.AddListener(() => przyciskZacznijBadanie(0));
        obronaButton.onClick.AddListener(() => przyciskZacznijBadanie(1));
        toTrzecieButton.onClick.AddListener(() => przyciskZacznijBadanie(2));

        // Shows the starting order values held in the serialised arrays; from here on,
        // sprawdzanieDoJednostek keeps the labels in step.
        for(int j = 0; j < 3; j++)
        {
            liczbaJednostek[j].text = liczbaJednostki[j] + "";
            kosztJednostek[j].text = cenaZaJednostki[j] + "";
        }
	
        // Looked up after the listeners are bound. Update reads it every frame and runs only after
        // Start, so Update sees the found instance.
        manadzerTury = FindObjectOfType<TurnAndGame>();
	}
	
	// Update is called once per frame
	void Update () {

        // Each voucher label is shown only while its count is positive, and its text is the count.
        if(freeJeden <= 0)
        {
            kuponJeden.gameObject.SetActive(false);
        }
        else
        {
            kuponJeden.gameObject.SetActive(true);
            kuponJeden.text = freeJeden + "";
        }
        if (freeDwa <= 0)
        {
            kuponDwa.gameObject.SetActive(false);
        }
        else
        {
            kuponDwa.gameObject.SetActive(true);
            kuponDwa.text = freeDwa + "";
        }
        if(freeTsy <= 0)
        {
            kupotTrzy.gameObject.SetActive(false);
        }
        else
        {
            kupotTrzy.gameObject.SetActive(true);
            kupotTrzy.text = freeTsy + "";
        }

        // The build button disappears once jedenNaTure is set by a build.
        if(jedenNaTure)
        {
            kupno.gameObject.SetActive(false);
        }
        else
        {
            kupno.gameObject.SetActive(true);
        }

        // Runs every frame, so the frame takes gracze.kolorGracza and gracze.stolicaGracza points
        // at this capital from the first frame on.
        ramka.GetComponent<SpriteRenderer>().color = manadzerTury.gracze.kolorGracza;
        manadzerTury.gracze.stolicaGracza = this.gameObject.GetComponent<Stolica>();

        // Same three-way faction split as in informacjeOBudynku; any frakcja other than Ludzie or
        // Mroczni maps to 2.
        if (manadzerTury.gracze.frakcja == "Ludzie") {
            numerek = 0;
        } else if (manadzerTury.gracze.frakcja == "Mroczni") {
            numerek = 1;
        } else {
            numerek = 2;
        }

        // A slot shows the done colour when licznikRazy equals ileRazy, and the not-done colour
        // otherwise.
        if (doZbudowania[0].ileRazy == doZbudowania[0].licznikRazy)
        {
            budynekWymian.image.color = new Color(0, 210, 0);
        }
        else
        {
            budynekWymian.image.color = new Color(255, 0, 0);
        }
        if (doZbudowania[1].ileRazy == doZbudowania[1].licznikRazy)
        {
            budynekUlepszen.image.color = new Color(0, 210, 0);
        }
        else
        {
            budynekUlepszen.image.color = new Color(255, 0, 0);
        }
        if(doZbudowania[2].ileRazy == doZbudowania[2].licznikRazy)
        {
            budynekJednostkaJeden.image.color = new Color(0, 210, 0);
        }
        else
        {
            budynekJednostkaJeden.image.color = new Color(255, 0, 0);
        }
        if(doZbudowania[3].ileRazy == doZbudowania[3].licznikRazy)
        {
            budynekJednostkaDwa.image.color = new Color(0, 210, 0);
        }
        else
        {
            budynekJednostkaDwa.image.color = new Color(255, 0, 0);
        }
        if(doZbudowania[4].ileRazy == doZbudowania[4].licznikRazy)
        {
            budynekJednostkaTrzy.image.color = new Color(0, 210, 0);
        }
        else
        {
            budynekJednostkaTrzy.image.color = new Color(255, 0, 0);
        }
        if(doZbudowania[5].ileRazy == doZbudowania[5].licznikRazy)
        {
            budynekNaZloto.image.color = new Color(0, 210, 0);
        }
        else
        {
            budynekNaZloto.image.color = new Color(255, 0, 0);
        }
        // Slots 6 and 7 have extra steps: a licznikRazy of 1 or 2 that has not reached ileRazy
        // gets kolorJeden or kolorDwa instead of the not-done colour.
        if (doZbudowania[6].ileRazy == doZbudowania[6].licznikRazy)
        {
            budynekNaZaopatrzenie.image.color = new Color(0, 210, 0);
        }
        else if(doZbudowania[6].licznikRazy == 1)
        {
            budynekNaZaopatrzenie.image.color = kolorJeden;
        }
        else if (doZbudowania[6].licznikRazy == 2)
        {
            budynekNaZaopatrzenie.image.color = kolorDwa;
        }
        else
        {
            budynekNaZaopatrzenie.image.color = new Color(255, 0, 0);
        }
        if (doZbudowania[7].ileRazy == doZbudowania[7].licznikRazy)
        {
            budynekPrzychodu.image.color = new Color(0, 210, 0);
        }
        else if (doZbudowania[7].licznikRazy == 1)
        {
            budynekPrzychodu.image.color = kolorJeden;
        }
        else if (doZbudowania[7].licznikRazy == 2)
        {
            budynekPrzychodu.image.color = kolorDwa;
        }
        else
        {
            budynekPrzychodu.image.color = new Color(255, 0, 0);
        }

        // The chosen source and target resources each get the highlight colour, and every other
        // trade button gets the plain one, so the current pair is always visible.
        if(zasóbPrzed != "Złoto") zlotoPrzed.image.color = new Color(0, 13, 255);
        else zlotoPrzed.image.color = new Color(255, 120, 0);
        if (zasóbPo != "Złoto") zlotoPo.image.color = new Color(0, 13, 255);
        else zlotoPo.image.color = new Color(255, 120, 0);
        if (zasóbPrzed != "Żelazo") ZelazoPrzed.image.color = new Color(0, 13, 255);
        else ZelazoPrzed.image.color = new Color(255, 120, 0);
        if (zasóbPo != "Żelazo") ZelazoPo.image.color = new Color(0, 13, 255);
        else ZelazoPo.image.color = new Color(255, 120, 0);
        if (zasóbPrzed != "Drewno") DrewnoPrzed.image.color = new Color(0, 13, 255);
        else DrewnoPrzed.image.color = new Color(255, 120, 0);
        if (zasóbPo != "Drewno") DrewnoPo.image.color = new Color(0, 13, 255);
        else DrewnoPo.image.color = new Color(255, 120, 0);
        if (zasóbPrzed != "Kryształy") KrysztalyPrzed.image.color = new Color(0, 13, 255);
        else KrysztalyPrzed.image.color = new Color(255, 120, 0);
        if (zasóbPo != "Kryształy") KrysztalyPo.image.color = new Color(0, 13, 255);
        else KrysztalyPo.image.color = new Color(255, 120, 0);
        if (zasóbPrzed != "Jasnostal") JasnostalPrzed.image.color = new Color(0, 13, 255);
        else JasnostalPrzed.image.color = new Color(255, 120, 0);
        if (zasóbPo != "Jasnostal") JasnostalPo.image.color = new Color(0, 13, 255);
        else JasnostalPo.image.color = new Color(255, 120, 0);
        // The trade handlers only change the fields; the labels are refreshed here each frame.
        cosPrzed.text = liczbaPrzed + "";
        zaCosPo.text = liczbaPo + "";

        // Only the capital look for the player's faction stays active.
        if (manadzerTury.gracze.frakcja == "Ludzie")
        {
            stolicaLudzie.gameObject.SetActive(true);
            stolicaMroczni.gameObject.SetActive(false);
            stolicaLas.gameObject.SetActive(false);
        }
        else if (manadzerTury.gracze.frakcja == "Mroczni")
        {
            stolicaLudzie.gameObject.SetActive(false);
            stolicaMroczni.gameObject.SetActive(true);
            stolicaLas.gameObject.SetActive(false);
        }
        else 
        {
            stolicaLudzie.gameObject.SetActive(false);
            stolicaMroczni.gameObject.SetActive(false);
            stolicaLas.gameObject.SetActive(true);
        }
        // Row names follow the same faction split as numerek, so they match the per-faction stats
        // that InformacjeOJednostce reads.
        if (manadzerTury.gracze.frakcja == "Ludzie")
        {
            nazwaJednostki[0].text = "Gwardzista";
            nazwaJednostki[1].text = "Adept";
            nazwaJednostki[2].text = "Kusznik";
        }
        else if(manadzerTury.gracze.frakcja == "Mroczni")
        {
            nazwaJednostki[0].text = "Bieseł";
            nazwaJednostki[1].text = "Przebity";
            nazwaJednostki[2].text = "Spaczona dusza";
        }
        else
        {
            nazwaJednostki[0].text = "Driada";
            nazwaJednostki[1].text = "Drzewiec";
            nazwaJednostki[2].text = "Młody jednorożec";
        }

        // Labels show each research level and the price of the next one, with every amount
        // multiplied by level + 1. At level 1 the text is 6/6/6/6/2000 3 tury, the same sums
        // przyciskZacznijBadanie charges.
        atakButton.GetComponentInChildren<Text>().text = "Lvl " + statsy.ulepszenie[0];
        obronaButton.GetComponentInChildren<Text>().text = "Lvl " + statsy.ulepszenie[1];
        toTrzecieButton.GetComponentInChildren<Text>().text = "Lvl " + statsy.ulepszenie[2];
        atakNapis.text = 3 * (statsy.ulepszenie[0] + 1) + "/" + 3 * (statsy.ulepszenie[0] + 1) + "/" + 3 * (statsy.ulepszenie[0] + 1) + "/" + 3 * (statsy.ulepszenie[0] + 1) + "/" + 1000 * (statsy.ulepszenie[0] + 1) + " 3 tury"; 
        obronaNapis.text = 3 * (statsy.ulepszenie[1] + 1) + "/" + 3 * (statsy.ulepszenie[1] + 1) + "/" + 3 * (statsy.ulepszenie[1] + 1) + "/" + 3 * (statsy.ulepszenie[1] + 1) + "/" + 1000 * (statsy.ulepszenie[1] + 1) + " 3 tury";
        toTrzecieNapis.text = 3 * (statsy.ulepszenie[2] + 1) + "/" + 3 * (statsy.ulepszenie[2] + 1) + "/" + 3 * (statsy.ulepszenie[2] + 1) + "/" + 3 * (statsy.ulepszenie[2] + 1) + "/" + 1000 * (statsy.ulepszenie[2] + 1) + " 3 tury";

        // Level 3 is the cap checked in przyciskZacznijBadanie, so the button turns green once it
        // is reached; nothing here turns it back.
        if(statsy.ulepszenie[0] == 3)
        {
            atakButton.GetComponent<Image>().color = Color.green;
        }
        if (statsy.ulepszenie[1] == 3)
        {
            obronaButton.GetComponent<Image>().color = Color.green;
        }
        if (statsy.ulepszenie[2] == 3)
        {
            toTrzecieButton.GetComponent<Image>().color = Color.green;
        }

        // Progress bars follow dzienBadania. The loop runs over badanie's length, so czasBadan and
        // dzienBadania need at least as many entries.
        for(int j = 0; j < badanie.Length; j++)
        {
            czasBadan[j].value = dzienBadania[j];
            // A research that has started but is still on day 0 gets a half step, so its bar shows
            // that it is running.
            if(dzienBadania[j] == 0 && badanie[j] == true)
            {
                czasBadan[j].value = 0.5f;
            }
            // A full bar completes the research for that index and resets it, so a new one can
            // start. Only indices 0 to 2 raise a level.
            if (czasBadan[j].value == czasBadan[j].maxValue)
            {
                if(j == 0)
                {
                    ukonczenieBadania(0);
                }
                else if(j == 1)
                {
                    ukonczenieBadania(1);
                }
                else if(j == 2)
                {
                    ukonczenieBadania(2);
                }
                czasBadan[j].value = 0;
                dzienBadania[j] = 0;
                badanie[j] = false;
            }
        }

	}

    /// <summary>
    /// Opens the capital panel only while it is hidden and movMan.interfejsOn is false, then sets
    /// interfejsOn on the turn manager's movMan; wyjscieZeStolicy clears that same flag.
    /// </summary>
    private void OnMouseDown()
    {
        if (!PanelStolicy.gameObject.activeSelf && !movMan.interfejsOn)
        {
            PanelStolicy.SetActive(true);
            manadzerTury.movMan.interfejsOn = true;
        }
    }

    /// <summary>
    /// Fills the description popup for a slot. Name, description and the gold, wood and iron costs
    /// come from per-faction arrays indexed by numerek, while the crystal and jasnostal costs are
    /// single values. numerek is recomputed first so the popup matches gracze.frakcja at the time
    /// of the click.
    /// </summary>
    public void informacjeOBudynku(BudynkiZeStolicy oCoCho)
    {
        if (manadzerTury.gracze.frakcja == "Ludzie")
        {
            numerek = 0;
        }
        else if (manadzerTury.gracze.frakcja == "Mroczni")
        {
            numerek = 1;
        }
        else
        {
            numerek = 2;
        }
        nazwa.text = oCoCho.nazwa[numerek] + "";
        kosztZloto.text = oCoCho.kosztZloto[numerek] + "";
        kosztDrewno.text = oCoCho.kosztDrewno[numerek] + "";
        kosztZelazo.text = oCoCho.kosztZelazo[numerek] + "";
        kosztKrysztaly.text = oCoCho.kosztKrysztaly + "";
        kosztJasnostal.text = oCoCho.kosztJasnostal + "";
        opis.text = oCoCho.opis[numerek] + "";
    }

    /// <summary>
    /// Copies the order for kind y to its two labels. Update does not redraw them, so every change
    /// to liczbaJednostki or cenaZaJednostki must be followed by this call.
    /// </summary>
    public void sprawdzanieDoJednostek(int y)
    {
        liczbaJednostek[y].text = liczbaJednostki[y] + "";
        kosztJednostek[y].text = cenaZaJednostki[y] + "";
    }

    /// <summary>
    /// Gives back the vouchers spent on the pending order of kind y, before that order is
    /// discarded: each unit the price does not cover took one.
    /// </summary>
    public void zwrotKuponow(int y)
    {
        // Example: 5 units at koszt 100 priced 300 return 5 - 300 / 100 = 2 vouchers. The division
        // needs a non-zero koszt for the kind and faction. Callers zero the order right after,
        // because a second call on the same order would return the vouchers again.
        int zwrot = liczbaJednostki[y] - cenaZaJednostki[y] / mojeTypy.typyJednostek[y].koszt[numerek];
        if (y == 0) freeJeden += zwrot;
        else if (y == 1) freeDwa += zwrot;
        else freeTsy += zwrot;
    }

    /// <summary>
    /// Adds one unit of kind 0 to the order, or with LeftShift sets the order to the largest size
    /// allowed. Only one kind can be on order at a time, so the kind 1 and kind 2 orders are
    /// dropped first, with their vouchers returned.
    /// </summary>
    public void PrzyciskNaPlusJednostki0()
    {
        zwrotKuponow(1);
        liczbaJednostki[1] = 0;
        cenaZaJednostki[1] = 0;
        sprawdzanieDoJednostek(1);
        zwrotKuponow(2);
        liczbaJednostki[2] = 0;
        cenaZaJednostki[2] = 0;
        sprawdzanieDoJednostek(2);

        // Shift: recompute the order from scratch, the largest count that fits free supply, gold
        // and, for Ludzie, the population.
        if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[0])
        {
            // Vouchers on the old order are returned first. Price minus count times koszt is minus
            // the vouchers' worth, so these three lines give free plus used. Example: koszt 100, 4
            // units priced 200, 1 voucher left gives 100, then 100 + 200 = 300, then 300 / 100 =
            // 3.
            if (cenaZaJednostki[0] < liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek])
            {
                freeJeden *= mojeTypy.typyJednostek[0].koszt[numerek];
                freeJeden -= cenaZaJednostki[0] - liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek];
                freeJeden /= mojeTypy.typyJednostek[0].koszt[numerek];
            }

            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            // Supply headroom divided by each unit's supply gives the count that fits: a maximum
            // of 50 with 20 used and 3 per unit gives 30 / 3 = 10.
            int maksimum = manadzerTury.gracze.maksymalneZaopatrzenie - manadzerTury.gracze.zaopatrzenie;
            maksimum /= mojeTypy.typyJednostek[0].zaopatrzenie[numerek];
            // Ludzie: as with a click, the order stays below the population.
            if (numerek == 0 && maksimum >= manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc)
            {
                maksimum = manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc - 1;
            }
            // Gold limits the count on the full price, before vouchers. 10 units at koszt 100 need
            // 1000 gold; with less, the count falls to gold / koszt, so 750 gold gives 7.
            if (maksimum * mojeTypy.typyJednostek[0].koszt[numerek] <= manadzerTury.gracze.złoto)
            {
                liczbaJednostki[0] = maksimum;
                cenaZaJednostki[0] = liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek];
            } else
            {
                maksimum = manadzerTury.gracze.złoto / mojeTypy.typyJednostek[0].koszt[numerek];
                liczbaJednostki[0] = maksimum;
                cenaZaJednostki[0] = liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek];
            }

            // Vouchers then lower the price without raising the count. 10 units at 100 with 3
            // vouchers cost 700 and use all 3; 2 units with 3 vouchers cost 0 and leave 1.
            if(liczbaJednostki[0] > freeJeden)
            {      
                cenaZaJednostki[0] -= freeJeden * mojeTypy.typyJednostek[0].koszt[numerek];
                freeJeden = 0;
            }
            else if(liczbaJednostki[0] <= freeJeden)
            {
                cenaZaJednostki[0] = 0;             
                freeJeden -= liczbaJednostki[0];
            }

            sprawdzanieDoJednostek(0);
        }
        else
        {
            // One more unit needs gold for a full unit even when a voucher will pay for it, supply
            // room for the whole order plus one, and the kind unlocked by its building. With
            // LeftShift held but the kind locked, control also lands here, and this check stops
            // it.
            if (cenaZaJednostki[0] + mojeTypy.typyJednostek[0].koszt[numerek] <= manadzerTury.gracze.złoto && (liczbaJednostki[0] + 1) * mojeTypy.typyJednostek[0].zaopatrzenie[numerek] + manadzerTury.gracze.zaopatrzenie <= manadzerTury.gracze.maksymalneZaopatrzenie && statsy.jednostka[0])
            {
                // The first test binds when sprawdzanieFrakcji() returns 0, the second when
                // numerek is 0. For Ludzie together they cap the order at ludnosc - 1: with
                // ludnosc 5 the order stops at 4, the same cap the shift branch sets.
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc > liczbaJednostki[0] + 1 || manadzerTury.gracze.sprawdzanieFrakcji() != 0)
                {
                    if (numerek != 0 || liczbaJednostki[0] < manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc)
                    {
                        // A remaining voucher pays for the unit instead of gold, so the price
                        // stays the same.
                        if (freeJeden > 0)
                        {
                            freeJeden--;
                        }
                        else
                        {
                            cenaZaJednostki[0] += mojeTypy.typyJednostek[0].koszt[numerek];
                        }
                        liczbaJednostki[0]++;
                        sprawdzanieDoJednostek(0);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same as PrzyciskNaPlusJednostki0 for kind 1 with freeDwa, after dropping the kind 0 and kind
    /// 2 orders.
    /// </summary>
    public void PrzyciskNaPlusJednostki1()
    {
        zwrotKuponow(0);
        liczbaJednostki[0] = 0;
        cenaZaJednostki[0] = 0;
        sprawdzanieDoJednostek(0);
        zwrotKuponow(2);
        liczbaJednostki[2] = 0;
        cenaZaJednostki[2] = 0;
        sprawdzanieDoJednostek(2);

        if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[1])
        {
            if (cenaZaJednostki[1] < liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek])
            {
                freeDwa *= mojeTypy.typyJednostek[1].koszt[numerek];
                freeDwa -= cenaZaJednostki[1] - liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek];
                freeDwa /= mojeTypy.typyJednostek[1].koszt[numerek];
            }

            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            int maksimum = manadzerTury.gracze.maksymalneZaopatrzenie - manadzerTury.gracze.zaopatrzenie;
            maksimum /= mojeTypy.typyJednostek[1].zaopatrzenie[numerek];
            // Ludzie population cap, as for kind 0: the shift fill stops one below ludnosc.
            if (numerek == 0 && maksimum >= manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc)
            {
                maksimum = manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc - 1;
            }
            if (maksimum * mojeTypy.typyJednostek[1].koszt[numerek] <= manadzerTury.gracze.złoto)
            {
                liczbaJednostki[1] = maksimum;
                cenaZaJednostki[1] = liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek];
            }
            else
            {
                maksimum = manadzerTury.gracze.złoto / mojeTypy.typyJednostek[1].koszt[numerek];
                liczbaJednostki[1] = maksimum;
                cenaZaJednostki[1] = liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek];
            }

            if (liczbaJednostki[1] > freeDwa)
            {
                cenaZaJednostki[1] -= freeDwa * mojeTypy.typyJednostek[1].koszt[numerek];
                freeDwa = 0;
            }
            else if (liczbaJednostki[1] <= freeDwa)
            {
                cenaZaJednostki[1] = 0;             
                freeDwa -= liczbaJednostki[1];
            }

            sprawdzanieDoJednostek(1);
        }
        else
        {
            // Same per-click checks as for kind 0, applied to kind 1's costs and supply.
            if (cenaZaJednostki[1] + mojeTypy.typyJednostek[1].koszt[numerek] <= manadzerTury.gracze.złoto && (liczbaJednostki[1] + 1) * mojeTypy.typyJednostek[1].zaopatrzenie[numerek] + manadzerTury.gracze.zaopatrzenie <= manadzerTury.gracze.maksymalneZaopatrzenie && statsy.jednostka[1])
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc > liczbaJednostki[1] + 1 || manadzerTury.gracze.sprawdzanieFrakcji() != 0)
                {
                    if (numerek != 0 || liczbaJednostki[1] < manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc)
                    {
                        if (freeDwa > 0)
                        {
                            freeDwa--;
                        }
                        else
                        {
                            cenaZaJednostki[1] += mojeTypy.typyJednostek[1].koszt[numerek];
                        }
                        liczbaJednostki[1]++;
                        sprawdzanieDoJednostek(1);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same as PrzyciskNaPlusJednostki0 for kind 2 with freeTsy, after dropping the kind 1 and kind
    /// 0 orders.
    /// </summary>
    public void PrzyciskNaPlusJednostki2()
    {
        zwrotKuponow(1);
        liczbaJednostki[1] = 0;
        cenaZaJednostki[1] = 0;
        sprawdzanieDoJednostek(1);
        zwrotKuponow(0);
        liczbaJednostki[0] = 0;
        cenaZaJednostki[0] = 0;
        sprawdzanieDoJednostek(0);

        if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[2])
        {
            if (cenaZaJednostki[2] < liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek])
            {
                freeTsy *= mojeTypy.typyJednostek[2].koszt[numerek];
                freeTsy -= cenaZaJednostki[2] - liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek];
                freeTsy /= mojeTypy.typyJednostek[2].koszt[numerek];
            }

            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;
            int maksimum = manadzerTury.gracze.maksymalneZaopatrzenie - manadzerTury.gracze.zaopatrzenie;
            maksimum /= mojeTypy.typyJednostek[2].zaopatrzenie[numerek];
            if (numerek == 0 && maksimum >= manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc)
            {
                maksimum = manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc - 1;
            }
            // Gold cap on the full price before vouchers, as for kind 0.
            if (maksimum * mojeTypy.typyJednostek[2].koszt[numerek] <= manadzerTury.gracze.złoto)
            {
                liczbaJednostki[2] = maksimum;
                cenaZaJednostki[2] = liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek];
            }
            else
            {
                maksimum = manadzerTury.gracze.złoto / mojeTypy.typyJednostek[2].koszt[numerek];
                liczbaJednostki[2] = maksimum;
                cenaZaJednostki[2] = liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek];
            }

            if (liczbaJednostki[2] > freeTsy)
            {
                cenaZaJednostki[2] -= freeTsy * mojeTypy.typyJednostek[2].koszt[numerek];
                freeTsy = 0;
            }
            else if (liczbaJednostki[2] <= freeTsy)
            {
                cenaZaJednostki[2] = 0;             
                freeTsy -= liczbaJednostki[2];
            }

            sprawdzanieDoJednostek(2);
        }
        else
        {
            if (cenaZaJednostki[2] + mojeTypy.typyJednostek[2].koszt[numerek] <= manadzerTury.gracze.złoto && (liczbaJednostki[2] + 1) * mojeTypy.typyJednostek[2].zaopatrzenie[numerek] + manadzerTury.gracze.zaopatrzenie <= manadzerTury.gracze.maksymalneZaopatrzenie && statsy.jednostka[2])
            {
                if (manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc > liczbaJednostki[2] + 1 || manadzerTury.gracze.sprawdzanieFrakcji() != 0)
                {
                    if (numerek != 0 || liczbaJednostki[2] < manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc)
                    {
                        if (freeTsy > 0)
                        {
                            freeTsy--;
                        }
                        else
                        {
                            cenaZaJednostki[2] += mojeTypy.typyJednostek[2].koszt[numerek];
                        }
                        liczbaJednostki[2]++;
                        sprawdzanieDoJednostek(2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes one unit of kind 0 from the order, or with LeftShift clears it. The kind 1 and kind
    /// 2 orders are dropped first, with their vouchers returned.
    /// </summary>
    public void PrzyciskNaMinusJednostki0()
    {
        zwrotKuponow(1);
        liczbaJednostki[1] = 0;
        cenaZaJednostki[1] = 0;
        sprawdzanieDoJednostek(1);
        zwrotKuponow(2);
        liczbaJednostki[2] = 0;
        cenaZaJednostki[2] = 0;
        sprawdzanieDoJednostek(2);

        if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[0])
        {
            // LeftShift returns every voucher in the order with the same arithmetic as the plus
            // handler, then zeroes the order.
            if (cenaZaJednostki[0] < liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek])
            {
                freeJeden *= mojeTypy.typyJednostek[0].koszt[numerek];
                freeJeden -= cenaZaJednostki[0] - liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek];
                freeJeden /= mojeTypy.typyJednostek[0].koszt[numerek];
            }
            
          
            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            sprawdzanieDoJednostek(0);
        }
        else
        {
            // A single step needs price ≥ koszt and at least one unit. An order paid entirely by
            // vouchers (price 0) therefore is not reduced this way, but LeftShift with minus still
            // clears it.
            if (cenaZaJednostki[0] - mojeTypy.typyJednostek[0].koszt[numerek] >= 0 && liczbaJednostki[0] - 1 >= 0 && statsy.jednostka[0])
            {
                // When vouchers are in the order, the unit removed is a voucher unit: 3 units at
                // koszt 100 priced 200 drop to 2 units, still priced 200, and the voucher comes
                // back. Otherwise the price falls by one koszt.
                if (cenaZaJednostki[0] < liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek])
                {
                    freeJeden++;
                }
                else
                {
                    cenaZaJednostki[0] -= mojeTypy.typyJednostek[0].koszt[numerek];
                }

                liczbaJednostki[0]--;
                sprawdzanieDoJednostek(0);
            }
        }
    }
    /// <summary>
    /// Same as PrzyciskNaMinusJednostki0 for kind 1 with freeDwa.
    /// </summary>
    public void PrzyciskNaMinusJednostki1()
    {
        zwrotKuponow(0);
        liczbaJednostki[0] = 0;
        cenaZaJednostki[0] = 0;
        sprawdzanieDoJednostek(0);
        zwrotKuponow(2);
        liczbaJednostki[2] = 0;
        cenaZaJednostki[2] = 0;
        sprawdzanieDoJednostek(2);

        if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[1])
        {
            if (cenaZaJednostki[1] < liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek])
            {
                freeDwa *= mojeTypy.typyJednostek[1].koszt[numerek];
                freeDwa -= cenaZaJednostki[1] - liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek];
                freeDwa /= mojeTypy.typyJednostek[1].koszt[numerek];
            }

            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            sprawdzanieDoJednostek(1);
        }
        else
        {
            if (cenaZaJednostki[1] - mojeTypy.typyJednostek[1].koszt[numerek] >= 0 && liczbaJednostki[1] - 1 >= 0 && statsy.jednostka[1])
            {
                if (cenaZaJednostki[1] < liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek])
                {
                    freeDwa++;
                }
                else
                {
                    cenaZaJednostki[1] -= mojeTypy.typyJednostek[1].koszt[numerek];
                }
                liczbaJednostki[1]--;
                sprawdzanieDoJednostek(1);
            }
        }
    }
    /// <summary>
    /// Same as PrzyciskNaMinusJednostki0 for kind 2 with freeTsy.
    /// </summary>
    public void PrzyciskNaMinusJednostki2()
    {
        zwrotKuponow(1);
        liczbaJednostki[1] = 0;
        cenaZaJednostki[1] = 0;
        sprawdzanieDoJednostek(1);
        zwrotKuponow(0);
        liczbaJednostki[0] = 0;
        cenaZaJednostki[0] = 0;
        sprawdzanieDoJednostek(0);

        if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[2])
        {
            if (cenaZaJednostki[2] < liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek])
            {
                freeTsy *= mojeTypy.typyJednostek[2].koszt[numerek];
                freeTsy -= cenaZaJednostki[2] - liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek];
                freeTsy /= mojeTypy.typyJednostek[2].koszt[numerek];
            }

            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;
            sprawdzanieDoJednostek(2);
        }
        else
        {
            if (cenaZaJednostki[2] - mojeTypy.typyJednostek[2].koszt[numerek] >= 0 && liczbaJednostki[2] - 1 >= 0 && statsy.jednostka[2])
            {
                if (cenaZaJednostki[2] < liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek])
                {
                    freeTsy++;
                }
                else
                {
                    cenaZaJednostki[2] -= mojeTypy.typyJednostek[2].koszt[numerek];
                }
                liczbaJednostki[2]--;
                sprawdzanieDoJednostek(2);
            }
        }
    }

    /// <summary>
    /// Toggles the unit popup for kind 0, and closing it also calls movMan.ujawnienieInterfejsów.
    /// The popup is shared, so pressing any info button while it is open closes it instead of
    /// switching kinds.
    /// </summary>
    public void przyciskNaInfo0()
    {
        if (!infoOJednostkach.gameObject.activeSelf)
        {
            InformacjeOJednostce(0);
            infoOJednostkach.gameObject.SetActive(true);
        }
        else
        {           
            infoOJednostkach.gameObject.SetActive(false);
            movMan.ujawnienieInterfejsów();
        }
    }
    /// <summary>
    /// Kind 1 toggle; its close path does not call ujawnienieInterfejsów.
    /// </summary>
    public void przyciskNaInfo1()
    {
        if (!infoOJednostkach.gameObject.activeSelf)
        {
            InformacjeOJednostce(1);
            infoOJednostkach.gameObject.SetActive(true);
        }
        else
        {
            infoOJednostkach.gameObject.SetActive(false);
        }
    }
    public void przyciskNaInfo2()
    {
        if (!infoOJednostkach.gameObject.activeSelf)
        {
            InformacjeOJednostce(2);
            infoOJednostkach.gameObject.SetActive(true);
        }
        else
        {
            infoOJednostkach.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the stats of kind y for this faction. The current faction bonuses are added to local
    /// copies, so mojeTypy is left unchanged.
    /// </summary>
    public void InformacjeOJednostce(int y)
    {
        int atak = mojeTypy.typyJednostek[y].atak[numerek];
        int obrona = mojeTypy.typyJednostek[y].obrona[numerek];
        int predkosc = mojeTypy.typyJednostek[y].predkosc[numerek];
        int inicjatywa = mojeTypy.typyJednostek[y].inicjatywa[numerek];
        int obrazeniaMin = mojeTypy.typyJednostek[y].obrazeniaMin[numerek];
        int obrazeniaMaks = mojeTypy.typyJednostek[y].obrazeniaMaks[numerek];
        int kryt = mojeTypy.typyJednostek[y].kryt[numerek];
        int zycie = mojeTypy.typyJednostek[y].zycie[numerek];
        int koszt = mojeTypy.typyJednostek[y].koszt[numerek];

        // Ludzie: how far morale is from 5 is added to speed, initiative and life, and ten times
        // that to crit. Morale 8 and morale 2 both give 3, so crit gains 30.
        if(numerek == 0)
        {
            int pomocI;
            if (manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
            {
                pomocI = manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
            }
            else
            {
                pomocI = 5 - manadzerTury.gracze.drzewka.ludzieDrzewo.morale;
            }
            predkosc += pomocI;
            inicjatywa += pomocI;
            zycie += pomocI;
            kryt += 10 * pomocI;
        }
        // Mroczni: one flat bonus is added to attack and defence.
        if(numerek == 1)
        {
            atak += manadzerTury.gracze.drzewka.mroczniDrzewo.bonus;
            obrona += manadzerTury.gracze.drzewka.mroczniDrzewo.bonus;
        }
        // Las: a per-kind adaptive bonus is added to attack and defence, and ekosystem is added to
        // crit while maxOutTimer is positive.
        if(numerek == 2)
        {
            atak += manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[y];
            obrona += manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[y];

            if(manadzerTury.gracze.drzewka.lasDrzewo.maxOutTimer > 0)
            {
                kryt += manadzerTury.gracze.drzewka.lasDrzewo.ekosystem;
            }
        }

        infoNazwa.text = mojeTypy.typyJednostek[y].nazwa[numerek];
        infoAtak.text = atak + "";
        infoObrona.text = obrona + "";
        infoPredkosc.text = predkosc + "";
        infoInicjatywa.text = inicjatywa + "";
        infoObrazenia.text = obrazeniaMin + "-" + obrazeniaMaks;
        infoKryt.text = kryt + "";
        infoZycie.text = zycie + "";
        // this.koszt is the label field; the bare koszt is the local cost read above.
        this.koszt.text = koszt + "";
        zaopatrzenie.text = mojeTypy.typyJednostek[y].zaopatrzenie[numerek] + "";
        opisJednostki.text = mojeTypy.typyJednostek[y].opis[numerek] + "";

    }

    /// <summary>
    /// Sets the per-click amounts for the chosen pair and clears the pending amounts, so changing
    /// either resource restarts the trade. The pair reads as amount given per amount received:
    /// Drewno to Złoto gives 1 wood for 50 gold.
    /// </summary>
    public void sprawdzanieMnoznikow()
    {

        liczbaPrzed = 0;
        liczbaPo = 0;
        
        // The same resource on both sides gives 0 and 0, so plus clicks add nothing. While zasóbPo
        // is still null, no inner branch matches and the previous multipliers stay.
        if (zasóbPrzed == "Drewno")
        {
            if (zasóbPo == "Drewno")
            {
                mnoznikPrzed = 0;
                mnoznikPo = 0;
            }
            else if (zasóbPo == "Żelazo")
            {
                mnoznikPrzed = 3;
                mnoznikPo = 1;
            }
            else if (zasóbPo == "Kryształy" || zasóbPo == "Jasnostal")
            {
                mnoznikPrzed = 5;
                mnoznikPo = 1;
            }
            else if(zasóbPo == "Złoto")
            {
                mnoznikPrzed = 1;
                mnoznikPo = 50;
            }

        }
        else if(zasóbPrzed == "Żelazo")
        {
            if (zasóbPo == "Żelazo")
            {
                mnoznikPrzed = 0;
                mnoznikPo = 0;
            }
            else if (zasóbPo == "Drewno")
            {
                mnoznikPrzed = 3;
                mnoznikPo = 1;
            }
            else if (zasóbPo == "Kryształy" || zasóbPo == "Jasnostal")
            {
                mnoznikPrzed = 5;
                mnoznikPo = 1;
            }
            else if(zasóbPo == "Złoto")
            {
                mnoznikPrzed = 1;
                mnoznikPo = 50;
            }
        }
        else if(zasóbPrzed == "Kryształy")
        {
            // Kryształy and Jasnostal trade one for one with each other, and two of either buy one
            // wood or one iron.
            if (zasóbPo == "Drewno" || zasóbPo == "Żelazo")
            {
                mnoznikPrzed = 2;
                mnoznikPo = 1;
            }
            else if (zasóbPo == "Kryształy")
            {
                mnoznikPrzed = 0;
                mnoznikPo = 0;
            }
            else if (zasóbPo == "Jasnostal")
            {
                mnoznikPrzed = 1;
                mnoznikPo = 1;
            }
            else if(zasóbPo == "Złoto")
            {
                mnoznikPrzed = 1;
                mnoznikPo = 100;
            }
        }
        else if(zasóbPrzed == "Jasnostal")
        {
            if (zasóbPo == "Drewno" || zasóbPo == "Żelazo")
            {
                mnoznikPrzed = 2;
                mnoznikPo = 1;
            }
            else if (zasóbPo == "Jasnostal")
            {
                mnoznikPrzed = 0;
                mnoznikPo = 0;
            }
            else if (zasóbPo == "Kryształy")
            {
                mnoznikPrzed = 1;
                mnoznikPo = 1;
            }
            else if(zasóbPo == "Złoto")
            {
                mnoznikPrzed = 1;
                mnoznikPo = 100;
            }
        }
        else if(zasóbPrzed == "Złoto")
        {
            // Gold buys at 200 per wood or iron and 500 per crystal or jasnostal, but selling
            // gives only 50 per wood or iron and 100 per crystal or jasnostal.
            if (zasóbPo == "Złoto")
            {
                mnoznikPrzed = 0;
                mnoznikPo = 0;
            }
            else if (zasóbPo == "Drewno" || zasóbPo == "Żelazo")
            {
                mnoznikPrzed = 200;
                mnoznikPo = 1;
            }
            else if (zasóbPo == "Kryształy" || zasóbPo == "Jasnostal")
            {
                mnoznikPrzed = 500;
                mnoznikPo = 1;
            }
        }
    }

    /// <summary>
    /// Toggles the build panel; przyciskWrocBudowa shares this handler.
    /// </summary>
    public void wejscieWBudowe()
    {

        if (!PanelBudowy.gameObject.activeSelf) {
            PanelBudowy.SetActive(true);
        } else {
            PanelBudowy.SetActive(false);
        }
        
    }
    /// <summary>
    /// Toggles the recruitment panel. Closing it drops every order and returns its vouchers. On
    /// both paths the rows are recoloured by whether statsy unlocks each kind.
    /// </summary>
    public void wejscieWJednostki()
    {
        
        if (!PanelJednostek.gameObject.activeSelf) {
            PanelJednostek.SetActive(true);
        } else {
            
            PanelJednostek.SetActive(false);
            // The vouchers already applied to an order are given back before it is zeroed.
            zwrotKuponow(2);
            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;
            sprawdzanieDoJednostek(2);
            zwrotKuponow(1);
            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            sprawdzanieDoJednostek(1);
            zwrotKuponow(0);
            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            sprawdzanieDoJednostek(0);
        }
        
        // Locked kinds get black buttons. The plus and minus handlers also test statsy.jednostka,
        // so a locked kind cannot be put on order.
        if(!statsy.jednostka[0])
        {
            przyciskMinus[0].image.color = new Color(0, 0, 0);
            przyciskPlus[0].image.color = new Color(0, 0, 0);
            przyciskZatwierdz[0].image.color = new Color(0, 0, 0);
        }else
        {
            przyciskMinus[0].image.color = new Color(255, 0, 0);
            przyciskPlus[0].image.color = new Color(0, 255, 0);
            przyciskZatwierdz[0].image.color = new Color(0, 0, 255);
        }
        if (!statsy.jednostka[1])
        {
            przyciskMinus[1].image.color = new Color(0, 0, 0);
            przyciskPlus[1].image.color = new Color(0, 0, 0);
            przyciskZatwierdz[1].image.color = new Color(0, 0, 0);
        }
        else
        {
            przyciskMinus[1].image.color = new Color(255, 0, 0);
            przyciskPlus[1].image.color = new Color(0, 255, 0);
            przyciskZatwierdz[1].image.color = new Color(0, 0, 255);
        }
        if (!statsy.jednostka[2])
        {
            przyciskMinus[2].image.color = new Color(0, 0, 0);
            przyciskPlus[2].image.color = new Color(0, 0, 0);
            przyciskZatwierdz[2].image.color = new Color(0, 0, 0);
        }
        else
        {
            przyciskMinus[2].image.color = new Color(255, 0, 0);
            przyciskPlus[2].image.color = new Color(0, 255, 0);
            przyciskZatwierdz[2].image.color = new Color(0, 0, 255);
        }

    }
    /// <summary>
    /// The trade panel toggles only after construction slot 0 has set statsy.wymianaZasobow.
    /// </summary>
    public void wejscieWWymiane()
    {
        if (statsy.wymianaZasobow) {
            if (!PanelWymiany.gameObject.activeSelf)
            {
                PanelWymiany.SetActive(true);
            }
            else
            {
                
                PanelWymiany.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Closes the capital panel and clears interfejsOn on the turn manager's movMan, undoing what
    /// OnMouseDown set.
    /// </summary>
    public void wyjscieZeStolicy()
    {
        if (PanelStolicy.gameObject.activeSelf) {

            PanelStolicy.SetActive(false);
            manadzerTury.movMan.interfejsOn = false;
        }
        
    }

    public void wyjscieZOpisuBudynku()
    {
        if (opisBudynku.gameObject.activeSelf)
        {
            opisBudynku.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The slot handlers show the description only for a building that is not yet built, and only
    /// then record which slot the buy button will build.
    /// </summary>
    public void przyciskTrade()
    {
        if (!doZbudowania[0].zbudowane)
        {
            numerZaznaczonegoBudynku = 0;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    public void przyciskUpgrade()
    {
        if (!doZbudowania[1].zbudowane)
        {
            numerZaznaczonegoBudynku = 1;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    public void przyciskJednostkaJeden()
    {
        if (!doZbudowania[2].zbudowane)
        {
            numerZaznaczonegoBudynku = 2;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    public void przyciskJednostkaDwa()
    {
        if (!doZbudowania[3].zbudowane)
        {
            numerZaznaczonegoBudynku = 3;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    public void przyciskJednostkaTrzy()
    {
        if (!doZbudowania[4].zbudowane)
        {
            numerZaznaczonegoBudynku = 4;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    public void przyciskZasoby()
    {
        if (!doZbudowania[5].zbudowane)
        {
            numerZaznaczonegoBudynku = 5;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    public void przyciskZaopatrzenie()
    {
        if (!doZbudowania[6].zbudowane)
        {
            numerZaznaczonegoBudynku = 6;
            informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
            opisBudynku.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Slot 7 fills the popup itself because its gold cost is indexed by licznikRazy, the number of
    /// builds so far, while the other costs stay per faction. After one build the popup shows
    /// kosztZloto[1], so kosztZloto needs an entry for every count licznikRazy can reach.
    /// </summary>
    public void przyciskDochod()
    {
        if (!doZbudowania[7].zbudowane)
        {
            numerZaznaczonegoBudynku = 7;
            nazwa.text = doZbudowania[numerZaznaczonegoBudynku].nazwa[numerek] + "";
            kosztZloto.text = doZbudowania[numerZaznaczonegoBudynku].kosztZloto[doZbudowania[numerZaznaczonegoBudynku].licznikRazy] + "";
            kosztDrewno.text = doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek] + "";
            kosztZelazo.text = doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek] + "";
            kosztKrysztaly.text = doZbudowania[numerZaznaczonegoBudynku].kosztKrysztaly + "";
            kosztJasnostal.text = doZbudowania[numerZaznaczonegoBudynku].kosztJasnostal + "";
            opis.text = doZbudowania[numerZaznaczonegoBudynku].opis[numerek] + "";
            opisBudynku.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the slot in numerZaznaczonegoBudynku if the player can pay and jedenNaTure is clear.
    /// Each build raises licznikRazy, marks the slot built, closes the popup, sets jedenNaTure and
    /// applies the slot's effect.
    /// </summary>
    public void przyciskBudowanie()
    {
        // Slot 7 charges gold by build count and does not check crystals or jasnostal. With
        // jedenNaTure set it falls through to the else-if, whose own jedenNaTure test refuses as
        // well.
        if(numerZaznaczonegoBudynku == 7 && !jedenNaTure)
        {
            if(manadzerTury.gracze.złoto >= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[doZbudowania[numerZaznaczonegoBudynku].licznikRazy] && manadzerTury.gracze.drewno >= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek] && manadzerTury.gracze.zelazo >= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek])
            {
                manadzerTury.gracze.złoto -= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[doZbudowania[numerZaznaczonegoBudynku].licznikRazy];
                manadzerTury.gracze.drewno -= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek];
                manadzerTury.gracze.zelazo -= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek];
                doZbudowania[numerZaznaczonegoBudynku].licznikRazy++;
                doZbudowania[numerZaznaczonegoBudynku].zbudowane = true;
                opisBudynku.gameObject.SetActive(false);
                jedenNaTure = true;
                // Income grows with each build: 500, then 1000, then 2000 more bonusZloto, for
                // 3500 in total after three builds.
                if(doZbudowania[numerZaznaczonegoBudynku].licznikRazy == 1)
                {
                    statsy.bonusZloto += 500;
                } else if (doZbudowania[numerZaznaczonegoBudynku].licznikRazy == 2)
                {
                    statsy.bonusZloto += 1000;
                } else if (doZbudowania[numerZaznaczonegoBudynku].licznikRazy == 3)
                {
                    statsy.bonusZloto += 2000;
                }

            }
        }
        else if(manadzerTury.gracze.złoto >= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[numerek] && manadzerTury.gracze.drewno >= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek] && manadzerTury.gracze.zelazo >= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek] &&  manadzerTury.gracze.krysztaly >= doZbudowania[numerZaznaczonegoBudynku].kosztKrysztaly && manadzerTury.gracze.jasnostal >= doZbudowania[numerZaznaczonegoBudynku].kosztJasnostal && !jedenNaTure)
        {
            manadzerTury.gracze.złoto -= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[numerek];
            manadzerTury.gracze.drewno -= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek];
            manadzerTury.gracze.zelazo -= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek];
            manadzerTury.gracze.krysztaly -= doZbudowania[numerZaznaczonegoBudynku].kosztKrysztaly;
            manadzerTury.gracze.jasnostal -= doZbudowania[numerZaznaczonegoBudynku].kosztJasnostal;
            doZbudowania[numerZaznaczonegoBudynku].licznikRazy++;
            doZbudowania[numerZaznaczonegoBudynku].zbudowane = true;
            opisBudynku.gameObject.SetActive(false);
            jedenNaTure = true;
            // Effects by slot: 0 unlocks trading, 1 the upgrade panel, 2 to 4 unit kinds 0 to 2, 5
            // a faction income bonus, and 6 adds ten capital supply. Slot 7 never gets here,
            // because its own branch comes first.
            if (numerZaznaczonegoBudynku == 0)
            {
                statsy.wymianaZasobow = true;
            } else if (numerZaznaczonegoBudynku == 1)
            {
                statsy.ulepszeniaActive = true;
            } else if (numerZaznaczonegoBudynku == 2)
            {
                statsy.jednostka[0] = true;
            } else if (numerZaznaczonegoBudynku == 3)
            {
                statsy.jednostka[1] = true;
            } else if (numerZaznaczonegoBudynku == 4)
            {
                statsy.jednostka[2] = true;
            } else if (numerZaznaczonegoBudynku == 5)
            {
                // Slot 5 depends on faction: 500 gold for Ludzie, 2 iron for Mroczni, 2 wood for
                // Las; any other frakcja string gets nothing.
                if(manadzerTury.gracze.frakcja == "Ludzie")
                {
                    statsy.bonusZloto += 500;
                } else if(manadzerTury.gracze.frakcja == "Mroczni")
                {
                    statsy.bonusZelazo += 2;
                } else if(manadzerTury.gracze.frakcja == "Las")
                {
                    statsy.bonusDrewno += 2;
                }
            } else if (numerZaznaczonegoBudynku == 6)
            {
                manadzerTury.gracze.zaopatrzenieStolicy += 10;
            }
        }
    }

    /// <summary>
    /// Each resource button sets one side of the pair and recomputes the rates, which also clears
    /// the pending amounts.
    /// </summary>
    public void przyciskZłotoPrzed()
    {
        zasóbPrzed = "Złoto";
        sprawdzanieMnoznikow();
    }

    public void przyciskZelazoPrzed()
    {
        zasóbPrzed = "Żelazo";
        sprawdzanieMnoznikow();
    }
    public void przyciskDrewnoPrzed()
    {
        zasóbPrzed = "Drewno";
        sprawdzanieMnoznikow();
    }
    public void przyciskKryształyPrzed()
    {
        zasóbPrzed = "Kryształy";
        sprawdzanieMnoznikow();
    }
    public void przyciskJasnostalPrzed()
    {
        zasóbPrzed = "Jasnostal";
        sprawdzanieMnoznikow();
    }

    public void przyciskZłotoPo()
    {
        zasóbPo = "Złoto";
        sprawdzanieMnoznikow();
    }

    public void przyciskZelazoPo()
    {
        zasóbPo = "Żelazo";
        sprawdzanieMnoznikow();
    }
    public void przyciskDrewnoPo()
    {
        zasóbPo = "Drewno";
        sprawdzanieMnoznikow();
    }
    public void przyciskKryształyPo()
    {
        zasóbPo = "Kryształy";
        sprawdzanieMnoznikow();
    }
    public void przyciskJasnostalPo()
    {
        zasóbPo = "Jasnostal";
        sprawdzanieMnoznikow();
    }

    /// <summary>
    /// Steps both amounts back by one click's worth. If either would go negative, both reset to 0,
    /// so a minus right after a pair change leaves them at 0.
    /// </summary>
    public void przyciskNaMinus()
    {
        liczbaPrzed -= mnoznikPrzed;
        liczbaPo -= mnoznikPo;

        if(liczbaPrzed < 0 || liczbaPo < 0)
        {
            liczbaPrzed = 0;
            liczbaPo = 0;
        }
    }

    /// <summary>
    /// Adds one click's worth to both amounts only if the source stock covers the new total. With
    /// 120 wood at 3 per click, the 41st click would need 123 and is refused. Only the source is
    /// checked; the amount received has no limit.
    /// </summary>
    public void przyciskNaPlus()
    {
        if (zasóbPrzed == "Drewno")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze.drewno)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Żelazo")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze.zelazo)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Kryształy")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze.krysztaly)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Jasnostal")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze.jasnostal)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Złoto")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze.złoto)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }

        // With no source chosen, none of the branches above runs, so mozna keeps the previous
        // click's result.
        if (mozna == true)
        {

            liczbaPrzed += mnoznikPrzed;
            liczbaPo += mnoznikPo;
        }
    }

    /// <summary>
    /// Applies the pending trade: deducts from the source and adds to the target, then clears both
    /// amounts. With no plus clicks both amounts are 0, so nothing changes; a source that no longer
    /// covers its amount trades nothing.
    /// </summary>
    public void przyciskNaZatwierdzenieWymiany()
    {
        if (zasóbPrzed == "Drewno" && liczbaPrzed <= manadzerTury.gracze.drewno)
        {
            manadzerTury.gracze.drewno -= liczbaPrzed;
        }
        else if (zasóbPrzed == "Żelazo" && liczbaPrzed <= manadzerTury.gracze.zelazo)
        {
            manadzerTury.gracze.zelazo -= liczbaPrzed;
        }
        else if (zasóbPrzed == "Kryształy" && liczbaPrzed <= manadzerTury.gracze.krysztaly)
        {
            manadzerTury.gracze.krysztaly -= liczbaPrzed;
        }
        else if (zasóbPrzed == "Jasnostal" && liczbaPrzed <= manadzerTury.gracze.jasnostal)
        {
            manadzerTury.gracze.jasnostal -= liczbaPrzed;
        }
        else if (zasóbPrzed == "Złoto" && liczbaPrzed <= manadzerTury.gracze.złoto)
        {
            manadzerTury.gracze.złoto -= liczbaPrzed;
        }
        else
        {
            // The source no longer covers the amount (spent since it was set): nothing is traded.
            liczbaPo = 0;
        }

        // With the same resource on both sides the amounts are 0 from sprawdzanieMnoznikow, so
        // confirming moves nothing.
        if (zasóbPo == "Drewno")
        {
            manadzerTury.gracze.drewno += liczbaPo;
        }
        else if (zasóbPo == "Żelazo")
        {
            manadzerTury.gracze.zelazo += liczbaPo;
        }
        else if (zasóbPo == "Kryształy")
        {
            manadzerTury.gracze.krysztaly += liczbaPo;
        }
        else if (zasóbPo == "Jasnostal")
        {
            manadzerTury.gracze.jasnostal += liczbaPo;
        }
        else if (zasóbPo == "Złoto")
        {
            manadzerTury.gracze.złoto += liczbaPo;
        }

        liczbaPrzed = 0;
        liczbaPo = 0;
    }

    /// <summary>
    /// Turns the pending order of kind numerPrzycisku into soldiers and pays cenaZaJednostki in
    /// gold. The soldiers go to the army standing in the capital zone if there is one, otherwise to
    /// the first inactive army of gracze. All three orders are cleared at the end whether or not
    /// the purchase happened.
    /// </summary>
    public void przyciskKup(int numerPrzycisku)
    {
        
        int nr = 0;
        bool check = false;

        if (strefa.armiaJest)
        {
            // A pending selekcja bonus on the zone army is settled before recruiting. Without
            // selekcjaNaturalna 3 it is dropped; otherwise part of it goes to the kind the Las
            // tree holds the fewest of.
            if (strefa.armiaWStrefie.selekcja)
            {
                if (manadzerTury.gracze.drzewka.lasDrzewo.selekcjaNaturalna != 3)
                {
                    strefa.armiaWStrefie.bonusTutaj = 0;
                    strefa.armiaWStrefie.selekcja = false;
                }
                else
                {
                    // That kind must have strictly fewer than both others; on a tie no kind gains,
                    // but the bonus is still cleared. The gain is bonusTutaj times ekosystem times
                    // 0.03, truncated, added to gracze.typy for the player's faction: 10 and 20
                    // give 6 attack and 6 defence.
                    if (manadzerTury.gracze.drzewka.lasDrzewo.driady < manadzerTury.gracze.drzewka.lasDrzewo.drzewce && manadzerTury.gracze.drzewka.lasDrzewo.driady < manadzerTury.gracze.drzewka.lasDrzewo.rozce)
                    {
                        pomov = strefa.armiaWStrefie.bonusTutaj;
                        pomov *= manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * 0.03;
                        manadzerTury.gracze.typy.typyJednostek[0].atak[manadzerTury.gracze.sprawdzanieFrakcji()] += (int)pomov;
                        manadzerTury.gracze.typy.typyJednostek[0].obrona[manadzerTury.gracze.sprawdzanieFrakcji()] += (int)pomov;
                    }
                    else if (manadzerTury.gracze.drzewka.lasDrzewo.drzewce < manadzerTury.gracze.drzewka.lasDrzewo.driady && manadzerTury.gracze.drzewka.lasDrzewo.drzewce < manadzerTury.gracze.drzewka.lasDrzewo.rozce)
                    {
                        pomov = strefa.armiaWStrefie.bonusTutaj;
                        pomov *= manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * 0.03;
                        manadzerTury.gracze.typy.typyJednostek[1].atak[manadzerTury.gracze.sprawdzanieFrakcji()] += (int)pomov;
                        manadzerTury.gracze.typy.typyJednostek[1].obrona[manadzerTury.gracze.sprawdzanieFrakcji()] += (int)pomov;
                    }
                    else if (manadzerTury.gracze.drzewka.lasDrzewo.rozce < manadzerTury.gracze.drzewka.lasDrzewo.driady && manadzerTury.gracze.drzewka.lasDrzewo.rozce < manadzerTury.gracze.drzewka.lasDrzewo.drzewce)
                    {
                        pomov = strefa.armiaWStrefie.bonusTutaj;
                        pomov *= manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * 0.03;
                        manadzerTury.gracze.typy.typyJednostek[2].atak[manadzerTury.gracze.sprawdzanieFrakcji()] += (int)pomov;
                        manadzerTury.gracze.typy.typyJednostek[2].obrona[manadzerTury.gracze.sprawdzanieFrakcji()] += (int)pomov;
                    }
                    strefa.armiaWStrefie.bonusTutaj = 0;
                    strefa.armiaWStrefie.selekcja = false;
                }
            }

            // A slot already holding this kind wins; otherwise the last empty one (level 0).
            for (int i = 0; i < strefa.armiaWStrefie.jednostki.Length; i++)
            {
                // Trace for kind 1 (level 2) with slot levels 0, 2, 0: slot 0 is taken as empty,
                // slot 1 matches and replaces it, and slot 2 is empty but the pick now has level
                // 2, so slot 1 stays.
                if ((strefa.armiaWStrefie.jednostki[i].poziomJednostki == 0 && (!check || strefa.armiaWStrefie.jednostki[nr].poziomJednostki == 0)) || strefa.armiaWStrefie.jednostki[i].poziomJednostki == numerPrzycisku + 1)
                {
                    nr = i;
                    check = true;
                }
            }
            // If the army has no free or matching slot, or nothing is ordered, nothing is bought,
            // and the order is still cleared below.
            if (check && liczbaJednostki[numerPrzycisku] > 0)
            {
                // The count is added to what the slot already holds, and the slot's level is set
                // to this kind, so an empty slot takes this kind. For Ludzie, both ludnosc and
                // inProgres drop by the count.
                int pomoc = strefa.armiaWStrefie.jednostki[nr].liczebność;
                strefa.armiaWStrefie.jednostki[nr].poziomJednostki = numerPrzycisku + 1;
                strefa.armiaWStrefie.jednostki[nr].liczebność = pomoc + liczbaJednostki[numerPrzycisku];
                manadzerTury.gracze.złoto -= cenaZaJednostki[numerPrzycisku];
                if (numerek == 0)
                {
                    manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc -= liczbaJednostki[numerPrzycisku];
                    manadzerTury.gracze.drzewka.ludzieDrzewo.inProgres -= liczbaJednostki[numerPrzycisku];
                }

                liczbaJednostki[numerPrzycisku] = 0;
                cenaZaJednostki[numerPrzycisku] = 0;

                liczbaJednostek[numerPrzycisku].text = liczbaJednostki[numerPrzycisku] + "";
                kosztJednostek[numerPrzycisku].text = cenaZaJednostki[numerPrzycisku] + "";
            }
        }
        else
        {
            // If every army is active, or nothing is ordered, no purchase happens and the order is
            // still discarded.
            for (int i = 0; i < manadzerTury.gracze.armieGracza.Length; i++)
            {
                // The first army with aktywnosc false is switched on, with the order in its slot 0
                // replacing that slot's count. For Ludzie only ludnosc drops on this path.
                if (!manadzerTury.gracze.armieGracza[i].aktywnosc && liczbaJednostki[numerPrzycisku] > 0)
                {
                    manadzerTury.gracze.armieGracza[i].aktywnosc = true;
                    manadzerTury.gracze.armieGracza[i].gameObject.SetActive(true);
                    manadzerTury.gracze.armieGracza[i].jednostki[0].poziomJednostki = numerPrzycisku + 1;
                    manadzerTury.gracze.armieGracza[i].jednostki[0].liczebność = liczbaJednostki[numerPrzycisku];
                    manadzerTury.gracze.złoto -= cenaZaJednostki[numerPrzycisku];
                    if (numerek == 0)
                    {
                        manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc -= liczbaJednostki[numerPrzycisku];
                    }
                    liczbaJednostki[numerPrzycisku] = 0;
                    cenaZaJednostki[numerPrzycisku] = 0;
                    liczbaJednostek[numerPrzycisku].text = liczbaJednostki[numerPrzycisku] + "";
                    kosztJednostek[numerPrzycisku].text = cenaZaJednostki[numerPrzycisku] + "";
                    // przywrocPunkty runs on the new army after the order is written; the loop
                    // then ends at this army.
                    manadzerTury.gracze.armieGracza[i].przywrocPunkty();
                    i = manadzerTury.gracze.armieGracza.Length;
                    break;
                }
            }
        }
        // An order that found no army gives its vouchers back.
        zwrotKuponow(0);
        // After a purchase the bought kind's refund is 0 - 0 / koszt = 0, since its count and
        // price were already zeroed.
        zwrotKuponow(1);
        zwrotKuponow(2);
        // The orders are zeroed only after the refunds, because zwrotKuponow reads the counts and
        // prices.
        liczbaJednostki[0] = 0;
        cenaZaJednostki[0] = 0;
        liczbaJednostki[1] = 0;
        cenaZaJednostki[1] = 0;
        liczbaJednostki[2] = 0;
        cenaZaJednostki[2] = 0;
        sprawdzanieDoJednostek(0);
        sprawdzanieDoJednostek(1);
        sprawdzanieDoJednostek(2);
    }

    /// <summary>
    /// Toggles the upgrade panel and PanelJednostek together; it opens only after slot 1 has set
    /// ulepszeniaActive. Closing here hides PanelJednostek directly, so the orders and vouchers
    /// stay as they were.
    /// </summary>
    public void przyciskUlepszenia()
    {
        if (panelUlepszen.gameObject.activeSelf)
        {
            panelUlepszen.gameObject.SetActive(false);
            PanelJednostek.gameObject.SetActive(false);
        }
        else
        {
            if (statsy.ulepszeniaActive)
            {
                panelUlepszen.gameObject.SetActive(true);
                PanelJednostek.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts research numer if the player can pay level + 1 times 1000 gold and 3 of each other
    /// resource, the level is below 3, and no research is running for it. At level 2 that is 3000
    /// gold and 9 of each. The cost is paid at once, and Update completes the research when its
    /// slider fills.
    /// </summary>
    public void przyciskZacznijBadanie(int numer)
    {
        // The value before this click, compared with the value after the purchase below.
        bool trwalo = badanie[numer];
        if(numer == 0)
        {
            if (manadzerTury.gracze.złoto >= 1000 * (statsy.ulepszenie[0] + 1) && manadzerTury.gracze.drewno >= 3 * (statsy.ulepszenie[0] + 1) && manadzerTury.gracze.zelazo >= 3 * (statsy.ulepszenie[0] + 1) && manadzerTury.gracze.krysztaly >= 3 * (statsy.ulepszenie[0] + 1) && manadzerTury.gracze.jasnostal >= 3 * (statsy.ulepszenie[0] + 1) && statsy.ulepszenie[0] < 3 && badanie[numer] == false)
            {
                badanie[numer] = true;
                manadzerTury.gracze.złoto -= 1000 * (statsy.ulepszenie[0] + 1);
                manadzerTury.gracze.drewno -= 3 * (statsy.ulepszenie[0] + 1);
                manadzerTury.gracze.zelazo -= 3 * (statsy.ulepszenie[0] + 1);
                manadzerTury.gracze.krysztaly -= 3 * (statsy.ulepszenie[0] + 1);
                manadzerTury.gracze.jasnostal -= 3 * (statsy.ulepszenie[0] + 1);
            }
        }
        else if(numer == 1)
        {
            if (manadzerTury.gracze.złoto >= 1000 * (statsy.ulepszenie[1] + 1) && manadzerTury.gracze.drewno >= 3 * (statsy.ulepszenie[1] + 1) && manadzerTury.gracze.zelazo >= 3 * (statsy.ulepszenie[1] + 1) && manadzerTury.gracze.krysztaly >= 3 * (statsy.ulepszenie[1] + 1) && manadzerTury.gracze.jasnostal >= 3 * (statsy.ulepszenie[1] + 1) && statsy.ulepszenie[1] < 3 && badanie[numer] == false)
            {
                badanie[numer] = true;
                manadzerTury.gracze.złoto -= 1000 * (statsy.ulepszenie[1] + 1);
                manadzerTury.gracze.drewno -= 3 * (statsy.ulepszenie[1] + 1);
                manadzerTury.gracze.zelazo -= 3 * (statsy.ulepszenie[1] + 1);
                manadzerTury.gracze.krysztaly -= 3 * (statsy.ulepszenie[1] + 1);
                manadzerTury.gracze.jasnostal -= 3 * (statsy.ulepszenie[1] + 1);
            }
        }
        else if(numer == 2)
        {
            if (manadzerTury.gracze.złoto >= 1000 * (statsy.ulepszenie[2] + 1) && manadzerTury.gracze.drewno >= 3 * (statsy.ulepszenie[2] + 1) && manadzerTury.gracze.zelazo >= 3 * (statsy.ulepszenie[2] + 1) && manadzerTury.gracze.krysztaly >= 3 * (statsy.ulepszenie[2] + 1) && manadzerTury.gracze.jasnostal >= 3 * (statsy.ulepszenie[2] + 1) && statsy.ulepszenie[2] < 3 && badanie[numer] == false)
            {
                badanie[numer] = true;
                manadzerTury.gracze.złoto -= 1000 * (statsy.ulepszenie[2] + 1);
                manadzerTury.gracze.drewno -= 3 * (statsy.ulepszenie[2] + 1);
                manadzerTury.gracze.zelazo -= 3 * (statsy.ulepszenie[2] + 1);
                manadzerTury.gracze.krysztaly -= 3 * (statsy.ulepszenie[2] + 1);
                manadzerTury.gracze.jasnostal -= 3 * (statsy.ulepszenie[2] + 1);
            }
        }
        // Las short-research shift: a research this click started begins on day 1.
        if(!trwalo && badanie[numer] && manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.skróconeBadania)
        {
            dzienBadania[numer] = 1;
        }
    }

    /// <summary>
    /// Applies a finished research for kind numerBadania to mojeTypy for this faction. The level
    /// rises first, so the checks below see the new level.
    /// </summary>
    public void ukonczenieBadania(int numerBadania)
    {
        if(numerBadania == 0)
        {
            statsy.ulepszenie[0]++;
            // Each level gives +2 attack and +2 defence, or +4 each for Las with ulepszoneBadania.
            mojeTypy.typyJednostek[0].atak[numerek] += 2;
            mojeTypy.typyJednostek[0].obrona[numerek] += 2;

            if(manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.ulepszoneBadania){
                    mojeTypy.typyJednostek[0].atak[numerek] += 2;
                    mojeTypy.typyJednostek[0].obrona[numerek] += 2;
            }

            // Reaching level 3 adds a faction extra for kind 0: +4 life for Ludzie, +1 minimum and
            // maximum damage for Mroczni, +2 initiative for the others.
            if(statsy.ulepszenie[0] == 3)
            {
                if (numerek == 0)
                {
                    mojeTypy.typyJednostek[0].zycie[numerek] += 4;
                }else if (numerek == 1)
                {
                    mojeTypy.typyJednostek[0].obrazeniaMaks[numerek] += 1;
                    mojeTypy.typyJednostek[0].obrazeniaMin[numerek] += 1;
                }else
                {
                    mojeTypy.typyJednostek[0].inicjatywa[numerek] += 2;
                }
            }

            // For Las with adaptacja 1, ekosystem times the new level times 0.5, truncated, is
            // added to the kind's adaptive bonus, and the bonus duration is set to 3. Ekosystem 3
            // gives 1 at level 1 and 3 at level 2.
            if(manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.adaptacja == 1)
            {
                pomov = manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * statsy.ulepszenie[0] * 0.5;
                    manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[0] += (int)pomov;
                manadzerTury.gracze.drzewka.lasDrzewo.czasTrwaniaBonusu = 3;
            }
        }
        else if(numerBadania == 1)
        {
            statsy.ulepszenie[1]++;
            mojeTypy.typyJednostek[1].atak[numerek] += 2;
            mojeTypy.typyJednostek[1].obrona[numerek] += 2;

            if (manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.ulepszoneBadania)
            {
                mojeTypy.typyJednostek[1].atak[numerek] += 2;
                mojeTypy.typyJednostek[1].obrona[numerek] += 2;
            }

            // Level 3 extra for kind 1: +2 initiative for Ludzie, +2 minimum damage for Mroczni,
            // +2 speed for the others.
            if (statsy.ulepszenie[1] == 3)
            {
                if (numerek == 0)
                {
                    mojeTypy.typyJednostek[1].inicjatywa[numerek] += 2;
                }
                else if (numerek == 1)
                {
                    mojeTypy.typyJednostek[1].obrazeniaMin[numerek] += 2;
                }
                else
                {
                    mojeTypy.typyJednostek[1].predkosc[numerek] += 2;
                }
            }

            if (manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.adaptacja == 1)
            {
                pomov = manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * statsy.ulepszenie[1] * 0.5;
                manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[1] += (int)pomov;
                manadzerTury.gracze.drzewka.lasDrzewo.czasTrwaniaBonusu = 3;
            }
        }
        else if(numerBadania == 2)
        {
            statsy.ulepszenie[2]++;
            mojeTypy.typyJednostek[2].atak[numerek] += 2;
            mojeTypy.typyJednostek[2].obrona[numerek] += 2;

            if (manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.ulepszoneBadania)
            {
                mojeTypy.typyJednostek[2].atak[numerek] += 2;
                mojeTypy.typyJednostek[2].obrona[numerek] += 2;
            }

            // Level 3 extra for kind 2: +10 crit for Ludzie, +2 maximum damage for Mroczni, +10
            // life for the others.
            if (statsy.ulepszenie[2] == 3)
            {
                if (numerek == 0)
                {
                    mojeTypy.typyJednostek[2].kryt[numerek] += 10;
                }
                else if (numerek == 1)
                {
                    mojeTypy.typyJednostek[2].obrazeniaMaks[numerek] += 2;
                }
                else
                {
                    mojeTypy.typyJednostek[2].zycie[numerek] += 10;
                }
            }

            // Same adaptation rule as for kind 0, applied to bonusAdaptacyjny[2].
            if (manadzerTury.gracze.frakcja == "Las" && manadzerTury.gracze.drzewka.lasDrzewo.adaptacja == 1)
            {
                pomov = manadzerTury.gracze.drzewka.lasDrzewo.ekosystem * statsy.ulepszenie[2] * 0.5;
                manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[2] += (int)pomov;
                manadzerTury.gracze.drzewka.lasDrzewo.czasTrwaniaBonusu = 3;
            }
        }
    }


}
