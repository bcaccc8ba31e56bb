using UnityEngine;

/// <summary>
/// Trigger around a neutral army: a "Armia" tagged collider entering it starts that army's battle
/// against the neutral army.
/// </summary>
public class StrefaZagrożenia : MonoBehaviour
{
    public NeutralArmii armia;
    public TurnAndGame turnManadzer;
    
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Armia")
        {
            Armia wchodzaca = collision.GetComponent<Armia>();
            turnManadzer.movMan.Kamera.gameObject.transform.position = new Vector3(armia.transform.position.x, armia.transform.position.y, -10);
            
           
            
            armia.walki.ładowanie.gameObject.SetActive(true);
            // Attackers get slots 0 to n-1 and defenders n+5 onward, so both sides must have at
            // least as many units as the entering army has.
            for (int i = 0; i < wchodzaca.jednostki.Length; i++)
            {
                armia.walki.armiaAtakujaca[i] = wchodzaca.jednostki[i];
                armia.walki.armiaAtakujaca[i].numerWWalce = i;

                armia.walki.armiaBroniaca[i] = armia.jednostkiNeutralne[i];
                armia.walki.armiaBroniaca[i].numerWWalce = i + 5;
                armia.manadzerTury.walka = true;
            }

            armia.walki.atakuje = wchodzaca.gameObject;
            armia.walki.bruni = armia.gameObject;
            armia.muzyka.dzwiek(2);
            
            armia.walki.rozpoczecieWalki(armia.numerPola);
            armia.walki.miejsceWalki = armia.gameObject.transform;
            armia.panelSpotkania.SetActive(false);
            
        }
    }

}
