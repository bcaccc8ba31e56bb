/*
 * Shows the skill-tree button and panel for the current player's faction and hands out tree
 * points. Start wires the three buttons and hides all panels. Update keeps hiding the other
 * factions' buttons each frame, and only ustawienieFrakcji turns the matching button back on. Each
 * button cancels an in-progress army move, then toggles its panel and asks MovementManager to
 * refresh its interfaces. Factions are matched by the strings Ludzie, Mroczni and Las.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drzewka : MonoBehaviour
{
    public Button ludzie;
    public Button mroczni;
    public Button las;
    public GameObject PanelLudzie;
    public GameObject PanelMroczni;
    public GameObject PanelLas;

    

    

    public TurnAndGame manadzerTury;

    public DrzewkoLudzi ludzieDrzewo;
    public DrzewkoMroczni mroczniDrzewo;
    public DrzewkoLas lasDrzewo;
    void Start()
    {
        ludzie.onClick.AddListener(przyciskLudzi);
        mroczni.onClick.AddListener(przyciskMroczni);
        las.onClick.AddListener(przyciskLas);
        // All panels start closed, so the first click on a button opens its panel.
        PanelLudzie.gameObject.SetActive(false);
        PanelMroczni.gameObject.SetActive(false);
        PanelLas.gameObject.SetActive(false);


    }

    void Update()
    {
        // A faction other than these three leaves all buttons as they are here.
        if (manadzerTury.gracze.frakcja == "Ludzie")
        {
            if (mroczni.gameObject.activeSelf || las.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(false);
                las.gameObject.SetActive(false);
            }
        }
        if (manadzerTury.gracze.frakcja == "Mroczni")
        {
            if (ludzie.gameObject.activeSelf || las.gameObject.activeSelf)
            {
                ludzie.gameObject.SetActive(false);
                las.gameObject.SetActive(false);
            }
        }
        if (manadzerTury.gracze.frakcja == "Las")
        {
            if (ludzie.gameObject.activeSelf || mroczni.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(false);
                ludzie.gameObject.SetActive(false);
            }
        }

        
    }
    public void przyciskLudzi()
    {
        // An unfinished move is undone first: the current army returns to pozycjaPoczatkowa and
        // gets punktyNaPodroz back.
        if (manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
            manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
            manadzerTury.movMan.aktualnaArmia.isMoving = false;
            manadzerTury.movMan.zniszczenie = true;
        }
        // An open panel always closes; a closed one opens only while MovementManager's interfejsOn
        // is false, and ujawnienieInterfejsów is called either way.
        if (PanelLudzie.activeSelf)
        {
            PanelLudzie.gameObject.SetActive(false);
        }
        else if (!manadzerTury.movMan.interfejsOn)
        {
            PanelLudzie.gameObject.SetActive(true);
        }
        manadzerTury.movMan.ujawnienieInterfejsów();
    }
    public void przyciskMroczni()
    {
        // Same flow as przyciskLudzi, for the Mroczni panel.
        if (manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
            manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
            manadzerTury.movMan.aktualnaArmia.isMoving = false;
            manadzerTury.movMan.zniszczenie = true;
        }
        if (PanelMroczni.activeSelf)
        {
            PanelMroczni.gameObject.SetActive(false);
        }
        else if (!manadzerTury.movMan.interfejsOn)
        {
            PanelMroczni.gameObject.SetActive(true);
        }
        manadzerTury.movMan.ujawnienieInterfejsów();

    }
    public void przyciskLas()
    {
        // Same flow as przyciskLudzi, for the Las panel.
        if (manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
            manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
            manadzerTury.movMan.aktualnaArmia.isMoving = false;
            manadzerTury.movMan.zniszczenie = true;
        }
        if (PanelLas.activeSelf)
        {
            PanelLas.gameObject.SetActive(false);
        }
        else if (!manadzerTury.movMan.interfejsOn)
        {
            PanelLas.gameObject.SetActive(true);
        }
        manadzerTury.movMan.ujawnienieInterfejsów();

    }
    public void ustawienieFrakcji()
    {
        // Unlike Update, this also activates the matching button; any frakcja other than Ludzie or
        // Mroczni is treated as Las.
        if (manadzerTury.gracze.frakcja == "Ludzie")
        {
            if (mroczni.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(false);
            }
            if (las.gameObject.activeSelf)
            {
                las.gameObject.SetActive(false);
            }
            if (!ludzie.gameObject.activeSelf)
            {
                ludzie.gameObject.SetActive(true);
            }
        }
        else if (manadzerTury.gracze.frakcja == "Mroczni")
        {
            if (!mroczni.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(true);
            }
            if (las.gameObject.activeSelf)
            {
                las.gameObject.SetActive(false);
            }
            if (ludzie.gameObject.activeSelf)
            {
                ludzie.gameObject.SetActive(false);
            }
        }
        else
        {
            if (mroczni.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(false);
            }
            if (!las.gameObject.activeSelf)
            {
                las.gameObject.SetActive(true);
            }
            if (ludzie.gameObject.activeSelf)
            {
                ludzie.gameObject.SetActive(false);
            }
        }
    }

    public void lvlup()
    {
        // Each hero level adds one point to all three trees, whichever faction is played.
        ludzieDrzewo.punkty += 1;
        mroczniDrzewo.punkty += 1;
        lasDrzewo.punkty += 1;
    }
}
