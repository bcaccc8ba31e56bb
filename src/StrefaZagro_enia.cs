using UnityEngine;

/// <summary>
/// Trigger around a neutral army: a "Armia" tagged collider entering it starts a battle against the
/// army standing in the player's capital zone.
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
            turnManadzer.movMan.Kamera.gameObject.transform.position = new Vector3(armia.transform.position.x, armia.transform.position.y, -10);
            
           
            
            armia.walki.ładowanie.gameObject.SetActive(true);
            // Fighters are copied only when an army is in the capital zone. Attackers get slots 0
            // to n-1 and defenders n+5 onward, so both sides must have at least as many units as
            // that army has.
            if (turnManadzer.gracze.stolicaGracza.strefa.armiaJest == true)
            {
                for (int i = 0; i < turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++)
                {
                    armia.walki.armiaAtakujaca[i] = turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.jednostki[i];
                    armia.walki.armiaAtakujaca[i].numerWWalce = i;

                    armia.walki.armiaBroniaca[i] = armia.jednostkiNeutralne[i];
                    armia.walki.armiaBroniaca[i].numerWWalce = i + 5;
                    armia.manadzerTury.walka = true;
                }
                

            }
            
            // The attacker and defender are set, and the battle started, even when no units were
            // copied above.
            armia.walki.atakuje = turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.gameObject;
            armia.walki.bruni = armia.gameObject;
            armia.muzyka.dzwiek(2);
            
            armia.walki.rozpoczecieWalki(armia.numerPola);
            armia.walki.miejsceWalki = armia.gameObject.transform;
            armia.panelSpotkania.SetActive(false);
            
        }
    }

}
