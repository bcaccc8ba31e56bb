/*
 * Runs one town hall on the map. It borrows the shared build-panel buttons from the scene's
 * SzkieletEkspansja, and every frame it turns its four slot tags into shown or hidden house and
 * resource sprites. A click selects the hall as obsługiwany for every entry in the current
 * player's ekspansje. The same click opens the panel when the player owns the hall and its
 * guardian is dead, and claims the hall while an Interakcja trigger overlaps it. Every hall
 * subscribes to the same buttons, so one button click reaches each hall's handler, and only the
 * hall that is its own obsługiwany acts. A purchase sets a slot tag, spends kosztyUlepszenia gold
 * and sets ulepszono, which every buy handler checks first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using Unity;

public class Ratusz : MonoBehaviour
{
    
    /// <summary>
    /// Found lazily in Update. It supplies gracze, the current player whose gold, faction, tree
    /// counters and number all handlers read.
    /// </summary>
    public TurnAndGame manadzerTury;
    public MovementManager movMan;
    public Button exitButton;
    /// <summary>
    /// Passed to gracze.Ekspansja when the hall is claimed in OnMouseDown.
    /// </summary>
    public int numerUgracza;
    /// <summary>
    /// Start sets it to 99. OnMouseDown opens the build panel only when it equals the current
    /// player's numerGracza.
    /// </summary>
    public int numerPosiadacza;
    /// <summary>
    /// True while a collider tagged Interakcja overlaps this hall's trigger. It is set and cleared
    /// by the trigger callbacks and read by OnMouseDown to claim the hall.
    /// </summary>
    public bool wZasiegu;
    /// <summary>
    /// Its SpriteRenderer is recoloured to the claiming player's kolorGracza.
    /// </summary>
    public GameObject ramka;
    /// <summary>
    /// Active whenever slot one's tag is anything other than "Brak"; the other Domek objects follow
    /// the same rule for their slots.
    /// </summary>
    public GameObject DomekJeden;
    /// <summary>
    /// Each slot has one symbol per tag value, and Update keeps at most one of the three active,
    /// matching the slot's tag.
    /// </summary>
    public GameObject zlotoSymbolJeden;
    public GameObject zaopatrzenieSymbolJeden;
    public GameObject zasobySymbolJeden;
    public GameObject zlotoSymbolDwa;
    public GameObject zaopatrzenieSymbolDwa;
    public GameObject zasobySymbolDwa;
    public GameObject zlotoSymbolTrzy;
    public GameObject zaopatrzenieSymbolTrzy;
    public GameObject zasobySymbolTrzy;
    public GameObject zlotoSymbolCztery;
    public GameObject zaopatrzenieSymbolCztery;
    public GameObject zasobySymbolCztery;
    public GameObject DomekDwa;
    public GameObject DomekTrzy;
    public GameObject DomekCztery;


    /// <summary>
    /// Start overwrites this and every button field below with the objects held by
    /// SzkieletEkspansja, so all halls share one panel and one set of buttons.
    /// </summary>
    public GameObject panelBudowy;
    public Button zlotoPoziomJeden;
    public Button zaopatrzeniePoziomJeden;
    public Button zasobyPoziomJeden;
    /// <summary>
    /// Takes "Brak" for an empty slot or one of "Zloto", "Zaopatrzenie" and "Zasoby"; Update and
    /// the panel logic compare against these exact strings.
    /// </summary>
    public string jedenTag;
    /// <summary>
    /// Ensures the Ludzie tree's tendencja rises at most once for slot one of this hall, even if
    /// the slot is bought more than once.
    /// </summary>
    public bool tendencjaJeden;


    public Button zaopatrzeniePoziomDwa;
    public Button zasobyPoziomDwa;
    public Button zlotoPoziomDwa;
    public string dwaTag;
    public bool tendencjaDwa;


    public Button zasobyPoziomTrzy;
    public Button zlotoPoziomTrzy;
    public Button zaopatrzeniePoziomTrzy;
    public string trzyTag;
    public bool tendencjaTrzy;

    public Button zlotoPoziomCztery;
    public Button zaopatrzeniePoziomCztery;
    public Button zasobyPoziomCztery;
    public string czteryTag;
    public bool tendencjaCztery;



    
    int kolor;
    /// <summary>
    /// Set by every successful purchase, and every buy handler refuses to act while it is true.
    /// </summary>
    public bool ulepszono;
    /// <summary>
    /// Its zyje flag is read only after the owner check passes, so the panel stays closed while the
    /// guardian lives.
    /// </summary>
    public NeutralArmii mojStraznik;

    /// <summary>
    /// The hall last clicked by the current player, written into every hall in gracze.ekspansje by
    /// OnMouseDown. The buy handlers act only when it points back at themselves.
    /// </summary>
    public Ratusz obsługiwany;

    public SzkieletEkspansja szkielet;
    // Start is called before the first frame update
    void Start()
    {
        // Assumes a SzkieletEkspansja exists in the scene; the next line dereferences the result
        // without a check.
        szkielet = FindObjectOfType<SzkieletEkspansja>();
        panelBudowy = szkielet.panelBudowy;
        zlotoPoziomJeden = szkielet.zlotoPoziomJeden;
        zaopatrzeniePoziomJeden = szkielet.zaopatrzeniePoziomJeden;
        zasobyPoziomJeden = szkielet.zasobyPoziomJeden;

        zaopatrzeniePoziomDwa = szkielet.zaopatrzeniePoziomDwa;
        zasobyPoziomDwa = szkielet.zasobyPoziomDwa;
        zlotoPoziomDwa = szkielet.zlotoPoziomDwa;

        zasobyPoziomTrzy = szkielet.zasobyPoziomTrzy;
        zlotoPoziomTrzy = szkielet.zlotoPoziomTrzy;
        zaopatrzeniePoziomTrzy = szkielet.zaopatrzeniePoziomTrzy;

        zlotoPoziomCztery = szkielet.zlotoPoziomCztery;
        zaopatrzeniePoziomCztery = szkielet.zaopatrzeniePoziomCztery;
        zasobyPoziomCztery = szkielet.zasobyPoziomCztery;
        exitButton = szkielet.wyjscie;

        // Until this changes, the owner check in OnMouseDown fails for any player whose
        // numerGracza is not 99.
        numerPosiadacza = 99;
        // All four slots start empty, so Update hides every house and symbol on the first frame.
        jedenTag = "Brak";
        dwaTag = "Brak";
        trzyTag = "Brak";
        czteryTag = "Brak";
        // Each hall adds its own listeners to the shared buttons. With three halls in the scene,
        // one click on zlotoPoziomJeden calls zlotoJeden three times, once per hall, and the
        // obsługiwany check filters the calls.
        exitButton.onClick.AddListener(exitPanelBudowy);
        zlotoPoziomJeden.onClick.AddListener(zlotoJeden);
        zasobyPoziomJeden.onClick.AddListener(zasobyJeden);
        zaopatrzeniePoziomJeden.onClick.AddListener(zaopatrzenieJeden);

        zlotoPoziomDwa.onClick.AddListener(zlotoDwa);
        zasobyPoziomDwa.onClick.AddListener(zasobyDwa);
        zaopatrzeniePoziomDwa.onClick.AddListener(zaopatrzenieDwa);

        zlotoPoziomTrzy.onClick.AddListener(zlotoTrzy);
        zasobyPoziomTrzy.onClick.AddListener(zasobyTrzy);
        zaopatrzeniePoziomTrzy.onClick.AddListener(zaopatrzenieTrzy);

        zlotoPoziomCztery.onClick.AddListener(zlotoCztery);
        zasobyPoziomCztery.onClick.AddListener(zasobyCztery);
        zaopatrzeniePoziomCztery.onClick.AddListener(zaopatrzenieCztery);

    }

    // Update is called once per frame
    void Update()
    {
        // The visuals are rebuilt from the tags every frame, so a tag written by another hall's
        // handler through obsługiwany shows up on the next frame.
        if(jedenTag != "Brak")
        {
            DomekJeden.gameObject.SetActive(true);
        }
        else
        {
            DomekJeden.gameObject.SetActive(false);
        }
        if (jedenTag == "Zloto")
        {
            zlotoSymbolJeden.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolJeden.gameObject.SetActive(false);
        }
        if (jedenTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolJeden.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolJeden.gameObject.SetActive(false);
        }
        if (jedenTag == "Zasoby")
        {
            zasobySymbolJeden.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolJeden.gameObject.SetActive(false);
        }
        // The manager lookups sit before the trade-network check below, which dereferences
        // manadzerTury.
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        if (!movMan)
        {
            movMan = FindObjectOfType<MovementManager>();
        }
        if (dwaTag != "Brak")
        {
            DomekDwa.gameObject.SetActive(true);
        }
        else
        {
            DomekDwa.gameObject.SetActive(false);
        }
        if (dwaTag == "Zloto")
        {
            zlotoSymbolDwa.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolDwa.gameObject.SetActive(false);
        }
        if (dwaTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolDwa.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolDwa.gameObject.SetActive(false);
        }
        if (dwaTag == "Zasoby")
        {
            zasobySymbolDwa.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolDwa.gameObject.SetActive(false);
        }
        if (trzyTag != "Brak")
        {
            DomekTrzy.gameObject.SetActive(true);
        }
        else
        {
            DomekTrzy.gameObject.SetActive(false);
        }
        if (trzyTag == "Zloto")
        {
            zlotoSymbolTrzy.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolTrzy.gameObject.SetActive(false);
        }
        if (trzyTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolTrzy.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolTrzy.gameObject.SetActive(false);
        }
        if (trzyTag == "Zasoby")
        {
            zasobySymbolTrzy.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolTrzy.gameObject.SetActive(false);
        }
        if (czteryTag != "Brak")
        {
            DomekCztery.gameObject.SetActive(true);
        }
        else
        {
            DomekCztery.gameObject.SetActive(false);
        }
        if (czteryTag == "Zloto")
        {
            zlotoSymbolCztery.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolCztery.gameObject.SetActive(false);
        }
        if (czteryTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolCztery.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolCztery.gameObject.SetActive(false);
        }
        if (czteryTag == "Zasoby")
        {
            zasobySymbolCztery.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolCztery.gameObject.SetActive(false);
        }
        // Grants a one-time bonus once all four slots are filled, the current player's faction is
        // "Ludzie" and that player's tree has siecHandlowa above zero. The siecHandlowa field on
        // this hall stops the bonus from repeating every frame.
        if (!siecHandlowa && jedenTag != "Brak" && dwaTag != "Brak" && trzyTag != "Brak" && czteryTag != "Brak" && manadzerTury.gracze.frakcja == "Ludzie"
            && manadzerTury.gracze.drzewka.ludzieDrzewo.siecHandlowa > 0)
        {
            siecHandlowa = true;
            // Example: with liczbaSieci 1 and przyrostZloto 300, filling the fourth slot leaves 2
            // and 450.
            manadzerTury.gracze.drzewka.ludzieDrzewo.liczbaSieci++;
            manadzerTury.gracze.przyrostZloto += 150;
        }
    }
    private void OnMouseDown()
    {
        
        // While any interface is open, the whole click is ignored, including claiming the hall.
        if (!movMan.interfejsOn)
        {
            // Opening the panel requires that the current player owns the hall, that no interface
            // is open and that the guardian is not alive.
            if (numerPosiadacza == manadzerTury.gracze.numerGracza && !movMan.interfejsOn && !mojStraznik.zyje)
            {
                
                panelBudowy.SetActive(true);
                // Sets the shared flag that both OnMouseDown and the outer check read, so clicks
                // on other halls do nothing until exitPanelBudowy clears it.
                manadzerTury.movMan.interfejsOn = true;
                // Only empty slots get all three buttons shown again. A filled slot keeps whatever
                // visibility the last handler left on the shared buttons.
                if (jedenTag == "Brak")
                {
                    zaopatrzeniePoziomJeden.gameObject.SetActive(true);
                    zasobyPoziomJeden.gameObject.SetActive(true);
                    zlotoPoziomJeden.gameObject.SetActive(true);
                }
                if (dwaTag == "Brak")
                {
                    zaopatrzeniePoziomDwa.gameObject.SetActive(true);
                    zasobyPoziomDwa.gameObject.SetActive(true);
                    zlotoPoziomDwa.gameObject.SetActive(true);
                }
                if( trzyTag == "Brak")
                {
                    zaopatrzeniePoziomTrzy.gameObject.SetActive(true);
                    zasobyPoziomTrzy.gameObject.SetActive(true);
                    zlotoPoziomTrzy.gameObject.SetActive(true);
                }
                if( czteryTag == "Brak")
                {
                    zaopatrzeniePoziomCztery.gameObject.SetActive(true);
                    zasobyPoziomCztery.gameObject.SetActive(true);
                    zlotoPoziomCztery.gameObject.SetActive(true);
                }
            }
            // Claiming is checked separately from the panel, so one click can both open the panel
            // and claim the hall if both conditions hold.
            if (wZasiegu)
            {
                manadzerTury.gracze.Ekspansja(numerUgracza);
                ramka.GetComponent<SpriteRenderer>().color = manadzerTury.gracze.kolorGracza;
                // One-time resettlement bonus for the Ludzie faction, for example ludnosc 20 and
                // morale 5 become 28 and 4. The przesiedlono flag keeps later claims of this hall
                // from repeating it.
                if(manadzerTury.gracze.frakcja == "Ludzie" && manadzerTury.gracze.drzewka.ludzieDrzewo.przesiedlenia == 1 && !przesiedlono)
                {
                    manadzerTury.gracze.drzewka.ludzieDrzewo.ludnosc += 8;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.morale -= 1;
                    przesiedlono = true;
                }
                // One-time recruit for the Mroczni faction, followed by a call that refreshes the
                // interfaces. The przeduszono flag limits it to once per hall.
                if(manadzerTury.gracze.frakcja == "Mroczni" && manadzerTury.gracze.drzewka.mroczniDrzewo.NowiRekruci > 0 && !przeduszono)
                {
                    manadzerTury.gracze.drzewka.mroczniDrzewo.nowiRekrut();
                    przeduszono = true;
                    manadzerTury.movMan.ujawnienieInterfejsów();
                }
            }
            // Points every hall in the current player's ekspansje at this one, so only this hall's
            // button handlers pass their obsługiwany check until another hall is clicked.
            for (int i = 0; i < manadzerTury.gracze.ekspansje.Length; i++)
            {
                manadzerTury.gracze.ekspansje[i].obsługiwany = gameObject.GetComponent<Ratusz>();
            }
        }
    }
    /// <summary>
    /// One-time flags for the trade-network bonus, the resettlement bonus and the recruit bonus,
    /// each kept per hall.
    /// </summary>
    public bool siecHandlowa;
    public bool przesiedlono;
    public bool przeduszono;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Entering an Interakcja collider puts the hall in range for claiming on the next click.
        if(collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
        // Any colliding object tagged Teren is destroyed outright.
        if(collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving the Interakcja collider removes the hall from claiming range.
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }
    /// <summary>
    /// Closes the shared panel and clears interfejsOn so halls react to clicks again. Every hall
    /// subscribes this, so it runs once per hall on each exit click.
    /// </summary>
    public void exitPanelBudowy()
    {
        panelBudowy.SetActive(false);
        manadzerTury.movMan.interfejsOn = false;
    }
    /// <summary>
    /// Buys gold for slot one. The outer condition puts the funds check alongside the ulepszono and
    /// selection checks, so a player short of gold gets no effect at all, not even the button
    /// toggling below.
    /// </summary>
    public void zlotoJeden()
    {
        // Every hall runs this on the same click; only the hall that is its own obsługiwany
        // passes.
        if (!ulepszono && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (jedenTag != "Zloto" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia)
            {

                // Since obsługiwany is this hall here, the tag, the hidden buttons and ulepszono
                // all land on the same hall.
                obsługiwany.jedenTag = "Zloto";
                // Example: złoto 300 with kosztyUlepszenia 200 leaves 100. The check before it
                // keeps the balance from going below zero on this path.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                // Leaves only the chosen gold button visible in slot one's row.
                zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                zasobyPoziomJeden.gameObject.SetActive(false);
                // From here on, every buy handler on this hall refuses to act.
                ulepszono = true;
               

                // The per-slot flag means a Ludzie player adds at most one tendencja per slot per
                // hall.
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaJeden)
                {
                    tendencjaJeden = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
                
            }
            else if (jedenTag == "Zloto" && zasobyPoziomJeden.gameObject.activeSelf || zaopatrzeniePoziomJeden.gameObject.activeSelf)
            {
                zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                zasobyPoziomJeden.gameObject.SetActive(false);
            }
            else
            {
                // Re-shows the two alternatives to the gold button in slot one.
                zaopatrzeniePoziomJeden.gameObject.SetActive(true);
                zasobyPoziomJeden.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Unlike the gold variant, the funds check sits in the inner condition, so the show and hide
    /// branches below run on the served hall whatever its gold.
    /// </summary>
    public void zasobyJeden()
    {
        // The outer gate has no funds check, so the toggling branches run regardless of gold.
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (jedenTag != "Zasoby" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // With the selection check passed, this writes to this hall's own slot one.
                obsługiwany.jedenTag = "Zasoby";
                // Gold drops by exactly kosztyUlepszenia, for example 250 becomes 50 at a cost of
                // 200.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                zlotoPoziomJeden.gameObject.SetActive(false);
                // Blocks every later purchase on this hall.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaJeden)
                {
                    tendencjaJeden = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (jedenTag == "Zasoby" && zaopatrzeniePoziomJeden.gameObject.activeSelf || zlotoPoziomJeden.gameObject.activeSelf)
            {
                // Hides the two alternatives to the resources button in slot one.
                zlotoPoziomJeden.gameObject.SetActive(false);
                zaopatrzeniePoziomJeden.gameObject.SetActive(false);
            }
            else
            {
                // Re-shows the two alternatives to the resources button.
                zlotoPoziomJeden.gameObject.SetActive(true);
                zaopatrzeniePoziomJeden.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys supplies for slot one. Unlike the other two slot-one handlers, its last branch carries
    /// its own condition, so some button states pass through without any change.
    /// </summary>
    public void zaopatrzenieJeden()
    {
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (jedenTag != "Zaopatrzenie" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany==gameObject.GetComponent<Ratusz>())
            {
                // Marks slot one as supplies on the selected hall, which is this hall.
                obsługiwany.jedenTag = "Zaopatrzenie";
                // Spent only after the affordability check in the same condition.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zasobyPoziomJeden.gameObject.SetActive(false);
                zlotoPoziomJeden.gameObject.SetActive(false);
                // After this, the hall accepts no further buys.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaJeden)
                {
                    tendencjaJeden = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (jedenTag == "Zaopatrzenie" && zasobyPoziomJeden.gameObject.activeSelf || zlotoPoziomJeden.gameObject.activeSelf)
            {
                // Hides the gold and resources buttons of slot one.
                zlotoPoziomJeden.gameObject.SetActive(false);
                zasobyPoziomJeden.gameObject.SetActive(false);
            }
            else if (jedenTag == "Zaopatrzenie" && !zasobyPoziomJeden.gameObject.activeSelf || !zlotoPoziomJeden.gameObject.activeSelf)
            {
                // Shows the gold and resources buttons of slot one again.
                zlotoPoziomJeden.gameObject.SetActive(true);
                zasobyPoziomJeden.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys gold for slot two, with the same gates and steps as zlotoJeden but working on the
    /// slot-two tag, buttons and tendencjaDwa.
    /// </summary>
    public void zlotoDwa()
    {
        if (!ulepszono && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (dwaTag != "Zloto" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia)
            {
                // Writes slot two's tag on the selected hall, which is this one.
                obsługiwany.dwaTag = "Zloto";
                // Example: złoto 500 with kosztyUlepszenia 200 leaves 300.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                zasobyPoziomDwa.gameObject.SetActive(false);
                // Locks this hall against further buys.
                ulepszono = true;
                // tendencjaDwa caps the tendencja gain from slot two at one.
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaDwa)
                {
                    tendencjaDwa = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }

            }
            else if (dwaTag == "Zloto" && zasobyPoziomDwa.gameObject.activeSelf || zaopatrzeniePoziomDwa.gameObject.activeSelf)
            {
                // Hides the supplies and resources buttons of slot two.
                zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                zasobyPoziomDwa.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the supplies and resources buttons of slot two.
                zaopatrzeniePoziomDwa.gameObject.SetActive(true);
                zasobyPoziomDwa.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// The funds check is inner, as in zasobyJeden.
    /// </summary>
    public void zasobyDwa()
    {
        // Without a funds check in this gate, the toggle branches below run even when gold is
        // short.
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (dwaTag != "Zasoby" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // Slot two becomes resources on this hall.
                obsługiwany.dwaTag = "Zasoby";
                // Deducted only after the inner condition confirmed złoto is at least
                // kosztyUlepszenia.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                zlotoPoziomDwa.gameObject.SetActive(false);
                // Blocks all further buys on this hall.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaDwa)
                {
                    tendencjaDwa = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (dwaTag == "Zasoby" && zaopatrzeniePoziomDwa.gameObject.activeSelf || zlotoPoziomDwa.gameObject.activeSelf)
            {
                // Hides the gold and supplies buttons of slot two.
                zlotoPoziomDwa.gameObject.SetActive(false);
                zaopatrzeniePoziomDwa.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the gold and supplies buttons of slot two.
                zlotoPoziomDwa.gameObject.SetActive(true);
                zaopatrzeniePoziomDwa.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys supplies for slot two, following zaopatrzenieJeden's pattern but with a plain else
    /// branch at the end.
    /// </summary>
    public void zaopatrzenieDwa()
    {
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (dwaTag != "Zaopatrzenie" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // Slot two becomes supplies on this hall.
                obsługiwany.dwaTag = "Zaopatrzenie";
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zasobyPoziomDwa.gameObject.SetActive(false);
                zlotoPoziomDwa.gameObject.SetActive(false);
                // Locks the hall against further buys.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaDwa)
                {
                    tendencjaDwa = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (dwaTag == "Zaopatrzenie" && zasobyPoziomDwa.gameObject.activeSelf || zlotoPoziomDwa.gameObject.activeSelf )
            {
                // Hides the gold and resources buttons of slot two.
                zlotoPoziomDwa.gameObject.SetActive(false);
                zasobyPoziomDwa.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the gold and resources buttons of slot two.
                zlotoPoziomDwa.gameObject.SetActive(true);
                zasobyPoziomDwa.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys gold for slot three, with the funds check in the outer gate as in the other gold
    /// handlers.
    /// </summary>
    public void zlotoTrzy()
    {
        if (!ulepszono && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (trzyTag != "Zloto" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia)
            {

                // Writes slot three's tag on this hall, the selected one.
                obsługiwany.trzyTag = "Zloto";
                // Example: złoto 200 with kosztyUlepszenia 200 passes the check and leaves 0.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                zasobyPoziomTrzy.gameObject.SetActive(false);
                // Locks this hall against further buys.
                ulepszono = true;
                // tendencjaTrzy keeps slot three's tendencja gain to one.
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaTrzy)
                {
                    tendencjaTrzy = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }

            }
            else if (trzyTag == "Zloto" && zasobyPoziomTrzy.gameObject.activeSelf || zaopatrzeniePoziomTrzy.gameObject.activeSelf)
            {
                // Hides the supplies and resources buttons of slot three.
                zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                zasobyPoziomTrzy.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the supplies and resources buttons of slot three.
                zaopatrzeniePoziomTrzy.gameObject.SetActive(true);
                zasobyPoziomTrzy.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// The funds check is inner, as in zasobyJeden.
    /// </summary>
    public void zasobyTrzy()
    {
        // Only the ulepszono and selection checks gate this handler; gold is checked inside.
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (trzyTag != "Zasoby" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // Slot three becomes resources on this hall.
                obsługiwany.trzyTag = "Zasoby";
                // Deducted right after the affordability check in the same condition.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                zlotoPoziomTrzy.gameObject.SetActive(false);
                // Blocks all further buys on this hall.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaTrzy)
                {
                    tendencjaTrzy = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (trzyTag == "Zasoby" && zaopatrzeniePoziomTrzy.gameObject.activeSelf || zlotoPoziomTrzy.gameObject.activeSelf)
            {
                // Hides the gold and supplies buttons of slot three.
                zlotoPoziomTrzy.gameObject.SetActive(false);
                zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the gold and supplies buttons of slot three.
                zlotoPoziomTrzy.gameObject.SetActive(true);
                zaopatrzeniePoziomTrzy.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys supplies for slot three, with the funds check inside the outer gate.
    /// </summary>
    public void zaopatrzenieTrzy()
    {
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (trzyTag != "Zaopatrzenie" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // Slot three becomes supplies on this hall.
                obsługiwany.trzyTag = "Zaopatrzenie";
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zasobyPoziomTrzy.gameObject.SetActive(false);
                zlotoPoziomTrzy.gameObject.SetActive(false);
                // Locks the hall against further buys.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaTrzy)
                {
                    tendencjaTrzy = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (trzyTag == "Zaopatrzenie" && zasobyPoziomTrzy.gameObject.activeSelf || zlotoPoziomTrzy.gameObject.activeSelf)
            {
                // Hides the gold and resources buttons of slot three.
                zlotoPoziomTrzy.gameObject.SetActive(false);
                zasobyPoziomTrzy.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the gold and resources buttons of slot three.
                zlotoPoziomTrzy.gameObject.SetActive(true);
                zasobyPoziomTrzy.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys gold for slot four. Filling this last slot along with the other three can trigger the
    /// trade-network bonus in Update.
    /// </summary>
    public void zlotoCztery()
    {
        if (!ulepszono && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (czteryTag != "Zloto" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia)
            {
                // Writes slot four's tag on this hall, the selected one.
                obsługiwany.czteryTag = "Zloto";
                // Example: złoto 199 with kosztyUlepszenia 200 fails the outer gate, so nothing
                // changes and no button toggles.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                zasobyPoziomCztery.gameObject.SetActive(false);
                // Locks this hall against further buys.
                ulepszono = true;
                // tendencjaCztery keeps slot four's tendencja gain to one.
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaCztery)
                {
                    tendencjaCztery = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }

            }
            else if (czteryTag == "Zloto" && zasobyPoziomCztery.gameObject.activeSelf || zaopatrzeniePoziomCztery.gameObject.activeSelf)
            {
                // Hides the supplies and resources buttons of slot four.
                zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                zasobyPoziomCztery.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the supplies and resources buttons of slot four.
                zaopatrzeniePoziomCztery.gameObject.SetActive(true);
                zasobyPoziomCztery.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// The funds check is inner, as in zasobyJeden.
    /// </summary>
    public void zasobyCztery()
    {
        // Gold is checked only in the inner condition, so the toggles below do not depend on it.
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (czteryTag != "Zasoby" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // Slot four becomes resources on this hall.
                obsługiwany.czteryTag = "Zasoby";
                // Deducted right after the affordability check in the same condition.
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                zlotoPoziomCztery.gameObject.SetActive(false);
                // Blocks all further buys on this hall.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaCztery)
                {
                    tendencjaCztery = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (czteryTag == "Zasoby" && zaopatrzeniePoziomCztery.gameObject.activeSelf || zlotoPoziomCztery.gameObject.activeSelf)
            {
                // Hides the gold and supplies buttons of slot four.
                zlotoPoziomCztery.gameObject.SetActive(false);
                zaopatrzeniePoziomCztery.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the gold and supplies buttons of slot four.
                zlotoPoziomCztery.gameObject.SetActive(true);
                zaopatrzeniePoziomCztery.gameObject.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Buys supplies for slot four, with the same structure as zaopatrzenieDwa.
    /// </summary>
    public void zaopatrzenieCztery()
    {
        if (!ulepszono && obsługiwany == gameObject.GetComponent<Ratusz>())
        {
            if (czteryTag != "Zaopatrzenie" && manadzerTury.gracze.złoto >= manadzerTury.gracze.kosztyUlepszenia && obsługiwany == gameObject.GetComponent<Ratusz>())
            {
                // Slot four becomes supplies on this hall.
                obsługiwany.czteryTag = "Zaopatrzenie";
                manadzerTury.gracze.złoto -= manadzerTury.gracze.kosztyUlepszenia;
                zasobyPoziomCztery.gameObject.SetActive(false);
                zlotoPoziomCztery.gameObject.SetActive(false);
                // Locks the hall against further buys.
                ulepszono = true;
                if (manadzerTury.gracze.frakcja == "Ludzie" && !tendencjaCztery)
                {
                    tendencjaCztery = true;
                    manadzerTury.gracze.drzewka.ludzieDrzewo.tendencja++;

                }
            }
            else if (czteryTag == "Zaopatrzenie" && zasobyPoziomCztery.gameObject.activeSelf || zlotoPoziomCztery.gameObject.activeSelf)
            {
                // Hides the gold and resources buttons of slot four.
                zlotoPoziomCztery.gameObject.SetActive(false);
                zasobyPoziomCztery.gameObject.SetActive(false);
            }
            else
            {
                // Brings back the gold and resources buttons of slot four.
                zlotoPoziomCztery.gameObject.SetActive(true);
                zasobyPoziomCztery.gameObject.SetActive(true);
            }

        }
    }
}
