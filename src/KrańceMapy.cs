using UnityEngine;

/// <summary>
/// Marks one map edge: maks registers this object as MovementManager.maxPunkt, otherwise as
/// minPunkt.
/// </summary>
public class KrańceMapy : MonoBehaviour
{
    public bool maks;

    public MovementManager movMan;
    // Start is called before the first frame update
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
        if (maks == true)
        {
            movMan.maxPunkt = gameObject;
        }
        else
        {
            movMan.minPunkt = gameObject;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
