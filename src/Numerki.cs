using UnityEngine;
using TMPro;

/// <summary>
/// Floating "+value text" label that rises at speed and is destroyed after czasRozpadu seconds.
/// </summary>
public class Numerki : MonoBehaviour
{
    public float speed;
    public int damage;
    public string text;
    public TextMeshProUGUI numer;
    public float czasRozpadu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rebuilt every frame, so changes to damage or text show up immediately.
        numer.text = "+" + damage +" "+ text;
        numer.gameObject.transform.position = new Vector3(numer.gameObject.transform.position.x, numer.gameObject.transform.position.y + (speed * Time.deltaTime), numer.gameObject.transform.position.z);
        czasRozpadu -= Time.deltaTime;
        if (czasRozpadu <= 0)
        {
            Destroy(gameObject);
        }
    }
}
