/*
 * Keeps one unit stack's type, attack range and battle tile in step with its level and count on
 * every frame, and supplies the battle entry, battle exit and AI target search. Update first finds
 * TurnAndGame if it is missing. Level 0 empties the stack and gives it typZero; any other level
 * takes its type from typy.typyJednostek by level minus one. The range is 1 while the stack is
 * engaged, and otherwise comes from the type's range for its faction. przedWalka and poWalce
 * bracket a battle by showing and hiding the models, and szukanieJednostek is the AI's way of
 * picking the nearest target.
 */
using UnityEngine;

public class OddziałJednostek : MonoBehaviour
{
    public Jednostka typ;
    public bool AIkontrolled;
    public int frakcja;
    public int liczebność;
    public int poziomJednostki;
    public int[] bonusyDoStatystyk;
    public Jednostka typZero;
    public TurnAndGame manadzertury;
    public ModelJednostki[] modeleJednostek;
    public int zycko;
    public GameObject punktŚledzia;
    public ZasięgAtaku zasieg;
    public int numerWWalce; //numer w tabeli walczących, pierwsze 5 numerów to jednostki pierwszy, reszta drugi
    public JednostkiGlobalne typyJednostek;
    public KratkaWalki obecnaKratka;
    public bool zwiazanieWalka;
    public OddziałJednostek wiazacaJednostka;
    public int defence;
    public Vector3 odleglosc; // do szukania celu
    public float dystans;
    public float poprzedniaOdlegosc;
    public bool celWZasiegu;
    public Armia mojeUczestnictwo;
    public Typy typy;
    public Próbnik probiusz;
    public bool tymczasoweSzczescie;
    public int tymczasoweSzczescieWartosc;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzertury)
        {
            manadzertury = FindObjectOfType<TurnAndGame>();
        }
        // Level 0 marks an empty slot, so the count and every stat bonus are cleared together with
        // the type.
        if(poziomJednostki == 0)
        {
            liczebność = 0;
            for (int i = 0; i < bonusyDoStatystyk.Length; i++)
            {
                bonusyDoStatystyk[i] = 0;
            }
            typ = typZero;
        }
        else if(poziomJednostki > 0 && !AIkontrolled)
        {
            // Level 1 reads index 0. Level 4 also reads index 3 here, so the array needs four
            // entries even though the hero type replaces that value at the end of Update.
            typ = typy.typyJednostek[poziomJednostki - 1];
            // An engaged stack can only strike an adjacent tile, whatever its type's range.
            if (zwiazanieWalka)
            {
                zasieg.zasieg = 1;
            }
            else if (typ)
            {
                // Player stacks skip the range update while typ is null. The AI branch below has
                // no such check.
                zasieg.zasieg = typ.zasieg[frakcja];
            }
        }
        else if(poziomJednostki > 0 && AIkontrolled)
        {
            typ = typy.typyJednostek[poziomJednostki - 1];
            if (zwiazanieWalka)
            {
                zasieg.zasieg = 1;
            }
            else
            {
                zasieg.zasieg = typ.zasieg[frakcja];
            }
        }
        // This only drops the level. The count, bonuses and typZero are reset by the first branch
        // on the next frame.
        if(liczebność <= 0)
        {
            poziomJednostki = 0;
        }
        // Engagement ends once the binding stack has no units left. The reference itself stays set
        // until poWalce.
        if (wiazacaJednostka)
        {
            if (wiazacaJednostka.liczebność <= 0)
            {
                zwiazanieWalka = false;
            }
        }
        // An unclaimed tile is claimed by this stack. Its status follows the side: numerWWalce 3
        // gives "Atak", and 7 gives "Obrona".
        if(obecnaKratka)
        {
            if (!obecnaKratka.jednostkaNaKratce)
            {
                obecnaKratka.jednostkaNaKratce = this.gameObject.GetComponent<OddziałJednostek>();
                if (numerWWalce < 5)
                {
                    obecnaKratka.statusKratki = "Atak";
                }
                else
                {
                    obecnaKratka.statusKratki = "Obrona";
                }
            }
        }
        if(poziomJednostki == 4)
        {
            typ = typy.bohater;
        }
    }
    public void przedWalka()
    {
        // Models are laid out three per faction, so frakcja 1 at level 2 picks index 4. The level
        // must be at least 1 when this is called.
        modeleJednostek[3 * frakcja + poziomJednostki -1].gameObject.SetActive(true);
        zasieg.przeciwnikWZasiegu = false;
        zasieg.gameObject.SetActive(false);
        // Numbers 0 to 4 attack and 5 upward defend, which is the same split used when claiming a
        // tile.
        if (numerWWalce > 4)
        {
            zasieg.atak = false;
        }
        else
        {
            zasieg.atak = true;
        }
    }
    public void poWalce()
    {
        // Every model is hidden, and the stack goes back to the battle manager's starting point.
        for(int i = 0; i< modeleJednostek.Length; i++)
        {
            modeleJednostek[i].gameObject.SetActive(false);
            this.gameObject.transform.position = manadzertury.manadzerWalki.miejsceZaczecia.transform.position;
        }
        // Clearing these means the next battle starts unengaged, and Update cannot re-claim a tile
        // from the old battle.
        zwiazanieWalka = false;
        wiazacaJednostka = null;
        obecnaKratka = null;
    }
    /// <summary>
    /// Returns the nearest living enemy within 20, or jednostkaZero if none.
    /// </summary>
    public OddziałJednostek szukanieJednostek(OddziałJednostek[] przeciwnicy)
    {
        OddziałJednostek cel = typy.jednostkaZero;
        // Each search starts again from 20: the best distance of an earlier search would hide
        // every enemy no nearer than the one found then.
        poprzedniaOdlegosc = 20;
        // Outside a battle, or for a player stack, the result is jednostkaZero and celWZasiegu is
        // left untouched.
        if (manadzertury.walka && AIkontrolled)
        {
            for (int i = 0; i < przeciwnicy.Length; i++)
            {
                // Z is ignored, so the distance is measured on the XY plane only.
                odleglosc.x = this.gameObject.transform.position.x - przeciwnicy[i].gameObject.transform.position.x;
                odleglosc.y = this.gameObject.transform.position.y - przeciwnicy[i].gameObject.transform.position.y;
                odleglosc.z = 0;
                dystans = odleglosc.magnitude;
                // The comparison is strict and empty enemies are skipped. With enemies at 5, 3 and
                // 3, the second one wins because a tie keeps the earlier enemy.
                if (dystans < poprzedniaOdlegosc && przeciwnicy[i].poziomJednostki != 0)
                {
                    cel = przeciwnicy[i];
                    poprzedniaOdlegosc = dystans;
                    celWZasiegu = true;
                }
            }
        }
        return cel;
    }
}
