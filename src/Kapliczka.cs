/*
 * Map shrine. Clicking it while an object tagged Interakcja overlaps it switches on wizjaDookola
 * for one second. The trigger callbacks keep wZasiegu up to date, and Update counts licznik down
 * and hides the object again once it reaches zero.
 */
using UnityEngine;

public class Kapliczka : MonoBehaviour
{
    public bool wZasiegu;
    public GameObject wizjaDookola;
    private float licznik;
    private bool kolko;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (licznik > 0f)
        {
            licznik -= Time.deltaTime;
        }
        if (kolko == true && licznik <= 0)
        {
            kolko = false;
            wizjaDookola.gameObject.SetActive(false);
        }
    }

    private void OnMouseDown()
    {
        if (wZasiegu == true)
        {
            wizjaDookola.gameObject.SetActive(true);
            kolko = true;
            licznik = 1f;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
        // Any overlapping object tagged Teren is destroyed outright.
        if (collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }
}
