/*
 * Tracks the hero's four stats, level and experience and drives the shared SzkieletBohater UI.
 * Update binds the UI and button listeners on the first frame a SzkieletBohater is found. From
 * then on it writes the stats and XP bar each frame and levels up when experience reaches 100 + 30
 * × level. Each stat button first undoes the current army's in-progress move, then raises its stat
 * and closes the skill panel. Attack and defence also raise the unit types' atak or obrona
 * entries, while intelligence raises the multiplier that xpGain applies.
 */
using UnityEngine;
using UnityEngine.UI;
public class Bohater : MonoBehaviour
{
    public Text atakText;
    public int atak;
    public Text obronaText;
    public int obrona;
    public Text zarzadzanieText;
    public int zarzadzanie;
    public Text inteligencjaText;
    public int inteligencja;



    public GameObject panelDodania;
    public Button plusAtak;
    public Button plusObrona;
    public Button plusZarzadzanie;
    public Button plusInteligencja;
    public int poziom = 0;
    public int doswiadczenie;
    public float mnoznikDoswiadczenia;
    public SzkieletBohater szkielet;

    public MenadzerGracza mojGracz;
    public Slider xpbar;
    void Start()
    {
        mnoznikDoswiadczenia = 1;
    }

    void Update()
    {
        // Listeners are added only here, while szkielet is still unset, so each button gets one
        // handler.
        if (szkielet == null)
        {
            szkielet = FindObjectOfType<SzkieletBohater>();
            atakText = szkielet.atak;
            obronaText = szkielet.obrona;
            zarzadzanieText = szkielet.zarzadzanie;
            inteligencjaText = szkielet.inteligencja;
            panelDodania = szkielet.panelUmiejetnosci;
            plusAtak = szkielet.plusAtak;
            plusAtak.onClick.AddListener(przyciskAtak);
            plusObrona = szkielet.plusObrona;
            plusObrona.onClick.AddListener(przyciskObrona);
            plusZarzadzanie = szkielet.plusZarzadzanie;
            plusZarzadzanie.onClick.AddListener(przyciskZarzadzanie);
            plusInteligencja = szkielet.plusInteligencja;
            plusInteligencja.onClick.AddListener(przyciskInteligencja);
            xpbar = szkielet.xpBar;
        }
        xpbar.maxValue = 100 + 30 * poziom;
        xpbar.value = doswiadczenie;
        atakText.text = "" + atak;
        obronaText.text = "" + obrona;
        zarzadzanieText.text = "" + zarzadzanie;
        inteligencjaText.text = "" + inteligencja;
        // Example: at level 2 the threshold is 160; with 170 experience the hero keeps 10 and
        // reaches level 3. Only one level is gained per frame, and each level also gives every
        // skill tree a point via lvlup.
        if (doswiadczenie >= 100 + 30 * poziom)
        {
            doswiadczenie -= 100 + 30 * poziom;
            poziom++;
            mojGracz.drzewka.lvlup();
            panelDodania.gameObject.SetActive(true);

        }
    }
    public void przyciskAtak()
    {
        
        // Cancelling an unfinished move puts the army back at MovementManager's pozycjaPoczatkowa
        // and refunds punktyNaPodroz before the stat changes.
        if (mojGracz.movMan.aktualnaArmia.isMoving)
        {
            mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
            mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
            mojGracz.movMan.aktualnaArmia.isMoving = false;
            mojGracz.movMan.zniszczenie = true;
        }
        
        atak++;

        panelDodania.gameObject.SetActive(false);
        // Each hero attack point adds one to every atak entry of the player's unit types.
        for (int i = 0; i < mojGracz.stolicaGracza.mojeTypy.typyJednostek.Length;i++)
        {
            for(int j=0;j<mojGracz.stolicaGracza.mojeTypy.typyJednostek[i].atak.Length;j++)
            {
                mojGracz.typy.typyJednostek[i].atak[j]++;
            }
        }
    }
    public void przyciskObrona()
    {
        
        if (mojGracz.movMan.aktualnaArmia.isMoving)
        {
            mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
            mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
            mojGracz.movMan.aktualnaArmia.isMoving = false;
            mojGracz.movMan.zniszczenie = true;
        }
        obrona++;

        panelDodania.gameObject.SetActive(false);
        // Same as attack, applied to every obrona entry.
        for (int i = 0; i < mojGracz.typy.typyJednostek.Length; i++)
        {
            for (int j = 0; j < mojGracz.typy.typyJednostek[i].obrona.Length; j++)
            {
                mojGracz.typy.typyJednostek[i].obrona[j]++;
            }
        }
    }
    public void przyciskZarzadzanie()
    {
        
        if (mojGracz.movMan.aktualnaArmia.isMoving)
        {
            mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
            mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
            mojGracz.movMan.aktualnaArmia.isMoving = false;
            mojGracz.movMan.zniszczenie = true;
        }
        zarzadzanie++;

        panelDodania.gameObject.SetActive(false);
    }
    public void przyciskInteligencja()
    {
        
        if (mojGracz.movMan.aktualnaArmia.isMoving)
        {
            mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
            mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
            mojGracz.movMan.aktualnaArmia.isMoving = false;
            mojGracz.movMan.zniszczenie = true;
        }
        inteligencja++;
        

        panelDodania.gameObject.SetActive(false);
        // Each intelligence point adds 0.1 to the experience multiplier; for Mroczni with
        // wiedzaToPotega at 1 it also adds 3 to wartoscDuszy.
        mnoznikDoswiadczenia = mnoznikDoswiadczenia + 0.1f;

        if (mojGracz.frakcja == "Mroczni")
        {
            if (mojGracz.drzewka.mroczniDrzewo.wiedzaToPotega == 1)
            {
                mojGracz.drzewka.mroczniDrzewo.wartoscDuszy += 3;
            }
            
        }
    }
    public void xpGain(float liczba)
    {
        // The product is truncated: multiplier 1.1 and 7 experience gives 7.7, stored as 7.
        int poZmianie = (int)(mnoznikDoswiadczenia * liczba);
        doswiadczenie = doswiadczenie + poZmianie;
    }
}
