using UnityEngine;

/// <summary>
/// Shrinks the object by a factor of predkoscZnikania every okres seconds; with 2, the scale halves
/// each period.
/// </summary>
public class ZnikajacaTarcza : MonoBehaviour
{
    public float predkoscZnikania;
    private float licznik;
    public float okres;
    // Start is called before the first frame update
    void Start()
    {
        licznik = okres;
    }

    // Update is called once per frame
    void Update()
    {
        licznik -= Time.deltaTime;

        if (licznik <= 0)
        {
            // The Z scale is fixed at 1; predkoscZnikania of 0 would divide by zero.
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x / predkoscZnikania,
                gameObject.transform.localScale.y / predkoscZnikania, 1);
            licznik = okres;
        }
    }
}
