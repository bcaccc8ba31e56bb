/*
 * Starts the battle for the neutral army in armia, either when przycisk is called directly or,
 * with go set, when licznik reaches zero. przycisk puts the attacker's units in the combat
 * manager's slots from 0 and the neutral units in slots from 5. It then marks the turn manager as
 * in battle, starts the fight on armia's numerPola and hides the encounter panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrzyciskDoBoju : MonoBehaviour
{
    public Button ja;
    public NeutralArmii armia;
    public bool go;
    public float licznik;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(go == true)
        {
            licznik -= Time.deltaTime;

            if(licznik <= 0)
            {
                przycisk();
            }
        }
    }
    
    public void przycisk()
    {
        armia.walki.ładowanie.gameObject.SetActive(true);
        for (int i = 0; i < armia.atakującaArmia.jednostki.Length; i++)
        {
            armia.walki.armiaAtakujaca[i] = armia.atakującaArmia.jednostki[i];
            armia.walki.armiaAtakujaca[i].numerWWalce = i;
            armia.walki.armiaBroniaca[i] = armia.jednostkiNeutralne[i];
            armia.walki.armiaBroniaca[i].numerWWalce = i + 5;
            armia.manadzerTury.walka = true;
        }


        armia.walki.atakuje = armia.atakującaArmia.gameObject;
        armia.walki.bruni = armia.gameObject;
        armia.muzyka.dzwiek(2);
        armia.walki.rozpoczecieWalki(armia.numerPola);

        armia.walki.miejsceWalki = armia.gameObject.transform;

        armia.panelSpotkania.SetActive(false);

        go = false;
    }
}
