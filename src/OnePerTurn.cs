using UnityEngine;

/// <summary>
/// Marks an action used, and frees it again once the turn counter moves past the turn it was used
/// in.
/// </summary>
public class OnePerTurn : MonoBehaviour
{
    public bool uzyto;
    public TurnAndGame turnManadzer;
    public int zapamietanaTura;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }
        // Reset waits for a strictly later turn, so repeated use in the same turn stays blocked.
        if (uzyto && zapamietanaTura < turnManadzer.aktualnaTura)
        {
            uzyto = false;
        }
    }
    public void uzycie()
    {
        uzyto = true;
        zapamietanaTura = turnManadzer.aktualnaTura;
    }
}
