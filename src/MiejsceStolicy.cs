/*
 * Marks where the player's capital goes. Each frame it looks up any missing managers and writes
 * its position into Rozpoczecie.punktStolicy. With bezStolicy set, it keeps the first capital
 * hidden and sets its jedenNaTure.
 */
using UnityEngine;

public class MiejsceStolicy : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public Rozpoczecie start;
    public bool bezStolicy;
    // Start is called before the first frame update
    void Start()
    {
        manadzerTury = FindObjectOfType<TurnAndGame>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>(); 
        }
        start.punktStolicy = transform.position;

        if (bezStolicy)
        {
            manadzerTury.wszystkieStolice[0].gameObject.SetActive(false);
            manadzerTury.wszystkieStolice[0].jedenNaTure = true;
        }

    }
}
