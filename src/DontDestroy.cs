using UnityEngine;

/// <summary>
/// Keeps this object across scene loads unless its own exist flag is already set.
/// </summary>
public class DontDestroy : MonoBehaviour
{
    public bool exist;
    // Start is called before the first frame update
    void Start()
    {
        // exist is per instance, so a second copy has its own unset flag and is also kept.
        if (!exist)
        {
            exist = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
