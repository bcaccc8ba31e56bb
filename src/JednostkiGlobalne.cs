using UnityEngine;

public class JednostkiGlobalne : MonoBehaviour
{
    public Jednostka[] typyJednostek;
    public Jednostka jednostkaBohaterska;
    public OddziałJednostek jednostkaZero;
    public Jednostka typZero;
    public bool gracza;
    public TurnAndGame manadzerTury;
    public JednostkiGlobalne ja;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The turn manager is looked up by search until found, so this may be placed in scenes
        // without the reference set.
        if(manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
    }
}
