/*
 * Covers the map with fog tiles. rozpoczecieMapy reads the grid corners from the MovementManager
 * and places one cegiełka at the centre of each whole cell, at z −1, one unit nearer the camera
 * than the movement grid.
 */
using UnityEngine;

public class MgłaWojny : MonoBehaviour
{
    public GameObject punktMin;
    public GameObject punktMax;
    public GameObject cegiełka;
    private Vector3 min;
    private Vector3 max;
    private Vector3 aktualnaCegła;

    public MovementManager movMan;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void rozpoczecieMapy()
    {
        movMan = FindObjectOfType<MovementManager>();
        min = movMan.minPunkt.transform.position;
        max = movMan.maxPunkt.transform.position;
        // The half-unit shift centres each tile in its cell, so a span of 4 units gives 4 tiles
        // per row.
        min.x += 0.5f;
        min.y += 0.5f;
        for (int y = 0; y < max.y - min.y; y++)
        {
            for (int x = 0; x < max.x - min.x; x++)
            {
                aktualnaCegła = new Vector3(min.x + x, min.y + y, -1);
                Instantiate(cegiełka, aktualnaCegła, Quaternion.Euler(Vector3.zero));
            }
        }
    }
}
