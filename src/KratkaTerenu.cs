/*
 * Map tile that shows and accepts moves for the army held in MovementManager.aktualnaArmia. Every
 * fifth frame the tile tints itself kolorek when its straight-line XY distance to that army is
 * within the army's movementPoints and the army's aktywnosc is set, and kolerekDwa otherwise. A
 * click on a reachable tile writes the target and start positions into the MovementManager, sets
 * the army's isMoving, spawns a Znacznik marker on the tile and takes the distance off the army's
 * points. A collider tagged "Znajdzka" entering the tile removes it.
 */
using UnityEngine;

public class KratkaTerenu : MonoBehaviour
{
    public MovementManager movMan;
    public GameObject Znacznik;

    Vector3 wektorRoznicy;
    float odleglosc;

    Vector3 dystans;

    public Color kolorek;
    public Color kolerekDwa;
    void Start()
    {
        // Looked up once; Update and OnMouseDown then read aktualnaArmia through it, so a
        // MovementManager with a current army has to be in the scene.
        movMan = FindObjectOfType<MovementManager>();
    }

    void Update()
    {
        // The tint is refreshed only on every fifth frame, so it can trail a change in
        // movementPoints by up to four frames.
        if(Time.frameCount % 5 == 0)
        {
            if (movMan.aktualnaArmia.gameObject.transform.position.x >= transform.position.x)
            {
                dystans.x = movMan.aktualnaArmia.gameObject.transform.position.x - transform.position.x;
            }
            else
            {
                dystans.x = transform.position.x - movMan.aktualnaArmia.gameObject.transform.position.x;
            }
            if (movMan.aktualnaArmia.gameObject.transform.position.y >= transform.position.y)
            {
                dystans.y = movMan.aktualnaArmia.gameObject.transform.position.y - transform.position.y;
            }
            else
            {
                dystans.y = transform.position.y - movMan.aktualnaArmia.gameObject.transform.position.y;
            }
            dystans.z = 0;
            // The absolute x and y differences with z zeroed give the plane distance: an army at
            // (0,0) and a tile at (3,4) give 5.
            odleglosc = dystans.magnitude;
            if (odleglosc <= movMan.aktualnaArmia.movementPoints && movMan.aktualnaArmia.aktywnosc)
            {
                gameObject.GetComponent<SpriteRenderer>().color = kolorek;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().color = kolerekDwa;
            }
        }
      
        
    }

    void OnMouseDown()
    {
        if (movMan.interfejsOn == false && movMan.aktualnaArmia.isMoving == false && movMan.aktualnaArmia.aktywnosc == true)
        {
            if (movMan.aktualnaArmia.gameObject.transform.position.x >= transform.position.x)
            {
                wektorRoznicy.x = movMan.aktualnaArmia.gameObject.transform.position.x - transform.position.x;
            }
            else
            {
                wektorRoznicy.x = transform.position.x - movMan.aktualnaArmia.gameObject.transform.position.x;
            }
            if (movMan.aktualnaArmia.gameObject.transform.position.y >= transform.position.y)
            {
                wektorRoznicy.y = movMan.aktualnaArmia.gameObject.transform.position.y - transform.position.y;
            }
            else
            {
                wektorRoznicy.y = transform.position.y - movMan.aktualnaArmia.gameObject.transform.position.y;
            }
            wektorRoznicy.z = 0;
            odleglosc = wektorRoznicy.magnitude;
            // This is written before the reach check, so a click on a tile out of reach still
            // overwrites punktyNaPodroz.
            movMan.punktyNaPodroz = odleglosc;
            // With 6 movementPoints the (3,4) tile is reached and 1 point is left; a distance
            // above the points changes nothing else.
            if (odleglosc <= movMan.aktualnaArmia.movementPoints)
            {
                movMan.target = transform.position;
                movMan.aktualnaArmia.isMoving = true;
                movMan.target.z = 0;
                movMan.aktualnaArmia.pozycjaPoczatkowa = movMan.aktualnaArmia.transform.position;
                Instantiate(Znacznik, transform.position, Quaternion.Euler(Vector3.zero));
                movMan.aktualnaArmia.movementPoints -= odleglosc;
                movMan.pozycjaPoczatkowa = movMan.aktualnaArmia.gameObject.transform.position;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Znajdzka")
        {
            Destroy(gameObject);
        }
    }
}
