/*
 * Floating damage number. The text stays invisible for an optional delay, then shows the damage
 * value, with "!!" added on a critical hit. It then drifts upward at speed units per second and
 * destroys its object when its lifetime runs out. Update counts the delay down first and only
 * starts the lifetime after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageEfect : MonoBehaviour
{
    public float speed;
    public int dmg;
    public Text wyswietlenie;

    public float czasZycia;
    public float opuznienie;
    public bool kryt;

    // Start is called before the first frame update
    void Start()
    {
        if(opuznienie > 0)
        {
            wyswietlenie.color = new Color(wyswietlenie.color.r, wyswietlenie.color.g, wyswietlenie.color.b, 0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(opuznienie <= 0)
        {
            czasZycia -= Time.deltaTime;
            wyswietlenie.color = new Color(wyswietlenie.color.r, wyswietlenie.color.g, wyswietlenie.color.b, 255f);
            // The text is rebuilt every frame, so a change to dmg or kryt shows on the next frame.
            wyswietlenie.text = dmg + "";
            if(kryt == true)
            {
                wyswietlenie.text = wyswietlenie.text + "!!";
            }
            transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
            if (czasZycia <= 0)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            opuznienie -= Time.deltaTime;
        }
    }
}
