using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI references for the hero stat panel; there is no behaviour here.
/// </summary>
public class SzkieletBohater : MonoBehaviour
{
    public Text atak;
    public Text obrona;
    public Text zarzadzanie;
    public Text inteligencja;
    public GameObject panelUmiejetnosci;
    public Button plusAtak;
    public Button plusObrona;
    public Button plusZarzadzanie;
    public Button plusInteligencja;
    

    public Slider xpBar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
