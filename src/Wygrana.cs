/*
 * Wins the mission once none of przeciwnicy is alive and shows the current turn as the score. The
 * number still alive is written into the objective text every frame.
 */
using UnityEngine;

public class Wygrana : MonoBehaviour
{
    public NeutralArmii[] przeciwnicy;
    public int liczbaPrzeciwników;
    public bool wygranie;
    public Objetctives celMisji;
    public TurnAndGame manadzerTury;
    public bool juz;
    // Start is called before the first frame update
    void Start()
    {
        // juz starts true and is cleared on the win, so wygrałes and the score line run only once.
        juz = true; 
    }

    // Update is called once per frame
    void Update()
    {
        if(!celMisji)
        {
            celMisji = FindObjectOfType<Objetctives>();
        }

        if(!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        sprawdzenie();
        if(wygranie == true && juz == true)
        {
            juz = false;
            manadzerTury.wygrałes();
            manadzerTury.wynik.text = "Wynik: " + manadzerTury.aktualnaTura;
        }
        celMisji.objectiveText.text = "Pozostali przeciwnicy: " + liczbaPrzeciwników;
    }

    public void sprawdzenie()
    {
        // With an empty przeciwnicy array wygranie stays true, so the mission is won on the first
        // frame.
        wygranie = true;
        liczbaPrzeciwników = 0;
        for(int i = 0; i < przeciwnicy.Length; i++)
        {
            if(przeciwnicy[i].zyje == true)
            {
                wygranie = false;
                liczbaPrzeciwników++;
            }
        }
    }
}
