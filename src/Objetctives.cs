using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the victory screen and the win/lose colours; nothing here uses them.
/// </summary>
public class Objetctives : MonoBehaviour
{
    public GameObject ekranZwyciestwa;
    public Text textWin;
    public Text objectiveText;
    public Color kolorZwyciestwa;
    public Color kolorPrzegranej;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
