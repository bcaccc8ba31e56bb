/*
 * Places a text label at gdzie, moves it upward at speed units per second, and destroys this
 * object once czasZycia seconds have elapsed.
 */
using UnityEngine;
using TMPro;

public class Przypominajka : MonoBehaviour
{
    public TextMeshProUGUI wyswietlenie;
    public float czasZycia;
    public Vector3 gdzie;
    public float speed;
    void Start()
    {
        wyswietlenie.gameObject.transform.position = gdzie;
    }

    void Update()
    {
        czasZycia -= Time.deltaTime;
        wyswietlenie.color = new Color(wyswietlenie.color.r, wyswietlenie.color.g, wyswietlenie.color.b, 255);
        // The label keeps its x, moves up by speed times the frame time, and stays at the z of
        // gdzie.
        wyswietlenie.gameObject.transform.position = new Vector3(wyswietlenie.gameObject.transform.position.x, wyswietlenie.gameObject.transform.position.y + speed * Time.deltaTime, gdzie.z);
        if(czasZycia <= 0)
        {
            // Removes the whole GameObject this script is on.
            Destroy(this.gameObject);
        }
    }
}
