/*
 * Holds the build panel and its buttons: gold, supply and resource upgrades at four levels each,
 * plus an exit button. Start and Update are empty, so nothing here wires or shows them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SzkieletEkspansja : MonoBehaviour
{
    public GameObject panelBudowy;
    public Button zlotoPoziomJeden;
    public Button zaopatrzeniePoziomJeden;
    public Button zasobyPoziomJeden;

    public Button zaopatrzeniePoziomDwa;
    public Button zasobyPoziomDwa;
    public Button zlotoPoziomDwa;

    public Button zasobyPoziomTrzy;
    public Button zlotoPoziomTrzy;
    public Button zaopatrzeniePoziomTrzy;

    public Button zlotoPoziomCztery;
    public Button zaopatrzeniePoziomCztery;
    public Button zasobyPoziomCztery;

    public Button wyjscie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
