/*
 * Runs a timed siege scenario each frame. The player wins when głównaArmia is dead after the first
 * turn. After turn 25 a one-time event pools the tier 1 to 3 unit counts of the map armies and
 * głównaArmia into three totals, rebuilds głównaArmia from them and starts a battle against the
 * army in the player's capital zone. The loss needs turn 25 passed, no battle running and
 * głównaArmia still alive. The remaining turns are written into the shared objective text on every
 * frame.
 */
using UnityEngine;

public class OblężenieWg : MonoBehaviour
{
    public NeutralArmii[] armieNaMapie;
    public NeutralArmii głównaArmia;
    public Objetctives cele;
    public TurnAndGame turnManadzer;
    public int maksCzas;
    bool wydarzenie;
    public int[] liczby;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!cele)
        {
            cele = FindObjectOfType<Objetctives>();
        }
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }
        // The win check comes first, so a dead main army after turn 1 wins even on a frame where
        // the loss condition would also hold.
        if(głównaArmia.zyje == false && turnManadzer.aktualnaTura > 1)
        {
            turnManadzer.wygrałes();
            Debug.Log("Win");
        }
        // The loss comes after the turn-25 attack's battle, or at once when no army stands in the
        // capital zone to be attacked.
        else if(turnManadzer.aktualnaTura > 25 && (wydarzenie || !turnManadzer.gracze.stolicaGracza.strefa.armiaJest) && turnManadzer.walka == false && głównaArmia.zyje == true)
        {
            turnManadzer.przegrales();
        }

        // liczby is zeroed every frame, so its three slots hold only this frame's tier 1, 2 and 3
        // head counts; units of any other tier add nothing.
        for(int i = 0; i < liczby.Length; i++)
        {
            liczby[i] = 0;
        }

        for(int i = 0; i < armieNaMapie.Length; i++)
        {
            for(int a = 0; a < armieNaMapie[0].jednostkiNeutralne.Length; a++)
            {
                if(armieNaMapie[i].jednostkiNeutralne[a].poziomJednostki == 1)
                {
                    liczby[0] += armieNaMapie[i].jednostkiNeutralne[a].liczebność;
                }else if (armieNaMapie[i].jednostkiNeutralne[a].poziomJednostki == 2)
                {
                    liczby[1] += armieNaMapie[i].jednostkiNeutralne[a].liczebność;
                }
                else if (armieNaMapie[i].jednostkiNeutralne[a].poziomJednostki == 3)
                {
                    liczby[2] += armieNaMapie[i].jednostkiNeutralne[a].liczebność;
                }
            }
        }
        // With maksCzas 25 and turn 20 this shows 25 - 20 + 1 = 6 remaining turns; at turn 26 it
        // shows 0.
        cele.objectiveText.text = "Pozostało: " + (maksCzas - turnManadzer.aktualnaTura + 1) + " tur";
        // wydarzenie is set before the early return below, so the pooling and rebuild run once
        // even when no battle can start.
        if (turnManadzer.aktualnaTura > 25 && wydarzenie == false)
        {
            for(int i = 0; i < głównaArmia.jednostkiNeutralne.Length; i++)
            {
                if (głównaArmia.jednostkiNeutralne[i].poziomJednostki == 1)
                {
                    liczby[0] += głównaArmia.jednostkiNeutralne[i].liczebność;
                }
                else if (głównaArmia.jednostkiNeutralne[i].poziomJednostki == 2)
                {
                    liczby[1] += głównaArmia.jednostkiNeutralne[i].liczebność;
                }
                else if (głównaArmia.jednostkiNeutralne[i].poziomJednostki == 3)
                {
                    liczby[2] += głównaArmia.jednostkiNeutralne[i].liczebność;
                }
                // Every slot is emptied first and only slots 1, 2 and 3 are refilled with the tier
                // 1, 2 and 3 totals, so slot 0 and any slot past 3 end at tier 0 with no units.
                głównaArmia.jednostkiNeutralne[i].liczebność = 0;
                głównaArmia.jednostkiNeutralne[i].poziomJednostki = 0;
            }
            głównaArmia.jednostkiNeutralne[1].poziomJednostki = 1;
            głównaArmia.jednostkiNeutralne[1].liczebność = liczby[0];

            głównaArmia.jednostkiNeutralne[2].poziomJednostki = 2;
            głównaArmia.jednostkiNeutralne[2].liczebność = liczby[1];

            głównaArmia.jednostkiNeutralne[3].poziomJednostki = 3;
            głównaArmia.jednostkiNeutralne[3].liczebność = liczby[2];
            wydarzenie = true;
            // With no army in the capital zone no battle starts, and the loss branch above fires
            // on a later frame.
            if (!turnManadzer.gracze.stolicaGracza.strefa.armiaJest) return;

            głównaArmia.walki.ładowanie.gameObject.SetActive(true);
            if (turnManadzer.gracze.stolicaGracza.strefa.armiaJest)
            {
                // Attackers get combat numbers from 0 and defenders i + 5, so numerWWalce below 5
                // marks the attacking side. Setting walka to true holds off the loss branch while
                // it stays true.
                for (int i = 0; i < turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++)
                {
                    głównaArmia.walki.armiaAtakujaca[i] = turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.jednostki[i];
                    głównaArmia.walki.armiaAtakujaca[i].numerWWalce = i;
                    głównaArmia.walki.armiaBroniaca[i] = głównaArmia.jednostkiNeutralne[i];
                    głównaArmia.walki.armiaBroniaca[i].numerWWalce = i + 5;
                    głównaArmia.manadzerTury.walka = true;
                }
            }
            głównaArmia.walki.atakuje = turnManadzer.gracze.stolicaGracza.strefa.armiaWStrefie.gameObject;
            głównaArmia.walki.bruni = głównaArmia.gameObject;
            głównaArmia.muzyka.dzwiek(2);
            głównaArmia.walki.rozpoczecieWalki(głównaArmia.numerPola);
            głównaArmia.walki.miejsceWalki = głównaArmia.gameObject.transform;
            głównaArmia.panelSpotkania.SetActive(false);
        }
    }
}
