/*
 * Drives the start menu. Start wires the buttons to handlers that switch between the main layer,
 * the play layer, the training list and the chapter list. Choosing a mission fills the description
 * panel from the Misja arrays and records the choice in zaznaczonaMisja. go then loads that scene
 * and switches on the objects in doWłączenia. jakieMisje, set when a list is opened, decides which
 * array both the selection and the loading read.
 */
using UnityEngine;
using UnityEngine.UI;

public class EkranStartowy : MonoBehaviour
{

    public Button graj;
    public Button quit;
    public Button opowiesc;
    public Button trening;
    public Button wrocGraj;
    public Button[] misjeTreningowe;
    public Button[] rozdziały;
    public Button wrocTrening;
    public Button menuButton;
    public Button przyciskGo;
    public Button wrocOpowiesc;
    public Button goOpowiesc;

    public Text opisMisji;
    public Text[] celeMisji;
    public Text nazwaMisji;

    public GameObject pierwszaWarstwa;
    public GameObject drugaWarstwa;
    public GameObject wyborMisji;
    public GameObject wybórRozdziału;
    public Misja[] treningi;
    public Misja[] opowiescPierwsza;

    public int zaznaczonaMisja;
    public bool zaznaczono;
    /// <summary>
    /// Either "Trening" or "Opowiesc". Any other value makes przyciskMisji do nothing and go load
    /// no scene.
    /// </summary>
    public string jakieMisje;

    public DontDestroy[] doWłączenia;
    public KameraControl kamera;
    public MovementManager movMan;
    public Rozpoczecie start;

    public MusicManadzer muzyka;
    public GameObject Canvas;
    public GameObject Menu;

    public Text opisRozdzialu;
    public Text nazwaRozdzialu;

    public Drzewka drzewka;
    public GameObject speedRunLadderboard;
    /// <summary>
    /// Set when training mission 0 is chosen; nothing here clears it.
    /// </summary>
    bool pierwszyRaz;
   
    // Start is called before the first frame update
    void Start()
    {
        graj.onClick.AddListener(grajPrzycisk);
        wrocGraj.onClick.AddListener(wrocPrzyciskG);
        trening.onClick.AddListener(treningPrzycisk);
        wrocTrening.onClick.AddListener(wrocWybor);
        quit.onClick.AddListener(wyjsciePrzycisk);
        wrocOpowiesc.onClick.AddListener(wrocRozdzialy);
        menuButton.onClick.AddListener(opcje);

        // Training and chapter buttons share przyciskMisji, which takes the index from treningi or
        // opowiescPierwsza depending on jakieMisje.
        misjeTreningowe[0].onClick.AddListener(() => { przyciskMisji(0); });
        misjeTreningowe[1].onClick.AddListener(() => { przyciskMisji(1); });
        misjeTreningowe[2].onClick.AddListener(() => { przyciskMisji(2); });
        przyciskGo.onClick.AddListener(go);

        rozdziały[0].onClick.AddListener(() => { przyciskMisji(0); });
        rozdziały[1].onClick.AddListener(() => { przyciskMisji(1); });
        rozdziały[2].onClick.AddListener(() => { przyciskMisji(2); });
        rozdziały[3].onClick.AddListener(() => { przyciskMisji(3); });
        rozdziały[4].onClick.AddListener(() => { przyciskMisji(4); });
        goOpowiesc.onClick.AddListener(go);


        for (int i = 0; i < celeMisji.Length; i++)
        {
            celeMisji[i].text = "";
        }
        opisMisji.text = "";
        nazwaMisji.text = "";

        // The first persistent object starts hidden; go turns it and the others back on.
        doWłączenia[0].gameObject.SetActive(false);

        muzyka.zmianaPlaylisty(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Hides the speed-run board unless training mission 0 is selected. Update only hides it;
        // nothing here shows it.
        if(jakieMisje != "Trening" || zaznaczonaMisja != 0 || !pierwszyRaz)
        {
            speedRunLadderboard.gameObject.SetActive(false);
        }
    }

    public void grajPrzycisk()
    {
        // Ignored while the options menu is open, as is quitting.
        if (!Menu.gameObject.activeSelf)
        {
            pierwszaWarstwa.gameObject.SetActive(false);
            drugaWarstwa.gameObject.SetActive(true);
        }
    }

    public void wrocPrzyciskG()
    {
        pierwszaWarstwa.gameObject.SetActive(true);
        drugaWarstwa.gameObject.SetActive(false);
    }

    public void treningPrzycisk()
    {
        drugaWarstwa.gameObject.SetActive(false);
        wyborMisji.gameObject.SetActive(true);
        jakieMisje = "Trening";
    }

    public void opowiescPrzycisk()
    {
        drugaWarstwa.gameObject.SetActive(false);
        wybórRozdziału.gameObject.SetActive(true);
        jakieMisje = "Opowiesc";
    }

    public void wrocRozdzialy()
    {
        drugaWarstwa.gameObject.SetActive(true);
        wybórRozdziału.gameObject.SetActive(false);
    }

    public void wrocWybor()
    {
        drugaWarstwa.gameObject.SetActive(true);
        wyborMisji.gameObject.SetActive(false);

    }

    public void wyjsciePrzycisk()
    {
        if(Menu.gameObject.activeSelf == false)
        Application.Quit();
    }

    public void opcje()
    {
        Canvas.gameObject.SetActive(true);
        this.Menu.gameObject.SetActive(true);
    }

    public void przyciskMisji(int numer)
    {
        if (jakieMisje == "Trening")
        {
            opisMisji.text = treningi[numer].opis;
            nazwaMisji.text = treningi[numer].gameObject.name;
            // Fills one goal text per goal and blanks the rest, so a mission may have at most
            // celeMisji.Length goals. Example: 2 goals on 4 texts sets texts 0 and 1 and clears 2
            // and 3.
            for(int i = 0; i < treningi[numer].cele.Length; i++)
            {
                celeMisji[i].text = treningi[numer].cele[i];
            }
            for(int i = treningi[numer].cele.Length; i < celeMisji.Length; i++)
            {
                celeMisji[i].text = "";
            }
            zaznaczonaMisja = numer;
            if (numer == 0)
                pierwszyRaz = true;
        }
        else if (jakieMisje == "Opowiesc")
        {
            opisRozdzialu.text = opowiescPierwsza[numer].opis;
            nazwaRozdzialu.text = opowiescPierwsza[numer].gameObject.name;

            zaznaczonaMisja = numer;
        }
    }

    public void go()
    {
        Debug.Log("Jestem");
        if (jakieMisje == "Trening")
        {
            // Training scenes are loaded by the Misja object's name, chapters by its numerSceny.
            Application.LoadLevel(treningi[zaznaczonaMisja].gameObject.name);
            for (int i = 0; i < doWłączenia.Length; i++)
            {
                doWłączenia[i].gameObject.SetActive(true);
                start.go.gameObject.SetActive(true );
                
                

            }
        }

        if (jakieMisje == "Opowiesc")
        {
            Application.LoadLevel(opowiescPierwsza[zaznaczonaMisja].numerSceny);
            for (int i = 0; i < doWłączenia.Length; i++)
            {
                doWłączenia[i].gameObject.SetActive(true);
                start.go.gameObject.SetActive(true);
            }
        }

        // Runs for both mission kinds and closes the three faction tree panels.
        drzewka.ludzie.gameObject.SetActive(false);
        drzewka.mroczni.gameObject.SetActive(false);
        drzewka.las.gameObject.SetActive(false);

    }
}
