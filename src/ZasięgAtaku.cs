/*
 * Holds a unit's attack range. skanowanieTerenu measures the distance from this object to each
 * enemy slot with a nonzero tier and records the combat numbers of those within zasieg plus half a
 * cell; slots at 1.5 or more are marked as ranged. koniecTury clears these results and hides the
 * object. When atak is set the scan targets the defending side, otherwise the attacking side.
 */
using UnityEngine;

public class ZasięgAtaku : MonoBehaviour
{
    public int zasieg;
    public CircleCollider2D kółeczko;
    public bool przeciwnikWZasiegu;
    public int[] numeryCeli;
    public bool atak;
    private int aktualnyNumer;
    public ManadzerWalki walka;
    public Vector3 dystans;
    public float odleglosc;
    public OddziałJednostek mojaJednostka;
    public float[] odleglosci;
    public Vector3 mojaPozycja;
    public bool[] atakZasiegowy;
    void Start()
    {
        aktualnyNumer = 0;
        walka = FindObjectOfType<ManadzerWalki>();
    }

    void Update()
    {
        mojaPozycja = transform.position;
    }
    /// <summary>
    /// Resets target slots to 10, a number no unit uses, clears the flags and hides the range object
    /// until the next scan.
    /// </summary>
    public void koniecTury()
    {
        aktualnyNumer = 0;
        for (int i = 0; i < numeryCeli.Length; i++)
        {
            numeryCeli[i] = 10;
            atakZasiegowy[i] = false;
        }
        przeciwnikWZasiegu = false;
        gameObject.SetActive(false);
    }

    public void skanowanieTerenu()
    {
        // Scanning does nothing while the object is hidden, so it must be activated first, as
        // Szukacz does before calling this.
        if (gameObject.activeSelf == true)
        {
            for (int i = 0; i < numeryCeli.Length; i++)
            {
                if (atak)
                {
                    if (walka.armiaBroniaca[i].poziomJednostki != 0)
                    {
                        dystans.x = walka.armiaBroniaca[i].transform.position.x - transform.position.x;
                        dystans.y = walka.armiaBroniaca[i].transform.position.y - transform.position.y;
                        dystans.z = 0;
                        odleglosc = dystans.magnitude;
                        // With zasieg 1 the limit is 1.5: a neighbour at distance 1 or a diagonal
                        // at about 1.41 is in range, and a unit two cells away is not.
                        if (odleglosc <= zasieg + 0.5f && i < walka.armiaBroniaca.Length)
                        {
                            // Hits fill numeryCeli from the front in slot order. aktualnyNumer is
                            // reset only in koniecTury, so repeated scans between its calls keep
                            // appending.
                            numeryCeli[aktualnyNumer] = walka.armiaBroniaca[i].numerWWalce;
                            aktualnyNumer++;
                            przeciwnikWZasiegu = true;
                        }
                        // A slot counts as ranged only from 1.5 up, so diagonal neighbours at
                        // about 1.41 stay melee.
                        if(odleglosc >= 1.5f && odleglosc <= zasieg + 0.5f)
                        {
                            atakZasiegowy[i] = true;
                        }
                    }
                }
                else if (atak == false)
                {
                    if (walka.armiaAtakujaca[i].poziomJednostki != 0)
                    {
                        dystans.x = walka.armiaAtakujaca[i].transform.position.x - transform.position.x;
                        dystans.y = walka.armiaAtakujaca[i].transform.position.y - transform.position.y;
                        dystans.z = 0;
                        odleglosc = dystans.magnitude;
                        if (odleglosc <= zasieg + 0.5f)
                        {
                            numeryCeli[aktualnyNumer] = walka.armiaAtakujaca[i].numerWWalce;
                            aktualnyNumer++;
                            przeciwnikWZasiegu = true;
                        }
                        if (odleglosc >= 1.5f && odleglosc <= zasieg + 0.5f)
                        {
                            atakZasiegowy[i] = true;
                        }
                    }
                }
                // For a tier-0 slot odleglosc is not recomputed, so the previous measured distance
                // is stored for it.
                odleglosci[i] = odleglosc;
            }
        }
    }
}
