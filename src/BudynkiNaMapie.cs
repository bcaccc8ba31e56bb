/*
 * Represents a capturable map building. Start applies armoury bonuses to the neutral unit types.
 * Update fades the sprite while licznik is positive and pays periodic resource income once the
 * forest bonus is on. A click made while the building is in range captures it for the current
 * player. Range comes from triggers tagged Interakcja, and a living guard (mojStraznik) blocks
 * capture. For the Las faction a click can also plant a tree, which raises the shared ekosystem
 * value that shortens the income period of bonus buildings.
 */
using UnityEngine;

public class BudynkiNaMapie : MonoBehaviour
{
    public string nazwa;
    public int przychod;
    /// <summary>
    /// Found in Start, so it is null until then; Update and OnMouseDown rely on it.
    /// </summary>
    public TurnAndGame manadzerTury;
    public bool wZasiegu;
    SpriteRenderer tenKolor;
    float licznik;
    public int numerUGracza;
    /// <summary>
    /// Indexed by the current player's numerGracza, so it must be longer than the highest player
    /// number.
    /// </summary>
    public bool[] aktywnyDlaGracza;
    public GameObject ramka;

    public NeutralArmii mojStraznik;
    /// <summary>
    /// Reset to 1 in Start and on every frame where czasTrwania is 0.
    /// </summary>
    public int output;
    public int czasTrwania;
    public bool zniszczenieDrzew;
    public GameObject dzewo;
    public int liczbaDrzew;
    public float losowanie1;
    public float losowanie2;
    public Vector3 pozycjaD;
    public bool BonusInc;
    /// <summary>
    /// Turn of the last income payout. While BonusInc is off it follows the current turn, so the
    /// period counts from the moment the bonus starts.
    /// </summary>
    public int zapisanaTura;


    // Start is called before the first frame update
    void Start()
    {
        output = 1;
        manadzerTury = FindObjectOfType<TurnAndGame>();
        tenKolor = GetComponent<SpriteRenderer>();

        // Runs once per building instance, so two armouries of the same kind each add their bonus
        // to the neutral types. The inner loop takes its bound from row 0's nazwa, so every row's
        // arrays must be at least that long.
        if (nazwa == "ZbrojowniaAtak")
        {
            for (int i = 0; i < manadzerTury.start.netural.typyJednostek.Length; i++)
            {
                for (int j = 0; j < manadzerTury.start.netural.typyJednostek[0].nazwa.Length; j++)
                {
                    manadzerTury.start.netural.typyJednostek[i].atak[j] += 2;
                    manadzerTury.start.netural.typyJednostek[i].obrazeniaMin[j] += 1;
                }

            }
        }
        else if (nazwa == "ZbrojowniaObrona")
        {
            for (int i = 0; i < manadzerTury.start.netural.typyJednostek.Length; i++)
            {
                for (int j = 0; j < manadzerTury.start.netural.typyJednostek[0].nazwa.Length; j++)
                {
                    manadzerTury.start.netural.typyJednostek[i].obrona[j] += 2;
                    manadzerTury.start.netural.typyJednostek[i].inicjatywa[j] += 1;
                }

            }
        }
        liczbaDrzew = 0;
        zapisanaTura = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Draws at half transparency while licznik is above zero. It counts down by frame time, so
        // a positive value fades the building for that many seconds.
        if (licznik > 0)
        {
            tenKolor.color = new Color(tenKolor.color.r, tenKolor.color.g, tenKolor.color.b, 0.5f);
        }
        else
        {
            tenKolor.color = new Color(tenKolor.color.r, tenKolor.color.g, tenKolor.color.b, 1f);
        }
        licznik -= Time.deltaTime;
        if (czasTrwania == 0)
        {
            output = 1;
        }
        
        if (BonusInc == true)
        {
            // Pays when exactly 11 - ekosystem turns have passed since zapisanaTura. Example:
            // ekosystem 3 gives a period of 8, so with zapisanaTura 1 the payout comes on turn 9
            // and the next on turn 17.
            if (manadzerTury.aktualnaTura - zapisanaTura == 11 - manadzerTury.gracze.drzewka.lasDrzewo.ekosystem)
            {
                zapisanaTura = manadzerTury.aktualnaTura;
                if (nazwa == "Drewno")
                {
                    manadzerTury.gracze.drewno += przychod;
                }
                else if (nazwa == "Zelazo")
                {
                    manadzerTury.gracze.zelazo += przychod;
                }
                else if (nazwa == "Krysztaly")
                {
                    manadzerTury.gracze.krysztaly += przychod;
                }
                else if (nazwa == "Jasnostal")
                {
                    manadzerTury.gracze.jasnostal += przychod;
                }
                else
                {
                    // Any name other than the four resources yields a fixed 250 gold instead of
                    // przychod.
                    manadzerTury.gracze.złoto += 250;
                }
            }
        }
        else
        {
            // Keeps the counter at the current turn, so the first payout comes one full period
            // after BonusInc is set.
            zapisanaTura = manadzerTury.aktualnaTura;
        }
    }

