/*
 * Tracks a relief mission on a turn budget. Each zone in objectives that is newly cleared adds 5
 * turns, raises ukonczono and calls upgrade on every zone with the new count; cleared zones are
 * hidden. The mission is lost when the budget reaches zero while mainObjective is not clear. It is
 * won once mainObjective is clear and every listed zone is marked completed.
 */
using UnityEngine;

public class Odsiecz : MonoBehaviour
{
    public StrefyPrzeciwnikow[] objectives;
    public StrefyPrzeciwnikow mainObjective;
    public bool[] completed;
    public Objetctives cele; 
    public TurnAndGame turnManadzer;
    public int pozostaleTury;
    private int poprzedniaTura;
    bool wioski;
    public int ukonczono;
    
    // Start is called before the first frame update
    void Start()
    {
        // Starting at 1 means the first turn is not charged; the budget first drops when
        // aktualnaTura goes past 1.
        poprzedniaTura = 1;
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
        sprawdzanie();
        wioski = true;
        for (int i = 0; i < objectives.Length; i++)
        {
            // completed keeps each zone's bonus to a single award even though clear stays true on
            // later frames.
            if (objectives[i].clear && completed[i] == false)
            {
                pozostaleTury += 5;
                ukonczono += 1;
                for (int u = 0; u < objectives.Length; u++)
                {
                    objectives[u].upgrade(ukonczono);
                }
                completed[i] = true;
            }
            if (objectives[i].clear)
            {
                objectives[i].gameObject.SetActive(false);
            }
            if (completed[i] == false)
            {
                wioski = false;
            }
        }
        if (pozostaleTury <= 0 && mainObjective.clear == false)
        {
            turnManadzer.przegrales();
        }
        else
        {
            cele.objectiveText.text = "Pozostale tury: " + pozostaleTury;
        }
        if(mainObjective.clear == true && wioski == true)
        {
            turnManadzer.wygrałes();
        }
    }

    public void sprawdzanie()
    {
        // One turn is taken per change seen, not per turn passed: a jump from turn 3 to turn 5
        // between two frames costs only one.
        if(poprzedniaTura < turnManadzer.aktualnaTura)
        {
            pozostaleTury--;
            poprzedniaTura = turnManadzer.aktualnaTura;
        }
    }
}
