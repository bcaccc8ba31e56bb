/*
 * Keeps one player's resources, armies and faction, and runs the economy at each turn end. Each
 * frame, Update looks up any shared scene objects it is missing and reads the faction from the
 * start menu's dropdown. Once koniecTury is set, it rebuilds every per-turn income from the
 * player's active buildings, owned expansions, capital bonuses and the Las tree's asymilacja
 * level, adds that income to the stock and clears the flag. Every frame it also recounts supply
 * use and keeps inactive armies parked at pozycjaArmii. sprawdzanieFrakcji turns the faction name
 * into the 0 to 2 index used to pick unit costs, army variants and the music track.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class MenadzerGracza : MonoBehaviour
{
    public bool bezLosowania;
    public int numerGracza;
    public int zaopatrzenieStolicy;
    public bool neutral;
    public bool mojaTura;
    public string frakcja;
    public bool koniecTury;
    /// <summary>
    /// Current stock of each resource. The turn-end pass adds the matching przyrost value to each
    /// one once per turn end.
    /// </summary>
    public int złoto, krysztaly, jasnostal, zelazo, drewno;
    /// <summary>
    /// zaopatrzenie is the supply used by active armies and is recomputed by
    /// sprawdzanieZaopatrzenia. maksymalneZaopatrzenie is the cap, rebuilt at each turn end from
    /// zaopatrzenieStolicy plus owned expansions.
    /// </summary>
    public int zaopatrzenie, maksymalneZaopatrzenie;
    /// <summary>
    /// Per-turn income. The turn-end pass resets each value and rebuilds it before adding it to the
    /// stock, so between turns these show the last computed income.
    /// </summary>
    public int przyrostZloto, przyrostKrysztaly, przyrostJasnostal, przyrostZelazo, przyrostDrewno;
    public bool turaGracza;
    public Armia[] armieGracza;
    public BudynkiNaMapie[] Budynki;
    public Ratusz[] ekspansje;
    public Stolica stolicaGracza;
    public Color kolorGracza;

    /// <summary>
    /// Running total used only inside sprawdzanieZaopatrzenia.
    /// </summary>
    private int supplyCheck;
    public TurnAndGame manadzerTury;
    public Vector3 pozycjaArmii;
    public int startowe;
    int losowanie;
    int pomoc;

    public MovementManager movMan;
    public Wybory wybór;
    public Rozpoczecie start;
    public Typy typy;
    public Drzewka drzewka;

    public bool oddajZasoby;
    /// <summary>
    /// Filled by zasobyZJednostki for Mroczni players.
    /// </summary>
    public int przyszleZłoto, przyszłeDrewno, przyszłeZelazo;


    public Bohater mojBohater;

    public int kosztyUlepszenia;
    void Start() //Ustawianie statystyk gracza na początku
    {
        movMan = FindObjectOfType<MovementManager>();
        for(int x = 0; x < armieGracza.Length; x++)
        {
            // Copies each army into the MovementManager's list at the same index, so that list
            // must be at least as long as armieGracza.
            movMan.armieGracza[x] = armieGracza[x];
        }
        manadzerTury = FindObjectOfType<TurnAndGame>();
        // Registers this player with the turn manager. If several instances run Start, the last
        // assignment is the one that holds.
        manadzerTury.gracze = this.gameObject.GetComponent<MenadzerGracza>();

        // The capital's supply becomes the base of maksymalneZaopatrzenie at every turn end.
        zaopatrzenieStolicy = 20;

        przyrostZloto = 500;
        for(int x = 0; x < armieGracza.Length; x++)
        {
            armieGracza[x].numerArmii = x;
            armieGracza[x].pozycjaStartowa = pozycjaArmii;
        }
        drzewka = FindObjectOfType<Drzewka>();
        kosztyUlepszenia = 1000;
    }

    // Update is called once per frame
    void Update()
    {
        if(!drzewka)
        {
            drzewka = FindObjectOfType<Drzewka>();
        }
        if(!wybór)
        {
            wybór = FindObjectOfType<Wybory>();
        }
        if(!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }
        // Before the game starts, frakcja keeps whatever value it already has. Afterwards it
        // follows the dropdown every frame: 0 gives Ludzie, 1 gives Mroczni, and any other value
        // gives Las.
        if (start.wystartowano)
        {
            if (wybór.wyborFrakcji.value == 0)
            {
                frakcja = "Ludzie";
            }
            else if (wybór.wyborFrakcji.value == 1)
            {
                frakcja = "Mroczni";

            }
            else
            {
                frakcja = "Las";
            }
        }
        if (koniecTury)
        {
            //Dodawanie surowców tylko na początku tury
            przyrostZloto = 500;
            maksymalneZaopatrzenie = zaopatrzenieStolicy;
            przyrostDrewno = 0;
            // Each of the four income loops sums przychod times output over the buildings with the
            // matching nazwa that are active for this player's number. It also counts each such
            // building's czasTrwania down, stopping at 0. Example: two active Drewno buildings
            // with przychod 2 and output 3 give przyrostDrewno 12.
            for (int x = 0; x < Budynki.Length; x++)
            {
                if (Budynki[x].nazwa == "Drewno")
                {
                    if (Budynki[x].aktywnyDlaGracza[numerGracza] == true)
                    {
                        przyrostDrewno += Budynki[x].przychod * Budynki[x].output;
                        if (Budynki[x].czasTrwania > 0)
                        {
                            Budynki[x].czasTrwania--;
                        }
                    }
                }
            }
            przyrostZelazo = 0;
            for (int x = 0; x < Budynki.Length; x++)
            {
                if (Budynki[x].nazwa == "Zelazo")
                {
                    if (Budynki[x].aktywnyDlaGracza[numerGracza] == true)
                    {
                        przyrostZelazo += Budynki[x].przychod * Budynki[x].output;
                        if (Budynki[x].czasTrwania > 0)
                        {
                            Budynki[x].czasTrwania--;
                        }
                    }
                }
            }
            przyrostKrysztaly = 0;
            for (int x = 0; x < Budynki.Length; x++)
            {
                if (Budynki[x].nazwa == "Krysztaly")
                {
                    if (Budynki[x].aktywnyDlaGracza[numerGracza] == true)
                    {
                        przyrostKrysztaly += Budynki[x].przychod * Budynki[x].output;
                        if (Budynki[x].czasTrwania > 0)
                        {
                            Budynki[x].czasTrwania--;
                        }
                    }
                }
            }
            przyrostJasnostal = 0;
            for (int x = 0; x < Budynki.Length; x++)
            {
                if (Budynki[x].nazwa == "Jasnostal")
                {
                    if (Budynki[x].aktywnyDlaGracza[numerGracza] == true)
                    {
                        przyrostJasnostal += Budynki[x].przychod * Budynki[x].output;
                        if (Budynki[x].czasTrwania > 0)
                        {
                            Budynki[x].czasTrwania--;
                        }
                    }
                }
            }
            //Budynki
            if(frakcja == "Las")
            {
                // The ecosystem cap is reset to 10 before the loop below adds one per fully tagged
                // expansion, so the cap does not grow from turn to turn.
                drzewka.lasDrzewo.maxEkosystem = 10;
            }
            // Only expansions whose numerPosiadacza equals this player's number count, and each of
            // the four tag slots adds on its own. Zloto gives 250 gold, 375 when asymilacja is
            // above 0 and 500 when it is above 1. Zasoby gives wood and iron in slots one and two,
            // crystals in slot three and jasnostal in slot four, doubled when asymilacja is above
            // 1. Zaopatrzenie raises the cap by 5, plus 2 or 3 when asymilacja is exactly 2.
            // asymilacja is read from the Las tree whatever the player's faction.
            for (int x = 0; x < ekspansje.Length; x++)
            {
                if (ekspansje[x].numerPosiadacza != numerGracza)
                {
                    continue;
                }
                if (ekspansje[x].jedenTag == "Zloto")
                {
                    przyrostZloto += 250;
                    if(drzewka.lasDrzewo.asymilacja > 0)
                    {
                        przyrostZloto += 125;
                        if (drzewka.lasDrzewo.asymilacja > 1)
                        {
                            przyrostZloto += 125;
                        }
                    }
                }
                else if (ekspansje[x].jedenTag == "Zasoby")
                {
                    przyrostDrewno += 1;
                    przyrostZelazo += 1;
                    if (drzewka.lasDrzewo.asymilacja > 1)
                    {
                        przyrostZelazo += 1;
                        przyrostDrewno += 1;
                    }
                }
                else if (ekspansje[x].jedenTag == "Zaopatrzenie")
                {
                    maksymalneZaopatrzenie += 5;
                    if (drzewka.lasDrzewo.asymilacja == 2)
                    {
                        maksymalneZaopatrzenie += 2;
                    }
                }
                if (ekspansje[x].dwaTag == "Zloto")
                {
                    przyrostZloto += 250;
                    if (drzewka.lasDrzewo.asymilacja > 0)
                    {
                        przyrostZloto += 125;
                        if (drzewka.lasDrzewo.asymilacja > 1)
                        {
                            przyrostZloto += 125;
                        }
                    }
                }
                else if (ekspansje[x].dwaTag == "Zasoby")
                {
                    przyrostDrewno += 1;
                    przyrostZelazo += 1;
                    if (drzewka.lasDrzewo.asymilacja > 1)
                    {
                        przyrostZelazo += 1;
                        przyrostDrewno += 1;
                    }
                }
                else if (ekspansje[x].dwaTag == "Zaopatrzenie")
                {
                    maksymalneZaopatrzenie += 5;
                    if (drzewka.lasDrzewo.asymilacja == 2)
                    {
                        maksymalneZaopatrzenie += 2;
                    }
                }
                if (ekspansje[x].trzyTag == "Zloto")
                {
                    przyrostZloto += 250;
                    if (drzewka.lasDrzewo.asymilacja > 0)
                    {
                        przyrostZloto += 125;
                        if (drzewka.lasDrzewo.asymilacja > 1)
                        {
                            przyrostZloto += 125;
                        }
                    }
                }
                else if (ekspansje[x].trzyTag == "Zasoby")
                {
                    przyrostKrysztaly += 1;
                    if (drzewka.lasDrzewo.asymilacja > 1)
                    {
                        przyrostKrysztaly += 1;
                    }
                }
                else if (ekspansje[x].trzyTag == "Zaopatrzenie")
                {
                    maksymalneZaopatrzenie += 5;
                    if (drzewka.lasDrzewo.asymilacja == 2)
                    {
                        maksymalneZaopatrzenie += 3;
                    }
                }
                if (ekspansje[x].czteryTag == "Zloto")
                {
                    przyrostZloto += 250;
                    if (drzewka.lasDrzewo.asymilacja > 0)
                    {
                        przyrostZloto += 125;
                        if (drzewka.lasDrzewo.asymilacja > 1)
                        {
                            przyrostZloto += 125;
                        }
                    }
                }
                else if (ekspansje[x].czteryTag == "Zasoby")
                {
                    przyrostJasnostal += 1;
                    if (drzewka.lasDrzewo.asymilacja > 1)
                    {
                        przyrostJasnostal += 1;
                    }
                }
                else if (ekspansje[x].czteryTag == "Zaopatrzenie")
                {
                    maksymalneZaopatrzenie += 5;
                    if (drzewka.lasDrzewo.asymilacja == 2)
                    {
                        maksymalneZaopatrzenie += 3;
                    }
                }
                // An expansion adds to the Las ecosystem cap only when all four slots hold a tag
                // other than Brak and asymilacja is 3.
                if (frakcja == "Las" && drzewka.lasDrzewo.asymilacja == 3 && ekspansje[x].jedenTag != "Brak" && ekspansje[x].dwaTag != "Brak" && ekspansje[x].trzyTag != "Brak" && ekspansje[x].czteryTag != "Brak")
                {
                    drzewka.lasDrzewo.maxEkosystem += 1;
                }
                // Called inside the loop, so supply is recounted once per owned expansion; the
                // result does not depend on the expansions.
                sprawdzanieZaopatrzenia();
            }

            //Dodatkowe bonusy
            przyrostZloto += stolicaGracza.statsy.bonusZloto;
            przyrostDrewno += stolicaGracza.statsy.bonusDrewno;
            przyrostZelazo += stolicaGracza.statsy.bonusZelazo;
            // For Mroczni, each turn end counts the spent-soul timer down by one. When the timer
            // reaches 0, the spent zuzytaDusza goes back into wartoscDuszy and raz is cleared.
            if(frakcja == "Mroczni" && drzewka.mroczniDrzewo.czasTrwaniaZuzycia > 0)
            {
                drzewka.mroczniDrzewo.czasTrwaniaZuzycia--;
                if(drzewka.mroczniDrzewo.czasTrwaniaZuzycia == 0)
                {
                    drzewka.mroczniDrzewo.wartoscDuszy += drzewka.mroczniDrzewo.zuzytaDusza;
                    drzewka.mroczniDrzewo.zuzytaDusza = 0;
                    drzewka.mroczniDrzewo.raz = false;
                }
            }
            

            //Dodawanie złota na końcu wszystkiego
            złoto += przyrostZloto;
            drewno += przyrostDrewno;
            zelazo += przyrostZelazo;
            jasnostal += przyrostJasnostal;
            krysztaly += przyrostKrysztaly;

            // Clearing the flag makes the income pass run once each time koniecTury is set, not on
            // every frame.
            koniecTury = false;
        }
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            mojaTura = true;
        }
        else
        {
            mojaTura = false;
        }

        //Inne funkcje
        sprawdzanieZaopatrzenia();
        // Army numbers and start positions are re-applied every frame, matching what Start set.
        for (int x = 0; x < armieGracza.Length; x++)
        {
            armieGracza[x].numerArmii = x;
            armieGracza[x].pozycjaStartowa = pozycjaArmii;
            // An inactive army away from the player's start position is parked there, and its last
            // position is saved first.
            if (!armieGracza[x].aktywnosc && armieGracza[x].transform.position != pozycjaArmii)
            {
                armieGracza[x].pozycjaPoczatkowa = armieGracza[x].gameObject.transform.position;
                armieGracza[x].transform.position = pozycjaArmii;
            }
        }
    }
    /// <summary>
    /// Marks building numer as active in this player's slot, so it counts in the next turn-end
    /// income loops.
    /// </summary>
    public void PrzejecieBudynku(int numer) //Przejecie kolejnego budynku.
    {
        Budynki[numer].aktywnyDlaGracza[numerGracza] = true;
    }
    /// <summary>
    /// Hands the expansion to this player. From then on it counts in the income pass and can be
    /// reached with the MovementManager's building buttons.
    /// </summary>
    public void Ekspansja(int numer)
    {
        ekspansje[numer].numerPosiadacza = numerGracza;
    }
    /// <summary>
    /// Sums count times per-unit supply over every slot of every active army. The unit type's
    /// zaopatrzenie array is indexed by the capital's numerek. Example: 10 units costing 2 and 5
    /// units costing 3 give 35. Inactive armies add nothing.
    /// </summary>
    public void sprawdzanieZaopatrzenia()
    {
        supplyCheck = 0;
        for (int x = 0; x < armieGracza.Length; x++)
        {
            for (int y = 0; y < armieGracza[x].jednostki.Length; y++)
            {
                if (armieGracza[x].aktywnosc)
                {
                    supplyCheck += armieGracza[x].jednostki[y].liczebność * armieGracza[x].jednostki[y].typ.zaopatrzenie[stolicaGracza.numerek];
                }
            }
        }
        zaopatrzenie = supplyCheck;
    }
    
    /// <summary>
    /// Rolls the starting troops once, from the budget in startowe. Top tier: 0 to 2, or 0 to 1 for
    /// Mroczni. Middle tier: a random count below what remains. The rest all goes to tier 1.
    /// Example: with budget 20, top-tier cost 4 and a roll of 2, 12 is left, and with middle-tier
    /// cost 3, pomoc = 4.
    /// </summary>
    public void pierwszeLosowanie() //Funkcja dokładająca jednostki na początku
    {
        // Nothing is rolled or set up when bezLosowania is true.
        if(!bezLosowania)
        {
            losowanie = UnityEngine.Random.Range(0, 3);
            if (frakcja == "Mroczni")
            {
                losowanie = UnityEngine.Random.Range(0, 2);
            }
            // Slot 0 holds the top tier at level 3 and is paid with typyJednostek[2]. Slots 1 and
            // 2 take levels 2 and 1 and are paid with types 1 and 0.
            armieGracza[0].jednostki[0].poziomJednostki = 3;
            armieGracza[0].jednostki[0].liczebność = losowanie;
            armieGracza[0].jednostki[0].frakcja = sprawdzanieFrakcji();
            startowe = startowe - losowanie * stolicaGracza.mojeTypy.typyJednostek[2].zaopatrzenie[stolicaGracza.numerek];

            // How many middle-tier units the rest would buy. Integer division drops remainders.
            pomoc = startowe / stolicaGracza.mojeTypy.typyJednostek[1].zaopatrzenie[stolicaGracza.numerek];
            // Random.Range with int bounds excludes the upper bound, so the count is 0 to pomoc −
            // 1. With the summary's pomoc of 4, that is 0 to 3.
            losowanie = UnityEngine.Random.Range(0, pomoc);
            armieGracza[0].jednostki[1].poziomJednostki = 2;
            armieGracza[0].jednostki[1].liczebność = losowanie;
            armieGracza[0].jednostki[1].frakcja = sprawdzanieFrakcji();
            startowe = startowe - losowanie * stolicaGracza.mojeTypy.typyJednostek[1].zaopatrzenie[stolicaGracza.numerek];

            // Continuing the example: rolling 2 middle-tier units at cost 3 leaves 12 − 6 = 6, and
            // a tier-1 cost of 2 then gives 3 units.
            pomoc = startowe / stolicaGracza.mojeTypy.typyJednostek[0].zaopatrzenie[stolicaGracza.numerek];
            armieGracza[0].jednostki[2].poziomJednostki = 1;
            armieGracza[0].jednostki[2].liczebność = pomoc;
            armieGracza[0].jednostki[2].frakcja = sprawdzanieFrakcji();

            // Sends the first army toward a point one unit below it and places the movement marker
            // there.
            movMan.target = new Vector3(armieGracza[0].transform.position.x, armieGracza[0].transform.position.y - 1, 0);
            for (int x = 0; x < armieGracza.Length; x++)
            {
                // The inner bound comes from army 0's slot count, so every army needs at least
                // that many slots.
                for (int y = 0; y < armieGracza[0].jednostki.Length; y++)
                {
                    armieGracza[x].jednostki[y].frakcja = sprawdzanieFrakcji();
                    armieGracza[x].numerek = sprawdzanieFrakcji();
                }
            }
            // The capital's numerek is set here, after the costs above were read with its earlier
            // value. From this point on it holds the faction index.
            stolicaGracza.numerek = sprawdzanieFrakcji();
            armieGracza[0].isMoving = true;
            Instantiate(movMan.znacznik, movMan.target, Quaternion.Euler(Vector3.zero));
            drzewka.ustawienieFrakcji();
            drzewka.ludzieDrzewo.gameObject.SetActive(true);
            drzewka.ludzieDrzewo.startPrzygody();
            drzewka.mroczniDrzewo.poczatek();
            // The playlist index is the faction index plus one: Ludzie 1, Mroczni 2, Las 3.
            manadzerTury.muzyka.zmianaPlaylisty(sprawdzanieFrakcji() + 1);
            
        }
    }
    /// <summary>
    /// Grants one random resource based on the hero's zarzadzanie. Range(0, 5) gives 0 to 4, so
    /// each branch has a one-in-five chance. Gold is scaled by 250: zarzadzanie 3 gives 750 gold,
    /// or 3 wood, iron, jasnostal or crystals.
    /// </summary>
    public void zarzadzanie()
    {
        int losowanko = UnityEngine.Random.Range(0, 5);
        if(losowanko == 0)
        {
            złoto += mojBohater.zarzadzanie * 250;
        }
        else if(losowanko == 1)
        {
            drewno += mojBohater.zarzadzanie;
        }
        else if (losowanko == 2)
        {
            zelazo += mojBohater.zarzadzanie;
        }
        else if (losowanko == 3)
        {
            jasnostal += mojBohater.zarzadzanie;
        }
        else if (losowanko == 4)
        {
            krysztaly += mojBohater.zarzadzanie;
        }
        
    }
    /// <summary>
    /// Spends liczba random points. Each point goes to attack, defence, management or intelligence
    /// through the hero's button handlers. A liczba of 0 or less does nothing.
    /// </summary>
    public void dodatkoweAtrybuty(int liczba)
    {
        int atrybut = 0;
        for (int x = 0; x < liczba; x++)
        {
            atrybut = UnityEngine.Random.Range(0, 4);
            if(atrybut == 0)
            {
                mojBohater.przyciskAtak();
            }
            else if (atrybut == 1)
            {
                mojBohater.przyciskObrona();
            }
            else if (atrybut == 2)
            {
                mojBohater.przyciskZarzadzanie();
            }
            else if (atrybut == 3)
            {
                mojBohater.przyciskInteligencja();
            }
            
        }
    }
    /// <summary>
    /// Totals the first five slots of every army, active or not, so each army needs at least five
    /// slots.
    /// </summary>
    public int liczenieJednostek()
    {
        int sumaJednostek = 0;
        for(int x = 0; x < armieGracza.Length; x++)
        {
            sumaJednostek += armieGracza[x].jednostki[0].liczebność;
            sumaJednostek += armieGracza[x].jednostki[1].liczebność;
            sumaJednostek += armieGracza[x].jednostki[2].liczebność;
            sumaJednostek += armieGracza[x].jednostki[3].liczebność;
            sumaJednostek += armieGracza[x].jednostki[4].liczebność;
        }
        return sumaJednostek;
    }
    /// <summary>
    /// For Mroczni only. At level 1, half the unit cost goes into future gold. Above that, level
    /// times count goes into future wood or iron, and half the cost goes straight into current
    /// gold. What goes into the future is paid at the next turn start.
    /// </summary>
    public void zasobyZJednostki(int kosztJednostki, int poziomJednostki, int liczebnoscJednostki)
    {
        if(frakcja == "Mroczni")
        {
            if (drzewka.mroczniDrzewo.siłaJednejWoli == 1)
            {
                // Integer division rounds half the cost down: a cost of 75 gives 37.
                przyszleZłoto += kosztJednostki / 2;
            }
            else if(drzewka.mroczniDrzewo.siłaJednejWoli > 1)
            {
                int losuj = UnityEngine.Random.Range(0, 2);
                if (losuj == 0)
                {
                    przyszłeDrewno += poziomJednostki * liczebnoscJednostki;
                }
                else
                {
                    przyszłeZelazo += poziomJednostki * liczebnoscJednostki;
                }
               
                złoto += kosztJednostki / 2;
            }
            // The flag is set on every Mroczni call, even when siłaJednejWoli is 0 and nothing was
            // added.
            oddajZasoby = true;
        }

    }
    /// <summary>
    /// Any faction name other than the three listed gives 0, the same as Ludzie.
    /// </summary>
    public int sprawdzanieFrakcji()
    {
        int zmiennaPomocnicza = 0;
        if (frakcja == "Ludzie")
        {
            zmiennaPomocnicza = 0;
        }
        else if (frakcja == "Mroczni")
        {
            zmiennaPomocnicza = 1;
        }
        else if (frakcja == "Las")
        {
            zmiennaPomocnicza = 2;
        }
        return zmiennaPomocnicza;
    }
}
