/*
 * Moves a neutral army by one random step per turn and makes it attack the player's capital. On
 * the first frame of a new turn it shifts the target object by predkosc in one of four directions
 * and sets the target's licznik to 0.25. If it enters the capital zone after turn 2 and outside a
 * battle, it calls przegrales when no army stands there. Otherwise it centres the camera and
 * starts a 0.75 s countdown that opens the battle.
 */
using UnityEngine;

public class PoruszająceAI : MonoBehaviour
{
    public int predkosc;
    public TargetNeutral target;
    public TurnAndGame manadzerTury;
    public int turaOstatniegoRuchu;
    private int losowanie;

    public bool targetZDala;

    private bool odliczanie;
    private float licznik;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        manadzerTury = FindObjectOfType<TurnAndGame>();
        if (turaOstatniegoRuchu < manadzerTury.aktualnaTura)
        {
            losowanie = Random.Range(0, 4);
            // Directions 0 to 3 are up, right, down and left. A step is taken only if this
            // object's position plus predkosc stays strictly inside movMan's minPunkt and
            // maxPunkt. A blocked direction only changes losowanie, so the target stays put for
            // that turn.
            if(losowanie == 0 && gameObject.transform.position.y + predkosc < manadzerTury.movMan.maxPunkt.transform.position.y) //up
            {
                // The bound test uses this army's position, while the step is added to the
                // target's own position.
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x, target.gameObject.transform.position.y + predkosc, target.gameObject.transform.position.z);
            }
            else if(losowanie == 0)
            {
                losowanie += 1;
            }
            else if(losowanie == 1 && gameObject.transform.position.x + predkosc < manadzerTury.movMan.maxPunkt.transform.position.x) //right
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x + predkosc, target.gameObject.transform.position.y, target.gameObject.transform.position.z);
            }
            else if (losowanie == 1)
            {
                losowanie += 1;
            }
            else if (losowanie == 2 && gameObject.transform.position.y - predkosc > manadzerTury.movMan.minPunkt.transform.position.y) //down
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x, target.gameObject.transform.position.y - predkosc, target.gameObject.transform.position.z);
            }else if (losowanie == 2)
            {
                losowanie += 1;
            }
            else if (losowanie == 3 && gameObject.transform.position.x - predkosc > manadzerTury.movMan.minPunkt.transform.position.x) //left
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x - predkosc, target.gameObject.transform.position.y, target.gameObject.transform.position.z);
            }else if (losowanie == 3)
            {
                losowanie = 0;
            }
            // Recording the turn limits the roll to once per turn.
            turaOstatniegoRuchu = manadzerTury.aktualnaTura;
            targetZDala = true;
            target.licznik = .25f;
        }

        if (odliczanie == true)
        {
            licznik -= Time.deltaTime;
        }
        // After the 0.75 s camera pause, the army at the capital is made the attacker and the
        // fight against this army starts at once through przycisk, with no panel.
        if(licznik <= 0 && odliczanie == true)
        {
            manadzerTury.movMan.interfejsOn = false;
            odliczanie = false;
            gameObject.GetComponent<NeutralArmii>().atakującaArmia = manadzerTury.gracze.stolicaGracza.strefa.armiaWStrefie;
            gameObject.GetComponent<NeutralArmii>().walka.GetComponent<PrzyciskDoBoju>().armia = gameObject.GetComponent<NeutralArmii>();
            gameObject.GetComponent<NeutralArmii>().walka.GetComponent<PrzyciskDoBoju>().przycisk();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "StrefaMiasta" && manadzerTury.aktualnaTura > 2 && manadzerTury.walka == false)
        {
            if(manadzerTury.gracze.stolicaGracza.strefa.armiaJest == false)
            {
                manadzerTury.przegrales();
            }else
            {
                // While the countdown runs, the camera sits on this army at z -10 and interfejsOn
                // is set.
                manadzerTury.movMan.Kamera.gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -10f);
                odliczanie = true;
                licznik = .75f;

                manadzerTury.movMan.interfejsOn = true;
            }

        }
    }
}
