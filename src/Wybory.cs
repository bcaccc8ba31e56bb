/*
 * Collects the player's name, colour and choices before a map starts. Each frame it rebuilds
 * kolorGraca from the three sliders and copies the name field into nazwaGraca. It shows the race
 * and difficulty pickers only until Rozpoczecie reports wystartowano.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wybory : MonoBehaviour
{
    public GameObject Rasa;
    public GameObject poziomTrudnosci;
    public Dropdown wyborFrakcji;
    public Dropdown wyborTrudnosci;
    public Rozpoczecie start;
    public GameObject nazwaIKolor;
    public InputField nazwa;
    public Slider red;
    public Slider green;
    public Slider blue;
    public Image próbnik;
    public Color kolorGraca;
    public string nazwaGraca;
    public bool brakWyboruRasy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Slider values go straight into Color, so the sliders are expected to cover the 0 to 1
        // range.
        kolorGraca = new Color(red.value, green.value, blue.value);
        próbnik.color = kolorGraca;
        nazwaGraca = nazwa.text;

        if (!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }

        if(start.wystartowano == true)
        {
            Rasa.gameObject.SetActive(false);
            poziomTrudnosci.gameObject.SetActive(false);
        }
        else
        {
            Rasa.gameObject.SetActive(true);
            poziomTrudnosci.gameObject.SetActive(true);
        }

        // brakWyboruRasy hides the race picker even before the start, overriding the branch above.
        if(brakWyboruRasy)
            Rasa.gameObject.SetActive(false);

    }
}
