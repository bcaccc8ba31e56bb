using UnityEngine;

/// <summary>
/// Holds the unit type table and hero type that TurnAndGame hands to the player and units each
/// frame.
/// </summary>
public class Typy : MonoBehaviour
{
    public Jednostka[] typyJednostek;
    public Jednostka bohater;
    public OddziałJednostek jednostkaZero;
    public Jednostka typZero;
    public bool gracza;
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
