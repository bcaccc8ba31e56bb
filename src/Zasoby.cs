/*
 * A clickable resource pickup that works once an interaction trigger overlaps it and either it has
 * no guard flag or its guard is dead. A click adds ilosc to the resource chosen by nazwa, then the
 * kratka prefab is spawned in its place and the object is destroyed. TurnAndGame is found once in
 * Start, so it must exist before this object starts.
 */
using UnityEngine;

public class Zasoby : MonoBehaviour
{
    private TurnAndGame doGracza;
    public string nazwa;
    public int ilosc;
    public GameObject kratka;
    public GameObject napis;
    public bool wZasiegu;
    public NeutralArmii mojStraznik;
    public bool brakStrażnika;
    // Start is called before the first frame update
    void Start()
    {
        doGracza = FindObjectOfType<TurnAndGame>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // Clicks do nothing while the interface flag is set, and mojStraznik is only read when
        // brakStrażnika is false.
        if(wZasiegu && !doGracza.movMan.interfejsOn && brakStrażnika == true)
        {
            podniesienieZasobu();
        }
        else if(wZasiegu && !doGracza.movMan.interfejsOn && mojStraznik.zyje == false)
        {
            podniesienieZasobu();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }

    private void podniesienieZasobu()
    {
        // The first five names add to the player's stock, put "+ilosc" into the matching text and
        // set its gain flag with licznik 1. "But" adds movement points to the current army and
        // "Ksiazka" gives hero experience instead.
        if(nazwa == "Zloto")
        {
            doGracza.gracze.złoto += ilosc;
            doGracza.zloto.text = "+" + ilosc;
            doGracza.zlotoGain = true;
            doGracza.licznik = 1;
        }
        else if (nazwa == "Drewno")
        {
            doGracza.gracze.drewno += ilosc;
            doGracza.drewno.text = "+" + ilosc;
            doGracza.drewnoGain = true;
            doGracza.licznik = 1;
        }
        else if (nazwa == "Zelazo")
        {
            doGracza.gracze.zelazo += ilosc;
            doGracza.zelazo.text = "+" + ilosc;
            doGracza.zelazoGain = true;
            doGracza.licznik = 1;
        }
        else if (nazwa == "Krysztaly")
        {
            doGracza.gracze.krysztaly += ilosc;
            doGracza.krysztaly.text = "+" + ilosc;
            doGracza.krysztalyGain = true;
            doGracza.licznik = 1;
        }
        else if (nazwa == "Jasnostal")
        {
            doGracza.gracze.jasnostal += ilosc;
            doGracza.jasnostal.text = "+" + ilosc;
            doGracza.jasnostalGain = true;
            doGracza.licznik = 1;
        }
        else if (nazwa == "But")
        {
            doGracza.movMan.aktualnaArmia.movementPoints += ilosc;
        }
        else if (nazwa == "Ksiazka")
        {
            doGracza.gracze.mojBohater.xpGain(ilosc);
        }
        // A nazwa that matches none of the names still spawns the tile and destroys the pickup,
        // with nothing gained.
        Instantiate(kratka, transform.position, Quaternion.Euler(Vector3.zero));
        Destroy(gameObject);
    }
}
