using UnityEngine;

public class Sadzonka : MonoBehaviour
{
    public BudynkiNaMapie miejsce;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each sapling removes itself when its site flags tree destruction, lowering the site's
        // tree count and the ecosystem by one.
        if(miejsce.zniszczenieDrzew)
        {
            miejsce.liczbaDrzew--;
            miejsce.manadzerTury.gracze.drzewka.lasDrzewo.ekosystem -= 1;
            Destroy(gameObject);
        }
    }
}
