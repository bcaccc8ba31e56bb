/*
 * Stat table for one unit type with no behaviour of its own. Other code reads these arrays with a
 * faction number (numerek or frakcja) as the index, so each array needs an entry for every faction
 * used.
 */
using UnityEngine;

public class Jednostka : MonoBehaviour
{
    public string[] nazwa;
    public int[] atak;
    public int[] obrona;
    public int[] predkosc;
    public int[] inicjatywa;
    public int[] obrazeniaMin;
    public int[] obrazeniaMaks;
    public int[] kryt;
    public int[] zycie;
    public int[] koszt;
    public int[] zaopatrzenie;
    public int[] zasieg;
    public string[] opis;

    public bool[] lekka;
    public bool[] ciezka;
    public bool[] strzelec;

    public int[] bonusPrzeciwkoLekkim;
    public int[] bonusPrzeciwkoCiezkim;
    public int[] bonusPrzeciwkoStrzelcom;

    public Sprite[] portret;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
