/*
 * Battle grid tile that tracks which squad stands on it and turns clicks into moves, attacks,
 * heals, skips or a stats panel for ManadzerWalki. Occupancy is set by the 2D triggers of
 * "Jednostka" colliders and dropped again by a periodic check. statusKratki is "Pusta" when the
 * tile is empty, and otherwise "Atak" or "Obrona" depending on the squad's numerWWalce. Each frame
 * the tile recolours itself by whether the current squad, ManadzerWalki.obecnaJednostka, can reach
 * it, and frames its occupant as current or attackable. A move click only records the target and
 * arms małyTeleport; this tile's Update finishes the move once małyTeleport.jest turns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class KratkaWalki : MonoBehaviour
{

    
    public ManadzerWalki manadzerWalki; 
    /// <summary>
    /// numerWWalce 0 to 4 gives "Atak" and 5 or more gives "Obrona"; the heal branches in
    /// OnMouseDown use the same split at 4.
    /// </summary>
    public string statusKratki;
    public OddziałJednostek jednostkaNaKratce;
    public ZnacznikWalki małyTeleport;

    public Color aktywnyKolor;
    public Color brakKoloru;
    public Color zwiazanieKolor;

    public Vector3 dystans;
    public float odleglosc;
    
    /// <summary>
    /// Update writes this and the move branch of OnMouseDown reads it, so a click uses the range
    /// from the latest frame.
    /// </summary>
    public bool wZasiegu;
    /// <summary>
    /// True when moving onto this tile would leave the current squad's binding; such a move costs
    /// the squad damage in OnMouseDown.
    /// </summary>
    public bool zwiazane;
    float odlegloscCelu;
    Vector3 vectorCelu;

    public float obrazenia;
    int pomocy;
    public GameObject Ramka;
    public Color kolorAktualna;
    public Color kolorCel;

    int faktycznaPredkosc;
    void Start()
    {
        manadzerWalki = FindObjectOfType<ManadzerWalki>();
        statusKratki = "Pusta";
    }

    void Update()
    {
        
        if(statusKratki != "None")
        {
            // Both flags are reset first, so a frame that skips the binding check leaves zwiazane
            // false.
            wZasiegu = false;
            zwiazane = false;
            // Speed starts from the unit type's value for its faction and is then adjusted, for the
            // player's units, by the player's faction tree.
            faktycznaPredkosc = manadzerWalki.obecnaJednostka.typ.predkosc[manadzerWalki.obecnaJednostka.frakcja];
            if (manadzerWalki.manadzerTury.gracze.frakcja == "Ludzie" && manadzerWalki.obecnaJednostka.AIkontrolled == false)
            {
                if (manadzerWalki.manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    // Morale 8 adds 3 to speed, and morale 2 takes 3 away.
                    faktycznaPredkosc += manadzerWalki.manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
                }
                else
                {
                    faktycznaPredkosc -= 5 - manadzerWalki.manadzerTury.gracze.drzewka.ludzieDrzewo.morale;
                }

            }
            if(manadzerWalki.manadzerTury.gracze.frakcja == "Mroczni" && manadzerWalki.obecnaJednostka.AIkontrolled == false)
            {
                if(manadzerWalki.manadzerTury.gracze.drzewka.mroczniDrzewo.bezwladnoscDuszy > 0)
                {
                    // Speed gets wartoscBezwladnosci only while bezwladnoscDuszy is above 0.
                    faktycznaPredkosc += manadzerWalki.manadzerTury.gracze.drzewka.mroczniDrzewo.wartoscBezwladnosci();
                }
                
            }
            if (manadzerWalki.obecnaJednostka.gameObject.transform.position.x >= transform.position.x)
            {
                dystans.x = manadzerWalki.obecnaJednostka.gameObject.transform.position.x - transform.position.x;
            }
            else
            {
                dystans.x = transform.position.x - manadzerWalki.obecnaJednostka.gameObject.transform.position.x;
            }
            if (manadzerWalki.obecnaJednostka.gameObject.transform.position.y >= transform.position.y)
            {
                dystans.y = manadzerWalki.obecnaJednostka.gameObject.transform.position.y - transform.position.y;
            }
            else
            {
                dystans.y = transform.position.y - manadzerWalki.obecnaJednostka.gameObject.transform.position.y;
            }
            dystans.z = 0;
            odleglosc = dystans.magnitude;
            // Taking 0.1 off lets tiles slightly beyond the speed count as reachable: with speed
            // 3, a tile 3.05 away gives 2.95 and is lit.
            odleglosc -= 0.1f;

            
            if(manadzerWalki.obecnaJednostka.zwiazanieWalka == true)
            {
                if(manadzerWalki.poruszanie == false || manadzerWalki.fazaAtaku == false)
                {
                    // The distance is measured from the binding squad, not the current one: tiles
                    // closer than 1.5 to the binder stay inside the binding, and farther ones are
                    // marked zwiazane.
                    vectorCelu.x = transform.position.x - manadzerWalki.obecnaJednostka.wiazacaJednostka.gameObject.transform.position.x;
                    vectorCelu.y = transform.position.y - manadzerWalki.obecnaJednostka.wiazacaJednostka.gameObject.transform.position.y;
                    vectorCelu.z = 0;
                    odlegloscCelu = vectorCelu.magnitude;
                    if(odlegloscCelu < 1.5f)
                    {
                        zwiazane = false;
                    }
                    else
                    {
                        zwiazane = true;
                    }
                }
               
            }
           
            


            // While a move or an attack phase is under way, the tile turns brakKoloru and reports
            // out of range, which also blocks move clicks on it.
            if (odleglosc > faktycznaPredkosc || manadzerWalki.poruszanie == true || manadzerWalki.fazaAtaku == true)
            {
                gameObject.GetComponent<SpriteRenderer>().color = brakKoloru;
                wZasiegu = false;
            }else{
                if(zwiazane == true)
                {
                    gameObject.GetComponent<SpriteRenderer>().color = zwiazanieKolor;
                }
                else
                {
                     gameObject.GetComponent<SpriteRenderer>().color = aktywnyKolor;
                }
               
                wZasiegu = true;
            }
        }

        // The move armed in OnMouseDown ends here. jest and target are cleared first so this runs
        // once; the squad is then snapped onto the tile and claimed without waiting for a trigger.
        // poruszanie is cleared, the squad's zasieg is enabled again and rescans through
        // skanowanieTerenu, and only after that is koniecTury called.
        if(małyTeleport.jest == true)
        {
            małyTeleport.jest = false;
            małyTeleport.target = false;
            manadzerWalki.obecnaJednostka.gameObject.transform.position = gameObject.transform.position;
            jednostkaNaKratce = manadzerWalki.obecnaJednostka;
            if(manadzerWalki.obecnaJednostka.numerWWalce > 4)
            {
                statusKratki = "Obrona";
            }
            else
            {
                statusKratki = "Atak";
            }
            manadzerWalki.poruszanie = false;
            manadzerWalki.obecnaJednostka.zasieg.gameObject.SetActive(true);
            manadzerWalki.obecnaJednostka.zasieg.skanowanieTerenu();
            manadzerWalki.koniecTury();
        }

        // In the attack phase, an occupant other than the current squad gets the kolorCel frame
        // when its numerWWalce is listed in the current squad's zasieg.numeryCeli; the current
        // squad's own tile falls to the next branch and gets kolorAktualna.
        if(statusKratki != "Pusta" && manadzerWalki.fazaAtaku == true && manadzerWalki.obecnaJednostka != jednostkaNaKratce)
        {
            for(int i = 0; i < manadzerWalki.obecnaJednostka.zasieg.numeryCeli.Length; i++)
            {
                if(manadzerWalki.obecnaJednostka.zasieg.numeryCeli[i] == jednostkaNaKratce.numerWWalce)
                {
                    Ramka.gameObject.SetActive(true);
                    Ramka.GetComponent<SpriteRenderer>().color = kolorCel;
                }
            }
        }else if(statusKratki != "Pusta" && manadzerWalki.obecnaJednostka.numerWWalce == jednostkaNaKratce.numerWWalce)
        {
            Ramka.gameObject.SetActive(true);
            Ramka.GetComponent<SpriteRenderer>().color = kolorAktualna;
        }
        else
        {
            Ramka.gameObject.SetActive(false);
        }

        // Every fifth frame the tile lets go of a squad whose zycko is 0 or less, or which
        // obliczanieOdleglosci puts more than 0.5 away, so it does not keep a dead or moved squad.
        if(Time.frameCount % 5 == 0)
        {
            if(jednostkaNaKratce)
            {
                if (jednostkaNaKratce.zycko <= 0 || manadzerWalki.manadzerTury.obliczanieOdleglosci(jednostkaNaKratce.transform.position, gameObject.transform.position) > 0.5f)
                {
                    statusKratki = "Pusta";
                    jednostkaNaKratce = null;
                }
            }
            

        }


        // Each tile hides statusGraf and destroys itself once ManadzerWalki.zniszczenie is set, so
        // the whole grid goes away together.
        if(manadzerWalki.zniszczenie == true)
        {
            manadzerWalki.statusGraf.gameObject.SetActive(false);
            Destroy(gameObject);
        }

           
           





        if (jednostkaNaKratce && Time.frameCount % 5 == 0)
        {
            if( jednostkaNaKratce.zycko < 0)
            {
                jednostkaNaKratce.obecnaKratka = null;
                jednostkaNaKratce = null;
                statusKratki = "Pusta";
            }
        }
        
    }

    /// <summary>
    /// The branches are tried in order and at most one runs: stats panel, move, skip, attack, then
    /// heal. Every branch except the stats panel needs a current squad that is not AI-controlled
    /// and a closed infoOJednostkach panel.
    /// </summary>
    public void OnMouseDown()
    {
      

        // Shift-click shows stats with faction bonuses; empty tiles and units of level 0 show none.
        if(Input.GetKey(KeyCode.LeftShift) && statusKratki != "Pusta" && jednostkaNaKratce.poziomJednostki != 0)
        {
            int atak = jednostkaNaKratce.typ.atak[jednostkaNaKratce.frakcja];
            int obrona = jednostkaNaKratce.typ.obrona[jednostkaNaKratce.frakcja];
            int predkosc = jednostkaNaKratce.typ.predkosc[jednostkaNaKratce.frakcja];
            int inicjatywa = jednostkaNaKratce.typ.inicjatywa[jednostkaNaKratce.frakcja];
            // The damage range, cost and zaopatrzenie are shown as stored for the faction, with no
            // bonuses added.
            int min = jednostkaNaKratce.typ.obrazeniaMin[jednostkaNaKratce.frakcja];
            int max = jednostkaNaKratce.typ.obrazeniaMaks[jednostkaNaKratce.frakcja];
            int kryt = jednostkaNaKratce.typ.kryt[jednostkaNaKratce.frakcja];
            int zycie = jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja];
            int costo = jednostkaNaKratce.typ.koszt[jednostkaNaKratce.frakcja];

            // Morale 7 adds 2 to speed, initiative and life, and 20 to crit; morale 3 takes as much
            // away, as in the battle.
            if (manadzerWalki.manadzerTury.gracze.frakcja == "Ludzie" && jednostkaNaKratce.AIkontrolled == false)
            {
                int modyfikator;
                if (manadzerWalki.manadzerTury.gracze.drzewka.ludzieDrzewo.morale > 5)
                {
                    modyfikator = manadzerWalki.manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
                }
                else
                {
                    modyfikator = manadzerWalki.manadzerTury.gracze.drzewka.ludzieDrzewo.morale - 5;
                }
                predkosc += modyfikator;
                inicjatywa += modyfikator;
                zycie += modyfikator;
                kryt += 10 * modyfikator;
            }

            if(manadzerWalki.manadzerTury.gracze.frakcja == "Mroczni" && jednostkaNaKratce.AIkontrolled == false)
            {
                atak += manadzerWalki.manadzerTury.gracze.drzewka.mroczniDrzewo.bonus;
                obrona += manadzerWalki.manadzerTury.gracze.drzewka.mroczniDrzewo.bonus;
                predkosc += manadzerWalki.manadzerTury.gracze.drzewka.mroczniDrzewo.wartoscBezwladnosci();
            }
            // The player's army bonus is added for the player's units, whatever their faction.
            if (jednostkaNaKratce.AIkontrolled == false)
            {
                atak += manadzerWalki.atakuje.GetComponent<Armia>().bonusTutaj;
                obrona += manadzerWalki.atakuje.GetComponent<Armia>().bonusTutaj;
            }

            if(manadzerWalki.manadzerTury.gracze.frakcja == "Las" && jednostkaNaKratce.AIkontrolled == false)
            {
                // The array is indexed by poziomJednostki - 1, so level 1 reads entry 0; level 0
                // is kept out by the guard at the top.
                atak += manadzerWalki.manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[jednostkaNaKratce.poziomJednostki - 1];
                obrona += manadzerWalki.manadzerTury.gracze.drzewka.lasDrzewo.bonusAdaptacyjny[jednostkaNaKratce.poziomJednostki - 1];
                // ekosystem is added to crit only while maxOutTimer is above 0.
                if(manadzerWalki.manadzerTury.gracze.drzewka.lasDrzewo.maxOutTimer > 0)
                {
                    kryt += manadzerWalki.manadzerTury.gracze.drzewka.lasDrzewo.ekosystem;
                }
            }

            
            

            // The results fill the stats panel of the current army's stolicaGracza, which is then
            // shown; while it is open the other click branches do nothing.
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoNazwa.text = jednostkaNaKratce.typ.nazwa[jednostkaNaKratce.frakcja];
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoAtak.text = atak + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoObrona.text = obrona + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoPredkosc.text = predkosc + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoInicjatywa.text = inicjatywa + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoObrazenia.text = min + "-" + max;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoKryt.text = kryt + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoZycie.text = zycie + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.koszt.text = costo + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.zaopatrzenie.text = jednostkaNaKratce.typ.zaopatrzenie[jednostkaNaKratce.frakcja] + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.opisJednostki.text = jednostkaNaKratce.typ.opis[jednostkaNaKratce.frakcja] + "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.SetActive(true);
        }
        else if (manadzerWalki.poruszanie == false && statusKratki == "Pusta" && manadzerWalki.fazaAtaku == false && wZasiegu == true && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            // A move needs an empty, lit tile with no move or attack phase under way. Here the
            // tile only sets target and małyTeleport.target; Update places the squad later.
            manadzerWalki.poruszanie = true;
            manadzerWalki.target = gameObject.transform.position;
            małyTeleport.target = true;
            if(zwiazane == true)
            {
                // Breaking a binding costs the binder's minimum damage times its liczebność times
                // 1.5, truncated to int: minimum 3 with liczebność 5 gives 22.5, so 22 is taken
                // from zycko and shown through efektObrazen.
                double obrazenia = (double)manadzerWalki.obecnaJednostka.wiazacaJednostka.typ.obrazeniaMin[manadzerWalki.obecnaJednostka.wiazacaJednostka.frakcja] * manadzerWalki.obecnaJednostka.wiazacaJednostka.liczebność;
                 obrazenia = obrazenia * 1.5;
                 manadzerWalki.obecnaJednostka.zycko -= (int)obrazenia;
                 manadzerWalki.efektObrazen((int)obrazenia, 0.25f, manadzerWalki.obecnaJednostka.gameObject.transform.position, true);
                 // Leaving ends the binding for both squads, so it is paid once.
                 if (manadzerWalki.obecnaJednostka.wiazacaJednostka.wiazacaJednostka == manadzerWalki.obecnaJednostka)
                 {
                     manadzerWalki.obecnaJednostka.wiazacaJednostka.zwiazanieWalka = false;
                     manadzerWalki.obecnaJednostka.wiazacaJednostka.wiazacaJednostka = null;
                 }
                 manadzerWalki.obecnaJednostka.zwiazanieWalka = false;
                 manadzerWalki.obecnaJednostka.wiazacaJednostka = null;
            }
        }
        else if(statusKratki != "Pusta" && manadzerWalki.obecnaJednostka.numerWWalce == jednostkaNaKratce.numerWWalce && manadzerWalki.fazaAtaku == false && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false&&manadzerWalki.leczenie == false)
        {
            // Clicking the current squad's own tile skips its turn through przyciskNaSkip, but not
            // during the attack phase or while healing.
            manadzerWalki.przyciskNaSkip();
        }
        else if(statusKratki != "Pusta" && manadzerWalki.fazaAtaku == true && manadzerWalki.obecnaJednostka != jednostkaNaKratce && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
        
            // fazaAtaku is cleared before atakobrona runs, and zasieg.koniecTury follows only when
            // nieZaatakowano is false afterwards.
            manadzerWalki.fazaAtaku = false;
            manadzerWalki.atakobrona(manadzerWalki.obecnaJednostka, jednostkaNaKratce);
            
            if(manadzerWalki.nieZaatakowano == false)
            {
                manadzerWalki.obecnaJednostka.zasieg.koniecTury();
            }
        }
        else if(manadzerWalki.leczenie == true && statusKratki != "Pusta" && manadzerWalki.obecnaJednostka.numerWWalce < 5 && jednostkaNaKratce.numerWWalce < 5 && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            
            // Healing is allowed only between squads on the same side of the split at numerWWalce
            // 4, and the healer's own tile counts too, because the skip branch needs leczenie to
            // be off.
            leczonko();
        }
        else if(manadzerWalki.leczenie == true && statusKratki != "Pusta" && manadzerWalki.obecnaJednostka.numerWWalce > 4 && jednostkaNaKratce.numerWWalce > 4 && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            leczonko();
        }
    }

    private void OnMouseEnter()
    {
        // The hover box shows the occupant's zycko against its type's full life, for example
        // 45/60. It stays hidden for the current squad while it is moving, and for every squad
        // during the attack phase.
        if (jednostkaNaKratce)
        {
            if(jednostkaNaKratce != manadzerWalki.obecnaJednostka || manadzerWalki.poruszanie == false)
            {
                if(manadzerWalki.fazaAtaku == false)
                {
                    manadzerWalki.statusGraf.gameObject.SetActive(true);
                    manadzerWalki.statusGraf.gameObject.transform.position = gameObject.transform.position;
                    manadzerWalki.iloscNaStatusie.text = jednostkaNaKratce.zycko + "/" + jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja];
                }
            }
            
        }
    }

    private void OnMouseExit()
    {
        if (jednostkaNaKratce)
        {
            // Hiding uses the same occupant test as showing, but not the attack phase check.
            if(jednostkaNaKratce != manadzerWalki.obecnaJednostka || manadzerWalki.poruszanie == false)
            {
                manadzerWalki.statusGraf.gameObject.SetActive(false);
            }
            
        }
    }


    /// <summary>
    /// A squad's collider entering claims the tile and links back through obecnaKratka; inactive
    /// squads are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Jednostka" && collision.gameObject.activeSelf == true)
        {
            if (collision.GetComponent<OddziałJednostek>().numerWWalce > 4)
            {
                statusKratki = "Obrona";
            }
            else
            {
                statusKratki = "Atak";
            }
            jednostkaNaKratce = collision.GetComponent<OddziałJednostek>();
            jednostkaNaKratce.obecnaKratka = gameObject.GetComponent<KratkaWalki>();
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving empties the tile but leaves the squad's obecnaKratka unchanged.
        if (collision.tag == "Jednostka" && collision.gameObject.activeSelf == true)
        {
            statusKratki = "Pusta";
            jednostkaNaKratce = null;
        }
    }

    /// <summary>
    /// Heals the occupant by 6 for each liczebność of the current squad. It then takes off the
    /// overflow above typ.zycie, capped at the heal amount, and adds half of that overflow back
    /// through zaokrąglanie. The heal effect is spawned on the occupant, and KolejnyWInicjatywie is
    /// called, not koniecTury.
    /// </summary>
    public void leczonko()
    {
        jednostkaNaKratce.zycko += 6 * manadzerWalki.obecnaJednostka.liczebność;
        if(jednostkaNaKratce.zycko > jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja])
        {
            // Example: life 90 of 100 with liczebność 5 is healed by 30 to 120. The overflow of 20
            // is taken off, giving 100, and zaokrąglanie of 10 is then added back.
            pomocy = jednostkaNaKratce.zycko - jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja];
            if(pomocy > 6 * manadzerWalki.obecnaJednostka.liczebność)
            {
                pomocy = 6 * manadzerWalki.obecnaJednostka.liczebność;
            }
            jednostkaNaKratce.zycko -= pomocy;
            pomocy = manadzerWalki.zaokrąglanie(pomocy / 2f);
            jednostkaNaKratce.zycko += manadzerWalki.zaokrąglanie(pomocy);
        }
        Instantiate(manadzerWalki.leczenieEfekt, jednostkaNaKratce.transform.position, Quaternion.Euler(Vector3.zero));
        manadzerWalki.KolejnyWInicjatywie();
    }
}
