/*
 * Handles army selection and movement on the map, along with the map UI. Update slides the
 * selected army toward target unless an interface panel is open. It maps number keys 1 to 6, Q and
 * Tab to army selection, chat and the capital, and refreshes the army and building buttons from
 * the turn manager's current player. Every selection handler first cancels a move in progress: it
 * puts the army back at pozycjaPoczatkowa and refunds punktyNaPodroz. rozpoczecieMapy sets the
 * starting target and finds the camera that the handlers move.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MovementManager : MonoBehaviour
{
    public Armia[] armieGracza;
    public Armia aktualnaArmia;
    public Vector3 target;
    public Vector3 pozycjaPoczatkowa;
    /// <summary>
    /// Movement points refunded when a move is cancelled.
    /// </summary>
    public float punktyNaPodroz;
    public float speed;
    public float mnoznikSpeedu;
    public GameObject znacznik;
    /// <summary>
    /// While true, Update pins the selected army to pozycjaCelu every frame. The handlers set it
    /// when they cancel a move.
    /// </summary>
    public bool zniszczenie;

    public GameObject Kamera;
    public GameObject kratka;
    public GameObject minPunkt;
    public GameObject maxPunkt;
    private Vector3 min;
    private Vector3 max;
    private Vector3 AktualnaKratka;
    /// <summary>
    /// While true, the selected army does not move. Update only ever sets it; ujawnienieInterfejsów
    /// or closing the chat clears it.
    /// </summary>
    public bool interfejsOn;
    public GameObject[] interfejs;
    public Vector3 pozycjaCelu;

    public GameObject[] UI;
    public GameObject UIwalki;
    public Button wlaczanie;
    public GameObject czat;
    public MgłaWojny fog;
    public TurnAndGame manadzerTury;

    //Hotkeys
    public Button[] goracePrzyciski;
    public Button homeKey;
    public Text[] wielkosc;
    public Image[] kolor;
    public Sprite aktywna;
    public Sprite spanko;

    public Button kolejnyBudynek;
    public Button poprzedniBudynek;
    public Button budynek;
    /// <summary>
    /// Index into the current player's ekspansje, chosen with the previous and next building
    /// buttons.
    /// </summary>
    public int obecnyBudynek;

    public Sprite zbudowano;
    public Sprite nieZbudowano;

    public GameObject statusArmii;
    public Image[] portretyArmii;
    public Text[] przedziałyArmii;

    // Start is called before the first frame update
    void Start()
    {
        //Hotkeys onClicks
        goracePrzyciski[0].onClick.AddListener(() => przyciskArmii(0));
        // Each listener passes its own constant index. Unlike the number keys, clicks do not check
        // whether the army is active, moving or in battle.
        goracePrzyciski[1].onClick.AddListener(() => przyciskArmii(1));
        goracePrzyciski[2].onClick.AddListener(() => przyciskArmii(2));
        goracePrzyciski[3].onClick.AddListener(() => przyciskArmii(3));
        goracePrzyciski[4].onClick.AddListener(() => przyciskArmii(4));
        goracePrzyciski[5].onClick.AddListener(() => przyciskArmii(5));

        homeKey.onClick.AddListener(przyciskStolica);
        poprzedniBudynek.onClick.AddListener(poprzedniB);
        kolejnyBudynek.onClick.AddListener(kolejnyB);
        budynek.onClick.AddListener(Budynek);
    }

    // Update is called once per frame
    void Update()
    {
        fog.punktMin = minPunkt;
        fog.punktMax = maxPunkt;
        // Only sets the flag, so closing a panel does not clear it here.
        for (int x = 0; x < interfejs.Length; x++)
        {
            if (interfejs[x].activeSelf == true)
            {
                interfejsOn = true;
            }
        }
        // MoveTowards steps at most speed × mnoznikSpeedu × frame time and stops exactly on
        // target. Example: speed 2, multiplier 1.5 and a 0.02 s frame give 0.06 units per frame.
        if (aktualnaArmia.isMoving && !interfejsOn && aktualnaArmia.aktywnosc == true)
        {
            aktualnaArmia.transform.position = Vector3.MoveTowards(aktualnaArmia.transform.position,
                        target, Time.deltaTime * speed * mnoznikSpeedu);
        }
        // A number key picks an army only when no move is in progress, that army is active and no
        // battle is running.
        if (Input.GetKeyDown(KeyCode.Alpha1) && aktualnaArmia.isMoving == false && armieGracza[0].aktywnosc == true && !manadzerTury.walka)
        {
            przyciskArmii(0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) && aktualnaArmia.isMoving == false && armieGracza[1].aktywnosc == true && !manadzerTury.walka)
        {
            przyciskArmii(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) && aktualnaArmia.isMoving == false && armieGracza[2].aktywnosc == true && !manadzerTury.walka)
        {
            przyciskArmii(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4) && aktualnaArmia.isMoving == false && armieGracza[3].aktywnosc == true && !manadzerTury.walka)
        {
            przyciskArmii(3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha5) && aktualnaArmia.isMoving == false && armieGracza[4].aktywnosc == true && !manadzerTury.walka)
        {
            przyciskArmii(4);
        }
        if (Input.GetKeyDown(KeyCode.Alpha6) && aktualnaArmia.isMoving == false && armieGracza[5].aktywnosc == true && !manadzerTury.walka)
        {
            przyciskArmii(5);
        }
        if (zniszczenie == true)
        {
            aktualnaArmia.gameObject.transform.position = pozycjaCelu;
        }

        //Czat
        if(Input.GetKeyDown(KeyCode.Q))
        {
            wlaczenie();
        }

        //Home key
        if (Input.GetKeyDown(KeyCode.Tab) && !manadzerTury.walka)
        {
            przyciskStolica();
        }

        // The button, size label and colour arrays are indexed by army, so each must be at least
        // as long as armieGracza. Active armies show their size and the player's colour; inactive
        // ones show the sleeping sprite and hide the label.
        for (int x = 0; x < armieGracza.Length; x++)
        {
            if(armieGracza[x].aktywnosc == true)
            {
                goracePrzyciski[x].image.sprite = aktywna;
                wielkosc[x].gameObject.SetActive(true);
                wielkosc[x].text = "" + armieGracza[x].wielkosc();
                kolor[x].color = manadzerTury.gracze.kolorGracza;
            }
            else
            {   
                goracePrzyciski[x].image.sprite = spanko;
                wielkosc[x].gameObject.SetActive(false);
            }
        }
        // The building button is shown only when the player owns an expansion. The cycling loops
        // in poprzedniB and kolejnyB need at least one owned expansion to stop.
        if(sprawdzanie() == false)
        {
            budynek.gameObject.SetActive(false);
        }
        else
        {
            budynek.gameObject.SetActive(true);
        }
        // The home key's sprite shows the capital's jedenNaTure state.
        if(manadzerTury.gracze.stolicaGracza.jedenNaTure == true)
        {
            homeKey.image.sprite = zbudowano;
        }
        else
        {
            homeKey.image.sprite = nieZbudowano;
        }
        
    }
    /// <summary>
    /// Recomputes the flag from scratch, so it clears once no panel is active.
    /// </summary>
    public void ujawnienieInterfejsów()
    {
        interfejsOn = false;
        for(int x = 0; x < interfejs.Length; x++)
        {
            if (interfejs[x].activeSelf == true)
            {
                interfejsOn = true;
            }
        }
    }
    /// <summary>
    /// Toggles the chat. Opening it focuses its input field; closing it also clears interfejsOn.
    /// </summary>
    public void wlaczenie()
    {
        if (czat.gameObject.activeSelf)
        {
            czat.gameObject.SetActive(false);
            interfejsOn = false;
        }
        else
        {
            czat.gameObject.SetActive(true);
            czat.GetComponent<InputField>().Select();
        }
    }
    public void rozpoczecieMapy()
    {
        fog = FindObjectOfType<MgłaWojny>();
        target = aktualnaArmia.transform.position;
        pozycjaPoczatkowa = target;
        pozycjaCelu = target;
        min = minPunkt.transform.position;
        max = maxPunkt.transform.position;
        // The half-unit shift centres each tile in its cell. Example: corners at x 0 and 4 give
        // min.x 0.5, so x runs from 0 to 3 while x < 3.5, placing tiles from 0.5 to 3.5.
        min.x += 0.5f;
        min.y += 0.5f;
        for (int y = 0; y < max.y - min.y; y++)
        {
            for (int x = 0; x < max.x - min.x; x++)
            {
                AktualnaKratka = new Vector3(min.x + x, min.y + y, 0);
                Instantiate(kratka, AktualnaKratka, Quaternion.Euler(Vector3.zero));
            }
        }
        wlaczanie.onClick.AddListener(wlaczenie);
        Kamera = FindObjectOfType<KameraControl>().gameObject;
    }


    /// <summary>
    /// A cancelled move is refunded. Example: 3 points left and a trip cost of 2 give 5. Target and
    /// both saved positions are then set to the new army's own position, so it stands still until
    /// given a new target. The camera is kept at z −10.
    /// </summary>
    public void przyciskArmii(int numer)
    {
        if(aktualnaArmia.isMoving == true)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        aktualnaArmia = armieGracza[numer];
        Kamera.gameObject.transform.position = new Vector3(aktualnaArmia.transform.position.x, aktualnaArmia.transform.position.y, -10);
        target = armieGracza[numer].transform.position;
        pozycjaPoczatkowa = target;
        pozycjaCelu = target;
    }
    public void przyciskStolica()
    {
        if (aktualnaArmia.isMoving == true)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        Kamera.gameObject.transform.position = new Vector3(manadzerTury.gracze.stolicaGracza.transform.position.x, manadzerTury.gracze.stolicaGracza.transform.position.y, -10);
    }
    public void poprzedniB()
    {
        if (aktualnaArmia.isMoving == true)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        // Steps backward and wraps to the last index until it reaches an expansion owned by the
        // current player.
        do
        {
            obecnyBudynek--;
            if (obecnyBudynek < 0)
            {
                obecnyBudynek = manadzerTury.gracze.ekspansje.Length - 1;
            }

        }while (manadzerTury.gracze.ekspansje[obecnyBudynek].numerPosiadacza != manadzerTury.gracze.numerGracza);
        
    }
    public void kolejnyB()
    {
        if (aktualnaArmia.isMoving == true)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        // Steps forward and wraps to index 0 until it reaches an expansion owned by the current
        // player.
        do
        {
            obecnyBudynek++;
            if (obecnyBudynek >= manadzerTury.gracze.ekspansje.Length )
            {
                obecnyBudynek = 0;
            }

        } while (manadzerTury.gracze.ekspansje[obecnyBudynek].numerPosiadacza != manadzerTury.gracze.numerGracza);
    }
    /// <summary>
    /// Centres the camera on the expansion at obecnyBudynek.
    /// </summary>
    public void Budynek()
    {
        if (aktualnaArmia.isMoving == true)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        
        Kamera.gameObject.transform.position = new Vector3(manadzerTury.gracze.ekspansje[obecnyBudynek].gameObject.transform.position.x, manadzerTury.gracze.ekspansje[obecnyBudynek].gameObject.transform.position.y, -10);
    }
    /// <summary>
    /// Returns true if the current player owns at least one expansion. The loop checks all of them
    /// without stopping early.
    /// </summary>
    public bool sprawdzanie()
    {
        bool czySą = false;
        for( int x = 0; x < manadzerTury.gracze.ekspansje.Length; x++)
        {
            if(manadzerTury.gracze.ekspansje[x].numerPosiadacza == manadzerTury.gracze.numerGracza)
            {
                czySą = true;
            }
        }
        return czySą;
    }
    /// <summary>
    /// Gives the band of ten: e.g. 37 gives "31 - 40", 40 gives "31 - 40", and 0 gives
    /// "Nieokreślono". Values above 90 fall through to the default.
    /// </summary>
    public string przedziałyLiczbowe(int liczba)
    {
        string zwracanaWartość = "Lol";
        for(int x = 10; x < 100; x = x + 10)
        {
            if(liczba <= x)
            {
                zwracanaWartość = "" + (x - 10 + 1) + " - " + x;
                break;
            }
        }
        // Zero is checked after the loop and replaces the "1 - 10" band that 0 would otherwise
        // get.
        if(liczba == 0)
        {
            zwracanaWartość = "Nieokreślono";
        }
        return zwracanaWartość;
    }
}
