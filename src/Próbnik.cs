/*
 * Moves a probe object for the AI unit whose turn it is, to pick the battle tile that unit will
 * move to. The probe hides itself whenever the current unit's numerWWalce differs from numerecek.
 * For AI units, once the licznik timer runs out and nothing is moving, it either starts the move
 * to the last tile it touched or waits another 0.1 s. While movement is on, it slides toward
 * walka.cel and stops when it arrives or gets odleglosc away from the unit. Trigger contacts
 * record tiles and push the probe off other units through szukanieNajblizszej.
 */
using UnityEngine;

public class Próbnik : MonoBehaviour
{
    public float odleglosc;
    public Vector3 punktStartowy;
    public float speed;
    public bool movement;
    public Vector3 cel;
    public KratkaWalki znalezionaKratka;
    public GameObject przeciwnik;
    public bool sprawdzanie;
    public CircleCollider2D kolajder;
    private Vector3 pomoc;
    public float licznik;
    public ManadzerWalki walka;
    public bool znalezione;
    private bool triger;
    public int zasieg;
    public int numerecek;
    private bool enemy;
    public float odPoczatku;
    public Vector3 obecnaPozycja;

    // Start is called before the first frame update
    void Start()
    {
        kolajder = this.gameObject.GetComponent<CircleCollider2D>();
        walka = FindObjectOfType<ManadzerWalki>();
    }

