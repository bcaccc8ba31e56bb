using UnityEngine;

/// <summary>
/// Attached to a scene object; it has no behaviour of its own.
/// </summary>
public class StrefaInterakcji : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
