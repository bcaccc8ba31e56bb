/*
 * A world trigger that starts its dialog when an object tagged Armia enters it, gives the hero 20
 * experience, moves the camera to a set point and can count toward an objective. It removes itself
 * once every line has been shown.
 */
using UnityEngine;

public class DialogBox : MonoBehaviour
{
    public Dialog dialog;
    public GameObject punktNaKamere;
    public MovementManager movMan;
    public bool cel;
    public LicznikDlaCelów obj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!movMan)
        {
            movMan = FindObjectOfType<MovementManager>();
        }
        if(cel && !obj)
        {
            obj = FindObjectOfType<LicznikDlaCelów>();
        }
        // obecnaLinia equals dlugosc only after the last line, so the box stays until its dialog
        // has played through.
        if(dialog.obecnaLinia == dialog.dlugosc)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Armia")
        {
            dialog.uruchomDialog();
            eksp();
            movMan.Kamera.gameObject.transform.position = new Vector3(punktNaKamere.gameObject.transform.position.x, punktNaKamere.gameObject.transform.position.y, -10);
            if (cel)
            {
                obj.licznik++;
            }          
        }
    }

    public void eksp()
    {
        dialog.manadzer.movman.manadzerTury.gracze.mojBohater.doswiadczenie += 20;
    }
}
