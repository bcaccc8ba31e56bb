/*
 * A pickup that the player collects with a click once an interaction trigger overlaps it and
 * either it has no guard flag or its guard is dead. Collecting it raises the shared goal counter
 * unless it is marked inactive, spawns the kratka prefab in its place and destroys the pickup.
 * Update looks up the counter and the TurnAndGame reference each frame until they are found.
 */
using UnityEngine;

public class CelZnajdzka : MonoBehaviour
{
    public TurnAndGame doGracza;
    public GameObject kratka;
    public bool wZasiegu;
    public NeutralArmii mojStraznik;
    public bool brakStrażnika;
    public LicznikDlaCelów obj;
    public bool nieAktywny;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!obj)
        {
            obj = FindObjectOfType<LicznikDlaCelów>();
        }

        if(!doGracza)
        {
            doGracza = FindObjectOfType<TurnAndGame>();
        }
    }

    private void OnMouseDown()
    {
        // Clicks do nothing while doGracza.movMan.interfejsOn is set, and mojStraznik is only read
        // when brakStrażnika is false.
        if (wZasiegu && !doGracza.movMan.interfejsOn && brakStrażnika == true)
        {
            podniesienie();
        }
        else if (wZasiegu && !doGracza.movMan.interfejsOn && mojStraznik.zyje == false)
        {
            podniesienie();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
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

    public void podniesienie()
    {
        // With nieAktywny set, the pickup still vanishes and leaves its tile but does not raise
        // the counter.
        if (nieAktywny == false)
        {
            obj.licznik++;
        }
        Instantiate(kratka, transform.position, Quaternion.Euler(Vector3.zero));
        Destroy(gameObject);
    }
}
