using UnityEngine;

/// <summary>
/// Movement target marker: it ends the active army's move when the army reaches or touches it, then
/// destroys itself.
/// </summary>
public class Znacznik : MonoBehaviour
{
    public MovementManager movMan;
    // Start is called before the first frame update
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!movMan)
        {
            movMan = FindObjectOfType<MovementManager>();
        }
        // Exact position equality; an army stopping a little short does not trigger this and needs
        // the trigger below.
        if(movMan.aktualnaArmia.transform.position == movMan.target)
        {
            movMan.zniszczenie = true;
        }
        if (movMan.zniszczenie)
        {
            movMan.zniszczenie = false;
            // The tiny X shift makes the model redraw above others on the same spot.
            movMan.aktualnaArmia.transform.position = new Vector3(movMan.aktualnaArmia.transform.position.x + 0.0001f, movMan.aktualnaArmia.transform.position.y, movMan.aktualnaArmia.transform.position.z);
            movMan.aktualnaArmia.isMoving = false; // malutki ruch modelu żeby go ustawiło nad wszystkimi modelami w danym miejscu
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Snaps the army onto the target on contact so the exact-position check above also holds.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Armia")
        {
            movMan.aktualnaArmia.gameObject.transform.position = movMan.target;
            movMan.pozycjaCelu = this.gameObject.transform.position;
            movMan.zniszczenie = true;
        }
    }
}
