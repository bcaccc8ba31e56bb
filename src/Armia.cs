/*
 * Holds one army's unit stacks, movement points and links to the shared army panel and
 * MovementManager. Start copies the player number and unit types from the parent MenadzerGracza
 * and records the starting position. Update then runs each frame: it refreshes capital and panel
 * data, computes the distance to movMan.aktualnaArmia and switches the object off once aktywnosc
 * is false. OnMouseDown uses that distance before merging the selected army into this one.
 * rozdzieleniePunktow and wielkosc derive per-turn movement and supply numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Armia : MonoBehaviour
{
    public int numerGracza;
    public bool neutral;
    public OddziałJednostek[] jednostki;

    public float movementPoints;
    public bool isMoving;
    public float maxPoints;
    public bool wMiescie;
    public GameObject interfejsArmii;
    public string nazwaArmii;
    public InputField wpisywanieNazwy;
    public Stolica stolicaGracza;
    public OddziałJednostek zaznaczonyOddzial;
    public int numerZaznaczonegoOddzialu;
    public bool zaznaczono = false;
    public bool zaznaczonaArmia = false;

    public bool aktywnosc;

    public MovementManager movMan;
    public bool wZasiegu;
    public PanelArmii interfejs;
    public int numerek;
    public int zaopatrzenie;
    public int numerArmii;
    public Vector3 odleglosc;
    public float dystans;
    public Vector3 pozycjaStartowa;
    /// <summary>
    /// Scratch flag for the merge in OnMouseDown; it is reset after every source stack so one match
    /// does not carry over to the next.
    /// </summary>
    bool dopasowano = false;
    public Typy typy;
    public Vector3 pozycjaPoczatkowa;
    public bool zwyciestwoPrzebici;
    public bool zwyciestwoDusze;
    public float mnoznikDuszy;
    public int bonusTutaj;
    public bool selekcja;
    public bool bezWytchnienia;
    void Start()
    {
        // Start reads MenadzerGracza from a parent, so an army must sit under a player object in
        // the hierarchy.
        numerGracza = GetComponentInParent<MenadzerGracza>().numerGracza;
        movMan = FindObjectOfType<MovementManager>();
        typy = GetComponentInParent<MenadzerGracza>().typy;
        for (int i = 0; i < jednostki.Length; i++)
        { 
            jednostki[i].AIkontrolled = false;
            
            if(typy != null)
            {
                jednostki[i].typy = typy;
            }
        }
        // pozycjaStartowa is where the army is moved back when it is merged into another army.
        pozycjaStartowa = transform.position;
        pozycjaPoczatkowa = pozycjaStartowa;
        
        for(int i =0; i < jednostki.Length;i++)
        {
            jednostki[i].frakcja = numerek;
        }
        mnoznikDuszy = 1f;
    }

    void Update()
    {
        if(aktywnosc)
        {
            // For the Mroczni faction the cap is 18 when the tree's wartoscBezwladnosci() returns
            // 8, and 15 otherwise; other factions keep whatever maxPoints already holds.
            if (movMan.manadzerTury.gracze.frakcja == "Mroczni")
            {
                if(movMan.manadzerTury.gracze.drzewka.mroczniDrzewo.wartoscBezwladnosci() == 8)
                {
                    maxPoints = 18;
                }
                else
                {
                    maxPoints = 15;
                }
            }
        }
        for (int i = 0; i < jednostki.Length; i++)
        {
            jednostki[i].AIkontrolled = false;
        }
        // Deactivating the object also stops its Update, so this is the last frame processed after
        // aktywnosc turns false.
        if (!aktywnosc)
        {
            zaznaczono = false;
            wMiescie = false;
            gameObject.SetActive(false);
        }
        if (!neutral)
        {
            if (stolicaGracza == null)
            {
                stolicaGracza = GetComponentInParent<MenadzerGracza>().stolicaGracza;
            }
            numerek = stolicaGracza.numerek;
            

            // Only x and y count: for a neighbour 3 units right and 4 units up, dystans is 5,
            // which is beyond the 1.5 merge range.
            odleglosc.x = gameObject.transform.position.x - movMan.aktualnaArmia.gameObject.transform.position.x;
            odleglosc.y = gameObject.transform.position.y - movMan.aktualnaArmia.gameObject.transform.position.y;
            odleglosc.z = 0;

            dystans = odleglosc.magnitude;
        }
        if (interfejs == null)
        {
            interfejs = FindObjectOfType<PanelArmii>();
        }
        interfejsArmii = interfejs.Interfays;
        wpisywanieNazwy = interfejs.wpisywanie;
        if (stolicaGracza != null)
        {
            numerek = stolicaGracza.numerek;
        }
        for (int i = 0; i < jednostki.Length; i++)
        {
            if (jednostki[i].poziomJednostki <= 0)
            {
                jednostki[i].gameObject.transform.position = gameObject.transform.position;
            }
        }
    }
    public void przywrocPunkty()
    {
        // Refills to maxPoints, which Update may already have set from the Mroczni tree.
        movementPoints = maxPoints;

    }
    /// <summary>
    /// A click on the current army of the current player opens its panel. A click on another army
    /// of the same player within 1.5 units merges the current army into it.
    /// </summary>
    void OnMouseDown()
    {
        // First branch: this army belongs to the current player and is the one MovementManager has
        // selected, so it becomes the panel's army and a sound plays. Second branch: a different,
        // non-neutral army of the selected army's player, within 1.5 units, absorbs the selected
        // army.
        if (numerGracza == GetComponentInParent<MenadzerGracza>().manadzerTury.aktualnyGracz
            && gameObject.GetComponent<Armia>().numerArmii == movMan.aktualnaArmia.numerArmii)
        {
            interfejs.zaznaczonaArmia = gameObject.GetComponent<Armia>();
            interfejs.odpalone = true;
            interfejs.muzyka.dzwiek(5);
        }
        else if (gameObject.GetComponent<Armia>().numerArmii != movMan.aktualnaArmia.numerArmii
            && dystans <= 1.5f && !neutral && numerGracza == movMan.aktualnaArmia.numerGracza)
        {
            // Each source stack j is added to the first stack here with the same poziomJednostki,
            // or else fills the first empty slot (level 0). A level-0 source stack matches an
            // empty slot and adds zero units. Every source stack is cleared afterwards.
            for (int j=0; j < jednostki.Length; j++)
            {
                for (int i = 0; i < jednostki.Length; i++)
                {
                    if (movMan.aktualnaArmia.jednostki[j].poziomJednostki == jednostki[i].poziomJednostki)
                    {

                        jednostki[i].liczebność += movMan.aktualnaArmia.jednostki[j].liczebność;
                        dopasowano = true;
                        break;
                    }
                }
                if (!dopasowano)
                {
                    for (int i = 0; i < jednostki.Length; i++)
                    {
                        if (jednostki[i].poziomJednostki == 0)
                        {
                            jednostki[i].poziomJednostki = movMan.aktualnaArmia.jednostki[j].poziomJednostki;
                            jednostki[i].liczebność = movMan.aktualnaArmia.jednostki[j].liczebność;
                            break;
                        }
                    }
                }
                dopasowano = false;
                movMan.aktualnaArmia.jednostki[j].poziomJednostki = 0;
                movMan.aktualnaArmia.jednostki[j].liczebność = 0;
            }
            // The merged-away army returns to its start position, is hidden and marked inactive,
            // and MovementManager is then given this army's number.
            movMan.aktualnaArmia.gameObject.transform.position = movMan.aktualnaArmia.pozycjaStartowa;
            movMan.aktualnaArmia.gameObject.SetActive(false);
            movMan.aktualnaArmia.aktywnosc = false;
            movMan.przyciskArmii(numerArmii);
            
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // wZasiegu becomes true when an Interakcja trigger of another player's non-neutral army
        // enters; the exit handler below clears it under the same checks.
        if(collision.tag == "Interakcja")
        {
            if (collision.GetComponentInParent<Armia>().numerGracza != numerGracza)
            {
                if (collision.GetComponentInParent<Armia>().neutral == false)
                {
                    wZasiegu = true;
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            if (collision.GetComponentInParent<Armia>().numerGracza != numerGracza)
            {
                if (collision.GetComponentInParent<Armia>().neutral == false)
                {
                    wZasiegu = false;
                }
            }
        }
    }

    /// <summary>
    /// With bezWytchnienia set, the points are split across the current player's active armies: 15
    /// points and 3 active armies give 5 each. With no active army, or without the flag, the full
    /// movementPoints are returned.
    /// </summary>
    public float rozdzieleniePunktow()
    {
        int licznik = 0;
        float punkty = movementPoints;
        if (bezWytchnienia)
        {
            for (int i = 0; i < movMan.manadzerTury.gracze.armieGracza.Length; i++)
            {

                if (movMan.manadzerTury.gracze.armieGracza[i].aktywnosc)
                {
                    licznik++;
                }
            }
            if (licznik != 0)
            {
                punkty = punkty / licznik;
            }
        }
        return punkty;

    }
    /// <summary>
    /// Supply size is the sum of typ.zaopatrzenie[frakcja] times liczebność over stacks above level
    /// 0; stacks costing 2 with 10 units add 20. An inactive army always counts 0.
    /// </summary>
    public int wielkosc()
    {
        int wielkosc = 0;
        if (aktywnosc == false)
        {
            wielkosc = 0;
        }
        else
        {
            for (int i = 0; i < jednostki.Length; i++)
            {
                if (jednostki[i].poziomJednostki > 0)
                {
                    wielkosc += jednostki[i].typ.zaopatrzenie[jednostki[i].frakcja] * jednostki[i].liczebność;

                }
            }
        }
        return wielkosc;
    }

}
