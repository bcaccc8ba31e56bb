using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves a UI element smoothly after the Śledz object; speed sets how quickly it catches up.
/// </summary>
public class LiczbaJednostek : MonoBehaviour
{
    public GameObject Śledz;
    public float speed;
    public Text liczba;
    public Slider pasekZycia;
    public Slider pasekTarczy;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A Lerp factor of speed * deltaTime closes a fixed share of the gap each frame, so the
        // element eases in and never lands exactly on the target.
        transform.position = Vector3.Lerp(transform.position, Śledz.gameObject.transform.position, speed * Time.deltaTime);
    }
}
