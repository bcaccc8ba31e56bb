/*
 * Moves a neutral AI to a target point. When the target lands on a pickup or collision tile, it
 * steps one cell in a random direction and the wait is set to a quarter second. When the timer
 * runs out, the AI jumps to the target and a kratka prefab is left at the AI's old position.
 */
using UnityEngine;

public class TargetNeutral : MonoBehaviour
{
    public PoruszająceAI myAi;
    private int losowanie;
    public float licznik;
    public GameObject kratka;
    private Vector3 poprzedniaPozycja;
    void Start()
    {
        
    }

    void Update()
    {
        // licznik keeps falling below zero between moves, so a target that touches nothing fires
        // on the next frame when targetZDala is set.
        licznik -= Time.deltaTime;
        if(licznik <= 0 && myAi.targetZDala)
        {
            poprzedniaPozycja = myAi.gameObject.transform.position;
            myAi.gameObject.transform.position = gameObject.transform.position;
            // After the jump both positions are already equal, so this line leaves the target
            // where it was.
            gameObject.transform.position = myAi.gameObject.transform.position;
            myAi.targetZDala = false;
            Instantiate(kratka, poprzedniaPozycja, Quaternion.Euler(Vector3.zero));
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Znajdzka" || collision.gameObject.tag == "Kolizja")
        {
            if (myAi.targetZDala)
            {
                // The integer Random.Range excludes its upper bound, so losowanie is 0 to 3: 0
                // moves up, 1 right, 2 down, 3 left.
                losowanie = Random.Range(0, 4);
                if (losowanie == 0)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1,
                    gameObject.transform.position.z);
                }
                else if (losowanie == 2)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1,
                        gameObject.transform.position.z);
                }
                else if (losowanie == 1)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y,
                        gameObject.transform.position.z);
                }
                else if (losowanie == 3)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y,
                        gameObject.transform.position.z);
                }
                // Each nudge restarts the quarter-second wait, so a target that keeps touching
                // tiles keeps moving before the AI follows.
                licznik = 0.25f;
            }
        }
    }
}