    // Update is called once per frame
    void Update()
    {
        if (walka.obecnaJednostka.numerWWalce != numerecek)
        {
            this.gameObject.SetActive(false);
        }
        if (!walka)
        {
            walka = FindObjectOfType<ManadzerWalki>();
        }
        if (walka.obecnaJednostka.AIkontrolled)
        {
            // Three conditions must hold before deciding: the timer has expired, the probe is not
            // sliding, and the unit is not already moving.
            if (licznik <= 0 && !movement && !walka.poruszanie)
            {
                kolajder.enabled = kolajder.enabled;
                if (znalezionaKratka)
                {
                    // If the found tile is taken and is not the unit's own tile, the probe first
                    // jumps to a nearby fitting spot.
                    if (walka.PanTuNieStal(znalezionaKratka.transform.position) && walka.obecnaJednostka.transform.position != znalezionaKratka.gameObject.transform.position)
                    {
                        this.gameObject.transform.position = szukanieNajblizszej(znalezionaKratka.transform.position);
                    }
                    rozpoczecieRuchu();
                }
                else
                {
                    licznik = 0.1f;
                }
            }
            // The timer only counts down while it is non-negative, so it stops just below zero.
            if (licznik >= 0)
            {
                licznik -= Time.deltaTime;
            }
            if (movement)
            {
                // The distance is measured before this frame's step, so the test below uses the
                // previous frame's position.
                odPoczatku = obliczanieOdleglosci(walka.obecnaJednostka.gameObject.transform.position, this.gameObject.transform.position);
                this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, cel, speed * Time.deltaTime);
                // After stopping, licznik 1 makes the probe wait a second before the next
                // decision.
                if (this.gameObject.transform.position == cel || odPoczatku >= odleglosc)
                {
                    movement = false;
                    licznik = 1;
                }
            }
            else
            {
                // While idle, the goal follows the battle's current target. If the probe sits on a
                // tile that is not "Pusta", it moves to a nearby spot.
                cel = walka.cel.gameObject.transform.position;
                if (znalezionaKratka)
                {
                    if (znalezionaKratka.statusKratki != "Pusta")
                    {
                        this.gameObject.transform.position = szukanieNajblizszej(znalezionaKratka.transform.position);
                    }
                }
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The probe ignores the unit it belongs to, which shares its numerecek.
        if (collision.tag == "Jednostka" && numerecek != collision.GetComponent<OddziałJednostek>().numerWWalce)
        {
            if (walka)
            {
                walka.znalezione = true;
            }
            else
            {
                walka = FindObjectOfType<ManadzerWalki>();
            }
            // Both numbers below 5, or both above 4, mean the same side. Numbers 2 and 4 count as
            // allies, while 2 and 6 count as enemies. For an ally the search radius drops to 1.
            if ((collision.GetComponent<OddziałJednostek>().numerWWalce < 5 && numerecek < 5) || (collision.GetComponent<OddziałJednostek>().numerWWalce > 4 && numerecek > 4))
            {
                enemy = false;
                zasieg = 1;
            }
            else
            {
                enemy = true;
            }
            if (collision != walka.obecnaJednostka.gameObject)
            {
                // The probe steps to a nearby spot, stops sliding and pauses for a second.
                this.gameObject.transform.position = szukanieNajblizszej(collision.transform.position);
                movement = false;
                przeciwnik = collision.gameObject;
                licznik = 1;
                triger = true;
            }
            else
            {
                movement = true;
            }
        }
        // Every tile the probe enters overwrites znalezionaKratka, so the last tile entered wins.
        if (collision.tag == "KratkaWalki")
        {
            znalezionaKratka = collision.GetComponent<KratkaWalki>();
        }
    }
    public float obliczanieOdleglosci(Vector3 start, Vector3 meta)
    {
        Vector3 odleglosc;
        odleglosc.x = start.x - meta.x;
        odleglosc.y = start.y - meta.y;
        odleglosc.z = 0;
        return odleglosc.magnitude;
    }
    /// <summary>
    /// Scans a square of side 2*zasieg+1 around skad. Against enemies it takes free tiles nearer
    /// the unit than the best so far, against allies farther ones, and only strictly inside the
    /// battle's field. Returns skad if none fits.
    /// </summary>
    public Vector3 szukanieNajblizszej(Vector3 skad)
    {
        // The bound starts at odleglosc + 2 and tightens with each accepted spot. Against an enemy
        // this ends on the nearest spot, and against an ally on the farthest. With zasieg 1, nine
        // offsets from -1 to 1 are tried.
        float nowaOdleglosc = odleglosc + 2;
        Vector3 pomoc;
        Vector3 wybranaPozycja;
        wybranaPozycja = skad;
        for (int i = -zasieg; i < zasieg+1; i++)
        {
            for (int j = -zasieg; j < zasieg + 1; j++)
            {
                pomoc = new Vector3(skad.x + i, skad.y + j, 0);
                if((obliczanieOdleglosci(walka.obecnaJednostka.transform.position, pomoc) < nowaOdleglosc && enemy) || (obliczanieOdleglosci(walka.obecnaJednostka.transform.position, pomoc) > nowaOdleglosc && !enemy))
                {
                    // The strict comparisons leave out spots lying exactly on the field's edges.
                    if (!walka.PanTuNieStal(pomoc) && pomoc.x > walka.polaWalki[walka.numerPolaWalki].min.x && pomoc.x < walka.polaWalki[walka.numerPolaWalki].max.x && pomoc.y > walka.polaWalki[walka.numerPolaWalki].min.y && pomoc.y < walka.polaWalki[walka.numerPolaWalki].max.y)
                    {
                        nowaOdleglosc = obliczanieOdleglosci(walka.obecnaJednostka.transform.position, pomoc);
                        wybranaPozycja = pomoc;
                    }
                }
            }
        }
        return wybranaPozycja;
    }

    public void rozpoczecieRuchu()
    {
        // Only an empty tile ends the search. It becomes the battle target, the tile's teleport
        // flag is set, the unit starts moving, and the probe clears its state and hides.
        if (znalezionaKratka.statusKratki == "Pusta")
        {
            walka.target = znalezionaKratka.gameObject.transform.position;
            znalezionaKratka.małyTeleport.target = true;
            walka.poruszanie = true;
            przeciwnik = null;
            znalezionaKratka = null;
            this.gameObject.SetActive(false);
        }
        else
        {
            movement = true;
        }
        // After either branch, the next decision comes 0.1 s later.
        licznik = 0.1f;
    }
}
