/*
 * Tracks which player army stands in the capital zone. Trigger enter and exit set the army's
 * wMiescie flag and rescan the player's armies. Once the game has started, Update clears armiaJest
 * and falls back to armiaZero when the held army is inactive. The siege and hunting missions read
 * armiaJest and armiaWStrefie to start battles at the capital.
 */
using UnityEngine;

public class StrefaStolicy : MonoBehaviour
{
    public bool armiaJest;
    public TurnAndGame manadzerTury;
    public Armia armiaWStrefie;
    public Armia armiaZero;
    public int numerArmii;
    public Rozpoczecie start;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }

        // Until start.wystartowano is set, armiaJest is forced true on every frame, whatever army
        // is held.
        if (!armiaWStrefie.aktywnosc && start.wystartowano)
        {
            armiaJest = false;
        }
        else
        {
            armiaJest = true;
        }

        if (!armiaJest && start.wystartowano)
        {
            armiaWStrefie = armiaZero;
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Armia")
        {
            collision.GetComponent<Armia>().wMiescie = true;
            sprawdzenieStrefy();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Armia")
        {
            collision.GetComponent<Armia>().wMiescie = false;
            sprawdzenieStrefy();
        }
    }

    public void sprawdzenieStrefy()
    {
        // Picks the first army with wMiescie set and leaves the loop by setting i to the array
        // length. Earlier non-matches set armiaZero, which a match overwrites, so armiaZero
        // remains only when no army is in the zone.
        for(int i = 0; i < manadzerTury.gracze.armieGracza.Length; i++)
        {
            if (manadzerTury.gracze.armieGracza[i].wMiescie)
            {
                armiaWStrefie = manadzerTury.gracze.armieGracza[i];
                numerArmii = i;
                i = manadzerTury.gracze.armieGracza.Length;
                armiaJest = true;
            }
            else
            {
                armiaWStrefie = armiaZero;
                armiaJest = false;
            }
        }
    }

}
