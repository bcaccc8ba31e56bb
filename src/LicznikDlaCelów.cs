using UnityEngine;

/// <summary>
/// Shared pickup counter; reaching koniec wins the mission, and juz makes the win fire only once.
/// </summary>
public class LicznikDlaCelów : MonoBehaviour
{
    public int licznik;
    public int koniec;
    public TurnAndGame manadzerTury;
    public bool juz;
    // Start is called before the first frame update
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
        // The match must be exact, so a counter that skips past koniec never triggers a win.
        if (licznik == koniec && !juz)
        {
            manadzerTury.wygrałes();
            juz = true;
        }
    }
}
