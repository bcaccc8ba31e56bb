/*
 * Starts a map when the go button is pressed. start readies the camera, movement and fog, moves
 * the capital to punktStolicy and applies the player's name and colour from Wybory. It then shows
 * the game UI, sets wystartowano and scales the neutral unit types by difficulty. Update keeps
 * looking up Wybory until it is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rozpoczecie : MonoBehaviour
{
    public KameraControl kamera;
    public MovementManager movMan;
    public Button go;
    public GameObject poczatekTury;

    public Stolica stolica;
    public Vector3 punktStolicy;
    public StrefaStolicy strefa;
    public bool wystartowano;
    public GameObject[] UI;

    public GameObject ładowanie;
    public Typy netural;
    public Wybory wybór;
    public TurnAndGame manadzerTury;
    // Start is called before the first frame update
    void Start()
    {
        go.onClick.AddListener(start);
      
    }

    // Update is called once per frame
    void Update()
    {
        if (!wybór)
        {
            wybór = FindObjectOfType<Wybory>();
        }
    }

    public void start()
    {
        ładowanie.gameObject.SetActive(true);
        kamera.blokadaRuchu = false;

        movMan.rozpoczecieMapy();
        movMan.fog.rozpoczecieMapy();
        // Requires armieGracza[0] to exist after rozpoczecieMapy; the camera centres on that army
        // at z -10.
        movMan.aktualnaArmia = movMan.armieGracza[0];
        kamera.gameObject.transform.position = new Vector3(movMan.aktualnaArmia.gameObject.transform.position.x, movMan.aktualnaArmia.gameObject.transform.position.y, -10);
        go.gameObject.SetActive(false);
        stolica.gameObject.transform.position = punktStolicy;
        strefa.sprawdzenieStrefy();
        // An empty name field falls back to "Gracz".
        if (wybór.nazwaGraca != "")
        {
            manadzerTury.gracze.gameObject.name = wybór.nazwaGraca;

        }
        else
        {
            manadzerTury.gracze.gameObject.name = "Gracz";
        }
        manadzerTury.gracze.kolorGracza = wybór.kolorGraca;
        poczatekTury.gameObject.SetActive(true);
       
        for (int i = 0; i < UI.Length; i++)
        {
            UI[i].gameObject.SetActive(true);
        }

        // Wybory reads this to hide the race and difficulty pickers.
        wystartowano = true;

        // Difficulty 0 lowers neutral atak and obrona by 2, floored at 0 (atak 1 becomes 0).
        // Difficulty 2 raises both by 2 with no cap, and any other value leaves them unchanged.
        // Row 0's nazwa sets the inner bound for every row.
        if (wybór.wyborTrudnosci.value == 0)
        {
            for (int i = 0; i < netural.typyJednostek.Length; i++)
            {
                for (int j = 0; j < netural.typyJednostek[0].nazwa.Length; j++)
                {
                    netural.typyJednostek[i].atak[j] -= 2;

                    if (netural.typyJednostek[i].atak[j] < 0)
                    {
                        netural.typyJednostek[i].atak[j] = 0;
                    }

                    netural.typyJednostek[i].obrona[j] -= 2;

                    if (netural.typyJednostek[i].obrona[j] < 0)
                    {
                        netural.typyJednostek[i].obrona[j] = 0;
                    }
                }
            }
        }
        else if (wybór.wyborTrudnosci.value == 2)
        {
            for (int i = 0; i < netural.typyJednostek.Length; i++)
            {
                for (int j = 0; j < netural.typyJednostek[0].nazwa.Length; j++)
                {
                    netural.typyJednostek[i].atak[j] += 2;

                    netural.typyJednostek[i].obrona[j] += 2;
                }
            }
        }

        wybór.nazwaIKolor.gameObject.SetActive(false);
        ładowanie.gameObject.SetActive(false);
    }
}