    private void OnMouseDown()
    {
        // A click counts only with the building in range, no interface open and its guard dead.
        if (wZasiegu && !manadzerTury.movMan.interfejsOn && !mojStraznik.zyje)
        {
            if (manadzerTury.gracze.frakcja == "Las")
            {
                // Planting needs forest expansion level 1 or more and the building active for this
                // player.
                if (manadzerTury.gracze.drzewka.lasDrzewo.leśnaEkspansja > 0 && aktywnyDlaGracza[manadzerTury.gracze.numerGracza] == true)
                {
                
                    // Level 1 charges 5 wood per tree and higher levels charge 4. Without enough
                    // wood nothing is planted, but the capture below still runs.
                    if (manadzerTury.gracze.drzewka.lasDrzewo.leśnaEkspansja == 1)
                    {
                        if (manadzerTury.gracze.drewno >= 5)
                        {
                            manadzerTury.gracze.drewno -= 5;
                            manadzerTury.gracze.drzewka.lasDrzewo.ekosystem += 1;
                            liczbaDrzew += 1;
                            // Uses the integer overload of Random.Range, so each offset is -2, -1,
                            // 0 or 1 around the frame.
                            losowanie1 = Random.Range(-2, 2);
                            losowanie2 = Random.Range(-2, 2);
                            pozycjaD = new Vector3(ramka.gameObject.transform.position.x + losowanie1, ramka.gameObject.transform.position.y + losowanie2, 0);
                            // The seedling is given this building, which lets it read this
                            // building's flags.
                            Instantiate(dzewo, pozycjaD, Quaternion.identity).GetComponent<Sadzonka>().miejsce = gameObject.GetComponent<BudynkiNaMapie>();
                        }
                    }
                    else if (manadzerTury.gracze.drzewka.lasDrzewo.leśnaEkspansja > 1)
                    {
                        if (manadzerTury.gracze.drewno >= 4)
                        {
                            manadzerTury.gracze.drewno -= 4;
                            manadzerTury.gracze.drzewka.lasDrzewo.ekosystem += 1;
                            liczbaDrzew += 1;
                            losowanie1 = Random.Range(-2, 2);
                            losowanie2 = Random.Range(-2, 2);
                            pozycjaD = new Vector3(ramka.gameObject.transform.position.x + losowanie1, ramka.gameObject.transform.position.y + losowanie2, 0);
                            Instantiate(dzewo, pozycjaD, Quaternion.identity).GetComponent<Sadzonka>().miejsce = gameObject.GetComponent<BudynkiNaMapie>();
                        }
                    }

                    // Level 3 turns on periodic income for this building. The check runs on every
                    // valid click, even when no tree was bought.
                    if(manadzerTury.gracze.drzewka.lasDrzewo.leśnaEkspansja == 3)
                    {
                        BonusInc = true;
                    }
                }
            }
            
            // Capture and recolouring run on every valid click; the armoury buffs below come with
            // the capture only.
            bool przejety = aktywnyDlaGracza[manadzerTury.gracze.numerGracza];
            // przejety is read above, before PrzejecieBudynku runs, so it holds this player's
            // active state from before the click.
            manadzerTury.gracze.PrzejecieBudynku(numerUGracza);
            ramka.GetComponent<SpriteRenderer>().color = manadzerTury.gracze.kolorGracza;

            // Attack armoury: +1 atak and +1 obrazeniaMin for every type and faction column of the
            // player's capital table.
            if (nazwa == "ZbrojowniaAtak" && !przejety)
            {
                for (int i = 0; i < manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek.Length; i++)
                {
                    for (int j = 0; j < manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek[0].nazwa.Length; j++)
                    {
                        manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek[i].atak[j] += 1;
                        manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek[i].obrazeniaMin[j] += 1;
                    }

                }
            }
            else if (nazwa == "ZbrojowniaObrona" && !przejety)
            {
                // Defence armoury: +1 obrona and +1 predkosc over the same table.
                for (int i = 0; i < manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek.Length; i++)
                {
                    for (int j = 0; j < manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek[0].nazwa.Length; j++)
                    {
                        manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek[i].obrona[j] += 1;
                        manadzerTury.gracze.stolicaGracza.mojeTypy.typyJednostek[i].predkosc[j] += 1;
                    }

                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
        // Terrain-tagged objects that touch the building are destroyed on contact.
        if (collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
    }

    /// <summary>
    /// Leaving range clears wZasiegu, so clicks stop counting until an Interakcja collider enters
    /// again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }

    /// <summary>
    /// Only sets the flag; each Sadzonka of this place reads it and removes itself.
    /// </summary>
    public void ocieplenie()
    {
        zniszczenieDrzew = true;
    }
}
