using UnityEngine;

public class BudynkiZeStolicy : MonoBehaviour
{
    public string[] nazwa;
    public int[] kosztZloto;
    public int[] kosztDrewno;
    public int[] kosztZelazo;
    public int kosztKrysztaly;
    public int kosztJasnostal;
    public string[] opis;

    public bool zbudowane;

    public int ileRazy;
    public int licznikRazy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // While ileRazy exceeds licznikRazy, zbudowane is cleared again every frame, so a building
        // stays unbuilt until licznikRazy catches up.
        if(ileRazy > licznikRazy)
        {
            zbudowane = false;
        }
    }
}
