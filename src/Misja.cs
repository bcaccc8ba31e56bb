using UnityEngine;

/// <summary>
/// Data for one training mission or chapter, shown on the start screen.
/// </summary>
public class Misja : MonoBehaviour
{
    public string opis;
    public string[] cele;
    public int numerSceny;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
