using UnityEngine;

public class KolizjaArmii : MonoBehaviour
{
    public Armia mojaArmia;
    public MovementManager movman;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(movman == null)
        {
            movman = FindObjectOfType<MovementManager>();
        }
    }

    /// <summary>
    /// Hitting a "Kolizja" collider while the current army moves undoes the step: it returns to its
    /// start position, which becomes its target again, gets its travel points back and stops;
    /// zniszczenie signals the movement manager.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Kolizja" && movman.aktualnaArmia.isMoving == true)
        {
            movman.aktualnaArmia.transform.position = movman.pozycjaPoczatkowa;
            movman.target = movman.pozycjaPoczatkowa;
            movman.aktualnaArmia.movementPoints += movman.punktyNaPodroz;
            movman.aktualnaArmia.isMoving = false;
            movman.zniszczenie = true;
        }
    }
}
