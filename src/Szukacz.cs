/*
 * A trigger marker for the moving battle unit. When the current unit reaches it, the unit snaps
 * onto it, movement stops, the unit's attack range is shown and scanned, and the battle turn ends.
 */
using UnityEngine;

public class Szukacz : MonoBehaviour
{
    public ManadzerWalki walka;

    private void Start()
    {
        walka = FindObjectOfType<ManadzerWalki>();
    }

    void Update()
    {
      
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((collision.gameObject.tag == "Jednostka") && collision.GetComponent<OddziałJednostek>() == walka.obecnaJednostka)
        {
            walka.obecnaJednostka.gameObject.transform.position = gameObject.transform.position;
            walka.poruszanie = false;
            walka.obecnaJednostka.zasieg.gameObject.SetActive(true);
            walka.obecnaJednostka.zasieg.skanowanieTerenu();
            walka.koniecTury();
        }
        else if(collision.GetComponent<OddziałJednostek>() == walka.obecnaJednostka && walka.cel.poziomJednostki == 0)
        {
            if(walka.obecnaJednostka.numerWWalce < 5)
            {
                transform.position = new Vector3(transform.position.x - 1, transform.position.y, 0);
            }
            else
            {
                transform.position = new Vector3(transform.position.x + 1, transform.position.y, 0);
            }
        }
    }
}
