using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI references for the neutral encounter panel and battle buttons.
/// </summary>
public class SzkieletNeutral : MonoBehaviour
{
    public GameObject panelSpotkania;
    public Image[] jednostkaAtakujacy;
    public Image[] jednostkaBroniacy;
    public Typy global;
    
    public Button walka;
    public Button anulujWalki;
    public ManadzerWalki walki;
    public MusicManadzer muzyka;
    public TurnAndGame manadzerTury;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
