/*
 * Drives a unit model's Animator. Each frame it takes the Animator from its own object if none is
 * assigned, then pushes the Alive, Atak, Xaxis and Moving parameters from its fields, with Alive
 * forced to true; atakTriggered sets the Atak flag.
 */
using UnityEngine;

public class ModelJednostki : MonoBehaviour
{

    public GameObject model;
    public int numer;
    public Animator animizacje;

    public bool alive;
    public bool atak;
    public float Xaxis;
    public bool moving;

    private float Licznik;

    public OddziałJednostek ja;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        alive = true;
        if(!animizacje)
        {
            animizacje = GetComponent<Animator>();
        }
        animizacje.SetBool("Alive", alive);
        animizacje.SetBool("Atak", atak);

        animizacje.SetFloat("Xaxis", Xaxis);
        animizacje.SetBool("Moving", moving);
    }

    public void atakTriggered()
    {
        atak = true;
        Licznik = 1f;
    }
}
