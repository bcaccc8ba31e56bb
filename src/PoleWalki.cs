/*
 * Battlefield board. Every frame it registers itself in the combat manager's polaWalki array at
 * slot numer, first finding the manager if none is assigned. RozpoczecieWalki spawns one
 * kratkaWalki tile per unit cell between PunktMin and PunktMaks.
 */
using UnityEngine;

public class PoleWalki : MonoBehaviour
{
    public GameObject[] miejscaNaAtakujace;
    public GameObject[] miejscaNaBroniace;

    public int numerPola;

    public GameObject środekPlanszy;
    public GameObject PunktMin;
    public GameObject PunktMaks;
    public Vector3 min;
    public Vector3 max;

    public Vector3 AktualnaKratka;

    public GameObject kratkaWalki;
    public ManadzerWalki mandzerWalki;

    public int numer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!mandzerWalki)
        {
            mandzerWalki = FindObjectOfType<ManadzerWalki>();
        }
        mandzerWalki.polaWalki[numer] = gameObject.GetComponent<PoleWalki>();
    }
    public void RozpoczecieWalki()
    {
        min = PunktMin.transform.position;
        max = PunktMaks.transform.position;

        min = new Vector3(min.x + 0.5f, min.y + 0.5f, min.z);

        // The half-unit shift centres the tiles: min (0,0) and max (4,3) give 4 columns by 3 rows,
        // centred from x 0.5 to 3.5 and y 0.5 to 2.5.
        for (int j = 0; j < (max.y - min.y); j++) // wiersze
        {
            for (int i = 0; i < (max.x - min.x); i++) // kolumny
            {
                AktualnaKratka = new Vector3(min.x + i, min.y + j, 0);
                Instantiate(kratkaWalki, AktualnaKratka, Quaternion.Euler(Vector3.zero));
            }
        }
    }
}
