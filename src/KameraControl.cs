/*
 * Pans the map camera with the Horizontal and Vertical axes at speed units per second, scaled by
 * deltaTime, then clamps the position to the rectangle between movMan.minPunkt and
 * movMan.maxPunkt. Start registers this object as movMan.Kamera, so the movement manager can reach
 * the camera.
 */
using UnityEngine;

public class KameraControl : MonoBehaviour
{
    public float speed;
    public MovementManager movMan;
    public bool blokadaRuchu;
    public Rozpoczecie start;
    // Start is called before the first frame update
    void Start()
    {
        movMan.Kamera = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // blokadaRuchu turns off both panning and clamping, so a position set while locked is not
        // pulled back. Panning also pauses while movMan.interfejsOn is true.
        if(!blokadaRuchu)
        {
            if (Input.GetAxisRaw("Horizontal") != 0 && movMan.interfejsOn == false)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + speed * Time.deltaTime * Input.GetAxisRaw("Horizontal"), gameObject.transform.position.y, gameObject.transform.position.z); //lewo, prawo
            }
            if (Input.GetAxisRaw("Vertical") != 0 && movMan.interfejsOn == false)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + speed * Time.deltaTime * Input.GetAxisRaw("Vertical"), gameObject.transform.position.z); //gora, dol
            }
        }
        // Clamping starts only once start.wystartowano is set, and each axis is clamped on its
        // own. For example, x 12 with maxPunkt x 10 becomes 10, while y is left unchanged.
        if (gameObject.transform.position.x > movMan.maxPunkt.gameObject.transform.position.x && blokadaRuchu == false && start.wystartowano)
        {
            gameObject.transform.position = new Vector3(movMan.maxPunkt.gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        }
        if (gameObject.transform.position.y > movMan.maxPunkt.gameObject.transform.position.y && blokadaRuchu == false && start.wystartowano)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, movMan.maxPunkt.gameObject.transform.position.y, gameObject.transform.position.z);
        }
        if (gameObject.transform.position.x < movMan.minPunkt.gameObject.transform.position.x && blokadaRuchu == false && start.wystartowano)
        {
            gameObject.transform.position = new Vector3(movMan.minPunkt.gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        }
        if (gameObject.transform.position.y < movMan.minPunkt.gameObject.transform.position.y && blokadaRuchu == false && start.wystartowano)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, movMan.minPunkt.gameObject.transform.position.y, gameObject.transform.position.z);
        }
    }
}
