using UnityEngine;

/// <summary>
/// Removes its GameObject once czasZycia seconds have passed; zero or a negative value destroys it
/// on the first frame.
/// </summary>
public class DestroyOverTime : MonoBehaviour
{
    public float czasZycia;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        czasZycia -= Time.deltaTime;
        if(czasZycia <= 0)
        {
            Destroy(gameObject);
        }
    }
}
