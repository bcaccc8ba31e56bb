/*
 * Settings menu. Every frame it copies its sound, speed and chat controls into the music, movement
 * and combat managers, and it rescales the interface when the size slider moves. Escape and the
 * close button toggle the menu screen, and the quit button ends the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject menuScreen;
    public Button zamknij;
    public Button wyjscZGry;
    public Slider Dzwiek;
    public Slider predkosc;
    public Toggle czat;

    public float mnoznikDzwieku;
    public float mnoznikPredkosci;
    public bool czyCzat;

    public GameObject panelDoPisania;

    public MusicManadzer muzyka;
    public MovementManager poruszanie;
    public ManadzerWalki walka;

    public GameObject[] UI;
    public GameObject UIWalki;
    public GameObject[] numerkiWWalce;

    public Slider wielkoscInterfacu;
    private float aktualnaSkala;
    // Start is called before the first frame update
    void Start()
    {
        mnoznikDzwieku = 1f;
        mnoznikPredkosci = 1f;

        // Sound is capped at 1 and speed at 3; both start at 1, so Update passes neutral
        // multipliers until a slider moves.
        Dzwiek.value = 1f;
        Dzwiek.maxValue = 1f;
        predkosc.value = 1f;
        predkosc.maxValue = 3f;

        zamknij.onClick.AddListener(zamkni);
        wyjscZGry.onClick.AddListener(wyjdzZGry);

        czyCzat = true;
        czat.isOn = true;
    }

    // Update is called once per frame
    void Update()
    {
        mnoznikDzwieku = Dzwiek.value;
        mnoznikPredkosci = predkosc.value;
        czyCzat = czat.isOn;
        panelDoPisania.gameObject.SetActive(czyCzat);

        muzyka.mnoznikGlosnosci = mnoznikDzwieku;
        poruszanie.mnoznikSpeedu = mnoznikPredkosci;
        walka.mnoznikSpeedu = mnoznikPredkosci;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            zamkni();
        }

        // Rescaling runs only when the slider differs from the last applied value; aktualnaSkala
        // starts at 0, so the first frame applies the slider unless it sits at 0. Every scaled
        // object gets a z scale of 0.
        if(aktualnaSkala != wielkoscInterfacu.value)
        {
            aktualnaSkala = wielkoscInterfacu.value;
            for (int i = 0; i < UI.Length; i++)
            {
                UI[i].gameObject.transform.localScale = new Vector3(aktualnaSkala, aktualnaSkala, 0);
            }
            UIWalki.gameObject.transform.localScale = new Vector3(aktualnaSkala, aktualnaSkala, 0);
            for (int i = 0; i < numerkiWWalce.Length; i++)
            {
                numerkiWWalce[i].gameObject.transform.localScale = new Vector3(aktualnaSkala, aktualnaSkala, 0);
            }
        }
    }
    public void wyjdzZGry()
    {
        Application.Quit();
    }
    public void zamkni()
    {
        if (menuScreen.gameObject.activeSelf == true)
        {
            menuScreen.gameObject.SetActive(false);
            // Closing also clears the movement manager's interfejsOn flag; opening leaves that
            // flag as it is.
            poruszanie.interfejsOn = false;
        }
        else
        {
            menuScreen.gameObject.SetActive(true);
        }
    }
}
