/*
 * Describes one unit as inspector fields and copies them into the shared type table of the
 * TurnAndGame found in the scene. The copy happens in Update, inside the check for a missing
 * turnManadzer, so it runs on the frame the lookup is made rather than every frame. A heroic unit
 * fills column frakcja of the hero entry; any other unit fills column frakcja of row poziom in
 * typyJednostek.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnikalnaJednostka : MonoBehaviour
{
    /// <summary>
    /// Row index into typyJednostek, used only when bohaterska is false; it must be below that
    /// array's length.
    /// </summary>
    public int poziom;
    /// <summary>
    /// Column index shared by every per-faction array in the table, so it must be in range for all
    /// of them.
    /// </summary>
    public int frakcja;
    /// <summary>
    /// When true, the stats go to the hero entry instead of row poziom.
    /// </summary>
    public bool bohaterska;
    public string nazwa;
    public int atak;
    public int obrona;
    public int predkosc;
    public int inicjatywa;
    public int obrazeniaMin;
    public int obrazeniaMaks;
    public int kryt;
    public int zycie;
    public int koszt;
    public int zaopatrzenie;
    public int zasieg;
    public string opis;
    public bool lekka;
    public bool ciezka;
    public bool strzelec;
    
    public int bonusPrzeciwkoLekkim;
    public int bonusPrzeciwkoCiezkim;
    public int bonusPrzeciwkoStrzelcom;

    public Sprite portret;

    /// <summary>
    /// Null until the first Update. Once set it is never looked up again, so later changes to these
    /// fields are not copied.
    /// </summary>
    public TurnAndGame turnManadzer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(!turnManadzer) 
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();

            // Overwrites whatever the table held for this faction. If two units target the same
            // slot, the one whose copy runs last wins.
            if(bohaterska == true)
            {
                turnManadzer.tpy.bohater.nazwa[frakcja] = nazwa;
                turnManadzer.tpy.bohater.atak[frakcja] = atak;
                turnManadzer.tpy.bohater.obrona[frakcja] = obrona;
                turnManadzer.tpy.bohater.predkosc[frakcja] = predkosc ;
                turnManadzer.tpy.bohater.inicjatywa[frakcja] = inicjatywa;
                turnManadzer.tpy.bohater.obrazeniaMin[frakcja] = obrazeniaMin;
                turnManadzer.tpy.bohater.obrazeniaMaks[frakcja] = obrazeniaMaks;
                turnManadzer.tpy.bohater.kryt[frakcja] = kryt;
                turnManadzer.tpy.bohater.zycie[frakcja] = zycie;
                turnManadzer.tpy.bohater.koszt[frakcja] = koszt;
                turnManadzer.tpy.bohater.zaopatrzenie[frakcja] = zaopatrzenie;
                turnManadzer.tpy.bohater.zasieg[frakcja] = zasieg;
                turnManadzer.tpy.bohater.opis[frakcja] = opis; 
                turnManadzer.tpy.bohater.lekka[frakcja] = lekka; 
                turnManadzer.tpy.bohater.ciezka[frakcja] = ciezka;
                turnManadzer.tpy.bohater.strzelec[frakcja] = strzelec;
                turnManadzer.tpy.bohater.bonusPrzeciwkoLekkim[frakcja] = bonusPrzeciwkoLekkim;
                turnManadzer.tpy.bohater.bonusPrzeciwkoCiezkim[frakcja] = bonusPrzeciwkoCiezkim;
                turnManadzer.tpy.bohater.bonusPrzeciwkoStrzelcom[frakcja] =bonusPrzeciwkoStrzelcom;
                turnManadzer.tpy.bohater.portret[frakcja] = portret;
            }
            else
            {
                // Same fields as the hero branch, each written to index frakcja of row poziom.
                turnManadzer.tpy.typyJednostek[poziom].nazwa[frakcja] = nazwa;
                turnManadzer.tpy.typyJednostek[poziom].atak[frakcja] = atak;
                turnManadzer.tpy.typyJednostek[poziom].obrona[frakcja] = obrona;
                turnManadzer.tpy.typyJednostek[poziom].predkosc[frakcja] = predkosc;
                turnManadzer.tpy.typyJednostek[poziom].inicjatywa[frakcja] = inicjatywa;
                turnManadzer.tpy.typyJednostek[poziom].obrazeniaMin[frakcja] = obrazeniaMin;
                turnManadzer.tpy.typyJednostek[poziom].obrazeniaMaks[frakcja] = obrazeniaMaks;
                turnManadzer.tpy.typyJednostek[poziom].kryt[frakcja] = kryt;
                turnManadzer.tpy.typyJednostek[poziom].zycie[frakcja] = zycie;
                turnManadzer.tpy.typyJednostek[poziom].koszt[frakcja] = koszt;
                turnManadzer.tpy.typyJednostek[poziom].zaopatrzenie[frakcja] = zaopatrzenie;
                turnManadzer.tpy.typyJednostek[poziom].zasieg[frakcja] = zasieg;
                turnManadzer.tpy.typyJednostek[poziom].opis[frakcja] = opis;
                turnManadzer.tpy.typyJednostek[poziom].lekka[frakcja] = lekka;
                turnManadzer.tpy.typyJednostek[poziom].ciezka[frakcja] = ciezka;
                turnManadzer.tpy.typyJednostek[poziom].strzelec[frakcja] = strzelec;
                turnManadzer.tpy.typyJednostek[poziom].bonusPrzeciwkoLekkim[frakcja] = bonusPrzeciwkoLekkim;
                turnManadzer.tpy.typyJednostek[poziom].bonusPrzeciwkoCiezkim[frakcja] = bonusPrzeciwkoCiezkim;
                turnManadzer.tpy.typyJednostek[poziom].bonusPrzeciwkoStrzelcom[frakcja] = bonusPrzeciwkoStrzelcom;
                turnManadzer.tpy.typyJednostek[poziom].portret[frakcja] = portret;
            }
        }
    }
}
