/*
 * Runs the army panel for the selected army. Clicking a slot selects it, merges it or swaps it,
 * and shift-clicking splits a slot's count through a slider. Start connects the first five slot
 * buttons to jednostkaPrzycisk and connects the close, plus, minus and confirm buttons. Update
 * opens the army interface when odpalone is set, and on every frame it recolours the slots,
 * refreshes descriptions and portraits while an army other than armiaZero is selected, and mirrors
 * the slider into the two split counts. zatwierdz places the split-off part in the first empty
 * slot, and przyciskNaWyjsce saves the army name and hands the panel back to armiaZero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelArmii : MonoBehaviour
{
    public Armia zaznaczonaArmia;
    public Armia armiaZero;
    public bool odpalone;
    public MovementManager movMan;
    public Button[] oddzial;
    public Image[] przyklad;
    public Text[] opisOddzialu;
    public Button iks;
    public MusicManadzer muzyka;
    public GameObject panelDzielenia;
    public Button plus;
    public Button minus;
    public Button potwierdzenie;
    public Slider pasek;
    public int liczbaJeden;
    public int liczbaDwa;
    public int dzielonyPoziom;
    public int zaznaczonyX;
    public Text jeden;
    public Text dwa;
    public GameObject Interfays;
    public InputField wpisywanie;
    // Start is called before the first frame update
    void Start()
    {
        // Each lambda uses a literal index, so every button passes its own slot number.
        oddzial[0].onClick.AddListener(() => jednostkaPrzycisk(0));
        oddzial[1].onClick.AddListener(() => jednostkaPrzycisk(1));
        oddzial[2].onClick.AddListener(() => jednostkaPrzycisk(2));
        oddzial[3].onClick.AddListener(() => jednostkaPrzycisk(3));
        oddzial[4].onClick.AddListener(() => jednostkaPrzycisk(4));
        iks.onClick.AddListener(przyciskNaWyjsce);
        muzyka = FindObjectOfType<MusicManadzer>();
        plus.onClick.AddListener(przyciskPlus);
        minus.onClick.AddListener(przyciskMinus);
        potwierdzenie.onClick.AddListener(zatwierdz);
    }

    // Update is called once per frame
    void Update()
    {
        // This block runs only while the army interface is hidden and movMan reports no interface.
        // Once the interface is shown, the first test fails on later frames.
        if (odpalone && !zaznaczonaArmia.interfejsArmii.gameObject.activeSelf && !movMan.interfejsOn)
        {
            zaznaczonaArmia.stolicaGracza.manadzerTury.movMan.interfejsOn = true;
            zaznaczonaArmia.interfejsArmii.gameObject.SetActive(true);
            zaznaczonaArmia.wpisywanieNazwy.text = zaznaczonaArmia.nazwaArmii;
            zaznaczonaArmia.zaznaczonaArmia = true;
            for(int i = 0; i < zaznaczonaArmia.jednostki.Length; i++)
            {
                // An empty slot shows its count with "brak jednostki"; any other slot shows the
                // type name for its own faction.
                if(zaznaczonaArmia.jednostki[i].poziomJednostki != 0)
                {
                    opisOddzialu[i].text = "("+ zaznaczonaArmia.jednostki[i].liczebność +") " + zaznaczonaArmia.jednostki[i].typ.nazwa[zaznaczonaArmia.jednostki[i].frakcja];
                }
                else
                {
                    opisOddzialu[i].text = "("+ zaznaczonaArmia.jednostki[i].liczebność + ")  brak jednostki";
                }
            }
            for (int i = 0; i < oddzial.Length; i++)
            {
                // The loop runs over the buttons, so jednostki must have at least as many entries
                // as oddzial.
                oddzial[i].image.sprite = zaznaczonaArmia.jednostki[i].typ.portret[zaznaczonaArmia.jednostki[i].frakcja];
            }
        }
        if (zaznaczonaArmia.zaznaczono)
        {
            // Only the selected button is tinted. The others turn white again once the selection
            // is cleared.
            oddzial[zaznaczonaArmia.numerZaznaczonegoOddzialu].image.color = new Color(255, 0, 0);
        }
        else
        {
            for(int i = 0; i <oddzial.Length; i++)
            {
                oddzial[i].image.color = new Color(255, 255, 255);
            }
        }
        for(int i = 0; i<oddzial.Length; i++)
        {
            if(i == zaznaczonaArmia.numerZaznaczonegoOddzialu && zaznaczonaArmia.zaznaczono)
            {
                przyklad[i].color = Color.red;
            }
            else
            {
                przyklad[i].color = Color.yellow;
            }
        }
        // The refresh runs on every frame so that counts changed by a merge, split or battle
        // appear at once.
        if (zaznaczonaArmia != armiaZero)
        {
            for (int i = 0; i < zaznaczonaArmia.jednostki.Length; i++)
            {
                if (zaznaczonaArmia.jednostki[i].poziomJednostki != 0)
                {
                    opisOddzialu[i].text = "(" + zaznaczonaArmia.jednostki[i].liczebność + ") " + zaznaczonaArmia.jednostki[i].typ.nazwa[zaznaczonaArmia.jednostki[i].frakcja];
                }
                else
                {
                    opisOddzialu[i].text = "(" + zaznaczonaArmia.jednostki[i].liczebność + ")  brak jednostki";
                }
            }
            for (int i = 0; i < oddzial.Length; i++)
            {
                oddzial[i].image.sprite = zaznaczonaArmia.jednostki[i].typ.portret[zaznaczonaArmia.jednostki[i].frakcja];
            }
        }
        // The slider value stays in the original slot and the remainder goes to the new one. A
        // maximum of 10 with a value of 3 gives 3 and 7.
        liczbaJeden = (int)pasek.value;
        liczbaDwa = (int)(pasek.maxValue - pasek.value);
        jeden.text = "" + liczbaJeden;
        dwa.text = "" + liczbaDwa;
    }
    public void jednostkaPrzycisk(int x)
    {
        // Holding Shift turns the click into a split. The slider's maximum is that slot's count,
        // and the two counts are recomputed by Update on the next frame.
        if(Input.GetKey(KeyCode.LeftShift))// przycisk dzielący
        {
            liczbaJeden = 0;
            liczbaDwa = 0;
            panelDzielenia.gameObject.SetActive(true);
            pasek.maxValue = zaznaczonaArmia.jednostki[x].liczebność;
            dzielonyPoziom = zaznaczonaArmia.jednostki[x].poziomJednostki;
            zaznaczonyX = x;
        }
        else
        {
            // A second click on a different slot acts on the first selection. If the levels match,
            // 4 level-2 units in slot 1 moved onto 6 in slot 3 give 10 in slot 3 and leave slot 1
            // empty.
            if (zaznaczonaArmia.zaznaczono && zaznaczonaArmia.numerZaznaczonegoOddzialu != x)
            {
                if (zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki == zaznaczonaArmia.jednostki[x].poziomJednostki)
                {
                    zaznaczonaArmia.jednostki[x].liczebność += zaznaczonaArmia.zaznaczonyOddzial.liczebność;
                    zaznaczonaArmia.jednostki[zaznaczonaArmia.numerZaznaczonegoOddzialu].poziomJednostki = 0;
                    zaznaczonaArmia.jednostki[zaznaczonaArmia.numerZaznaczonegoOddzialu].liczebność = 0;
                    zaznaczonaArmia.zaznaczonyOddzial = null;
                    // The index goes back to 0 while zaznaczono is false, and Update tests both
                    // values, so slot 0 is not highlighted.
                    zaznaczonaArmia.numerZaznaczonegoOddzialu = 0;
                    zaznaczonaArmia.zaznaczono = false;
                }
                else
                {
                    // The two slot references are swapped, with zaznaczonyOddzial from the first
                    // click holding the original.
                    zaznaczonaArmia.jednostki[zaznaczonaArmia.numerZaznaczonegoOddzialu] = zaznaczonaArmia.jednostki[x];
                    zaznaczonaArmia.jednostki[x] = zaznaczonaArmia.zaznaczonyOddzial;
                    zaznaczonaArmia.zaznaczonyOddzial = null;
                    zaznaczonaArmia.numerZaznaczonegoOddzialu = 0;
                    zaznaczonaArmia.zaznaczono = false;
                }
            }
            else if(zaznaczonaArmia)
            {
                zaznaczonaArmia.zaznaczonyOddzial = zaznaczonaArmia.jednostki[x];
                zaznaczonaArmia.numerZaznaczonegoOddzialu = x;
                zaznaczonaArmia.zaznaczono = true;
            }
            for (int i = 0; i < zaznaczonaArmia.jednostki.Length; i++)
            {
                if (zaznaczonaArmia.jednostki[i].poziomJednostki != 0)
                {
                    opisOddzialu[i].text = "(" + zaznaczonaArmia.jednostki[i].liczebność + ") " + zaznaczonaArmia.jednostki[i].typ.nazwa[zaznaczonaArmia.jednostki[i].manadzertury.gracze.stolicaGracza.numerek];
                }
                else
                {
                    opisOddzialu[i].text = "(" + zaznaczonaArmia.jednostki[i].liczebność + ")  brak jednostki";
                }
            }
            for (int i = 0; i < oddzial.Length; i++)
            {
                oddzial[i].image.sprite = zaznaczonaArmia.jednostki[i].typ.portret[zaznaczonaArmia.stolicaGracza.numerek];
            }
            // Unit info takes the level minus one as its index. An empty slot skips that call, but
            // the info panel is still shown.
            if ((zaznaczonaArmia.jednostki[x].poziomJednostki - 1) >= 0)
            {
                zaznaczonaArmia.stolicaGracza.InformacjeOJednostce(zaznaczonaArmia.jednostki[x].poziomJednostki - 1);
            }
            zaznaczonaArmia.stolicaGracza.infoOJednostkach.gameObject.SetActive(true);
        }
    }
    public void przyciskNaWyjsce()
    {
        // Closing clears the selection, saves the typed name, and resets odpalone so Update does
        // not reopen the panel.
        zaznaczonaArmia.stolicaGracza.manadzerTury.movMan.interfejsOn = false;
        zaznaczonaArmia.interfejsArmii.gameObject.SetActive(false);
        zaznaczonaArmia.zaznaczonyOddzial = null;
        zaznaczonaArmia.numerZaznaczonegoOddzialu = 0;
        zaznaczonaArmia.zaznaczono = false;
        zaznaczonaArmia.nazwaArmii = zaznaczonaArmia.wpisywanieNazwy.text;
        movMan.interfejsOn = false;
        if (movMan.interfejsOn)
        {
            movMan.ujawnienieInterfejsów();
        }
        zaznaczonaArmia = armiaZero;
        odpalone = false;
    }
    public void przyciskPlus()
    {
        // A Slider keeps its value inside its minimum and maximum, so plus at the maximum and
        // minus at the minimum change nothing.
        pasek.value++;
    }
    public void przyciskMinus()
    {
        pasek.value--;
    }
    public void zatwierdz()
    {
        // The first empty slot receives the split. Ten units split at 4 leave 4 in place and put 6
        // in that slot. If no slot is empty, nothing changes and the split panel stays open.
        for(int i = 0; i < zaznaczonaArmia.jednostki.Length; i++)
        {
            if(zaznaczonaArmia.jednostki[i].poziomJednostki == 0)
            {
                zaznaczonaArmia.jednostki[i].poziomJednostki = dzielonyPoziom;
                zaznaczonaArmia.jednostki[i].liczebność = liczbaDwa;
                zaznaczonaArmia.jednostki[zaznaczonyX].liczebność = liczbaJeden;
                dzielonyPoziom = 0;
                zaznaczonyX = 0;
                panelDzielenia.gameObject.SetActive(false);
                break;
            }
        }
    }
}
