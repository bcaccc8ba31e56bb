/*
 * Holds one conversation as per-line text, speaker name, side flag lewy and size flag duzy, all
 * indexed by the line number the dialog manager advances. uruchomDialog hands it to the manager
 * and locks camera movement; Update releases the lock once the manager clears wyswietlanie.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{
    public bool [] lewy;
    public bool [] duzy;
    public string [] calyDialog;
    public string [] imie;
    public DialogManadz manadzer;
    public int obecnaLinia;
    public bool wyswietlanie;
    public int dlugosc;
    bool blokada;
    // Start is called before the first frame update
    void Start()
    {
        // dlugosc is the line count; lewy, duzy and imie need at least this many entries.
        dlugosc = calyDialog.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzer)
        {
            manadzer = FindObjectOfType<DialogManadz>();
        }
        if(!wyswietlanie && blokada)
        {
            blokada = false;
            manadzer.movman.Kamera.GetComponent<KameraControl>().blokadaRuchu = blokada;
        }
    }

    public void uruchomDialog()
    {
        obecnaLinia = 0;
        blokada = true;
        manadzer.movman.Kamera.GetComponent<KameraControl>().blokadaRuchu = blokada;
        manadzer.aktualnyDialog = gameObject.GetComponent<Dialog>();
        wyswietlanie = true;
        manadzer.obecnyText = calyDialog[0].ToCharArray();
        manadzer.wyswietlanie = true;
    }
}
