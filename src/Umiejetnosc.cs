/*
 * Holds one skill node for DrzewkoMroczni: its completion flag, prerequisite indexes (any-of when
 * alboAlbo, else all-of), texts, sprite and its own Button, fetched in Start. Each frame its Image
 * is tinted green once completed and white otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Umiejetnosc : MonoBehaviour
{
    public bool ukonczone;
    public int[] wymagania;
    public bool alboAlbo;
    public string nazwa;
    public string text;
    public Sprite obraz;
    public Button ja;
    public string efekt;
    public int[] wykluczaSie;

    // Start is called before the first frame update
    void Start()
    {
        ja = gameObject.GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
            if (ukonczone == true)
            {
                gameObject.GetComponent<Image>().color = new Color(0, 255, 0);
            }else
            {
                gameObject.GetComponent<Image>().color = new Color(255, 255, 255);
            }
        }
    }
