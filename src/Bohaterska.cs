/*
 * Each frame compares the player's hero atak, obrona, inteligencja and zarzadzanie with the copies
 * kept here. When one differs, it raises the hero unit type's matching stat at indices 0 to 2
 * (atak and obrona by 2, zasieg and predkosc by 1) and stores the new value.
 */
using UnityEngine;

public class Bohaterska : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    /// <summary>
    /// These start at 0, so a hero whose stat is already non-zero gets one bump on the first frame.
    /// </summary>
    int poprzedniAtak, poprzedniaObrona, poprzedniaInteligencja, poprzednieZarzadzanie;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        if(poprzedniAtak != manadzerTury.gracze.mojBohater.atak)
        {
            // One change gives one bump however large it is: atak going from 3 to 5 adds 2 once,
            // not 4.
            for(int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.atak[i] += 2;
            }
            poprzedniAtak = manadzerTury.gracze.mojBohater.atak;
        }
        if (poprzedniaObrona != manadzerTury.gracze.mojBohater.obrona)
        {
            for (int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.obrona[i] += 2;
            }
            poprzedniaObrona = manadzerTury.gracze.mojBohater.obrona;
        }
        if (poprzedniaInteligencja != manadzerTury.gracze.mojBohater.inteligencja)
        {
            for (int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.zasieg[i] += 1;
            }
            poprzedniaInteligencja = manadzerTury.gracze.mojBohater.inteligencja;
        }
        if (poprzednieZarzadzanie != manadzerTury.gracze.mojBohater.zarzadzanie)
        {
            for (int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.predkosc[i] += 1;
            }
            poprzednieZarzadzanie = manadzerTury.gracze.mojBohater.zarzadzanie;
        }
    }
}
