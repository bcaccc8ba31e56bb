/*
 * Animates the loading label by changing its trailing dots every 0.45 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Text tekstowanie;
    private float licznik;
    private int tyk;
    // Start is called before the first frame update
    void Start()
    {
        licznik = 0.45f;
        tyk = 0;
    }

    // Update is called once per frame
    void Update()
    {
        licznik -= Time.deltaTime;
        if (licznik <= 0)
        {
            // tyk runs 1, 2, 0 and repeats, so the label shows two dots, one dot, then three;
            // Start sets tyk to 0, so the first change after 0.45 s is two dots.
            tyk++;
            if(tyk > 2)
            {
                tyk = 0;
            }
            if (tyk == 1)
            {
                tekstowanie.text = "Ładowanie..";
            }
            else if(tyk == 2)
            {
                tekstowanie.text = "Ładowanie.";
            } 
            else if (tyk == 0)
            {
                tekstowanie.text = "Ładowanie...";
            }

            licznik = 0.45f;
        }
    }
}
