/*
 * Types the current dialog's lines into one of four speech bubbles, left or right and small or
 * large, chosen per line from the dialog's lewy and duzy flags. Dialog.uruchomDialog sets
 * aktualnyDialog, obecnyText and wyswietlanie; Update then adds one character every licznik-th
 * frame, and at the end of a line loads the next one and pauses. Space either completes the line
 * being typed or, while paused, resumes typing; once the line index passes the last line the
 * manager drops the dialog and hides every bubble. Here wyswietlanie means typing is active, while
 * the dialog's own flag means the conversation is still open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogManadz : MonoBehaviour
{
    public GameObject LmalyDymek, LduzyDymek;
    public Text LmalyText, LduzyText, LmalyImie, LduzyImie;
    public GameObject PmalyDymek, PduzyDymek;
    public Text PmalyText, PduzyText, PmalyImie, PduzyImie;
    public Dialog aktualnyDialog;
    public char[] obecnyText;
    /// <summary>
    /// Frames between typed characters; must stay above zero since it is used as an integer
    /// modulus.
    /// </summary>
    public int licznik;
    /// <summary>
    /// Next character of obecnyText to type; 0 also means the bubble's old text is cleared before
    /// the first character.
    /// </summary>
    private int indeksZnaku;
    /// <summary>
    /// The array currently being typed, compared by reference with obecnyText to spot new text.
    /// </summary>
    private char[] pisanyText;
    public bool wyswietlanie;
    public MovementManager movman;
    // Start is called before the first frame update
    void Start()
    {
        // At 5, a 12-character line takes 13 typing ticks (12 characters plus the tick that
        // finishes the line), about 65 frames.
        licznik = 5;
        indeksZnaku = 0;
        LmalyText.text = "";
        LduzyText.text = "";
        LduzyImie.text = "";
        LmalyImie.text = "";
        PmalyText.text = "";
        PduzyText.text = "";
        PmalyImie.text = "";
        PduzyImie.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while no dialog is set, so bubbles vanish the frame after a dialog
        // ends.
        if (!aktualnyDialog)
        {
            LmalyDymek.gameObject.SetActive(false);
            LduzyDymek.gameObject.SetActive(false);
            PduzyDymek.gameObject.SetActive(false);
            PmalyDymek.gameObject.SetActive(false);
        }
        if (aktualnyDialog)
        {
            // A dialog started over one still typing brings its own text, typed from its start.
            if (pisanyText != obecnyText)
            {
                // ToCharArray makes a new array on each call, so every loaded line passes this
                // check, not only a new dialog; after a finished line the index is already 0.
                indeksZnaku = 0;
                pisanyText = obecnyText;
            }
            // Typing needs both flags: the dialog's flag marks the conversation open, this one
            // marks that it is not paused between lines.
            if (aktualnyDialog.wyswietlanie && wyswietlanie)
            {
                // Ending here leaves the bubbles up for this frame; the next frame's null check
                // hides them.
                if(aktualnyDialog.obecnaLinia == aktualnyDialog.dlugosc)
                {
                    aktualnyDialog.wyswietlanie = false;
                    wyswietlanie = false;
                    aktualnyDialog = null;
                    return;
                }
                else
                {
                    // The four lewy/duzy combinations cover every case, so exactly one branch
                    // runs: lewy picks the left bubbles, duzy the large ones. The other three
                    // branches repeat these steps for their own bubble.
                    if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        LduzyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];
                        LduzyDymek.gameObject.SetActive(true);
                        // Only frames whose count is a multiple of licznik type; with licznik 5,
                        // frames 100, 105 and 110 each add one character.
                        if (Time.frameCount % licznik == 0)
                        {
                            if (indeksZnaku != obecnyText.Length)
                            {
                                // The bubble still holds an earlier line, so the first character
                                // replaces it instead of being appended.
                                if (indeksZnaku == 0)
                                {
                                    LduzyText.text = "";
                                }
                                LduzyText.text = LduzyText.text + obecnyText[indeksZnaku].ToString();
                                indeksZnaku++;
                            }
                            else if (indeksZnaku == obecnyText.Length)
                            {
                                // A finished line advances the index and pauses, and the bubble
                                // keeps the full text until Space resumes. Past the last line
                                // obecnyText is left as is, and the next resumed frame ends the
                                // dialog.
                                indeksZnaku = 0;
                                aktualnyDialog.obecnaLinia += 1;
                                if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                                {
                                    obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                                }
                                wyswietlanie = false;

                            }
                        }

                    }
                    else if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        LmalyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];
                        LmalyDymek.gameObject.SetActive(true);
                        if (Time.frameCount % licznik == 0)
                        {
                            if (indeksZnaku != obecnyText.Length)
                            {
                                if (indeksZnaku == 0)
                                {
                                    LmalyText.text = "";
                                }
                                LmalyText.text = LmalyText.text + obecnyText[indeksZnaku].ToString();
                                indeksZnaku++;
                            }
                            else if (indeksZnaku == obecnyText.Length)
                            {
                                indeksZnaku = 0;
                                aktualnyDialog.obecnaLinia += 1;
                                if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                                {
                                    obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                                }
                                wyswietlanie = false;
                            }
                        }

                    }
                    else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        PmalyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];
                        PmalyDymek.gameObject.SetActive(true);
                        if (Time.frameCount % licznik == 0)
                        {
                            if (indeksZnaku != obecnyText.Length)
                            {
                                if (indeksZnaku == 0)
                                {
                                    PmalyText.text = "";
                                }
                                PmalyText.text = PmalyText.text + obecnyText[indeksZnaku].ToString();
                                indeksZnaku++;
                            }
                            else if (indeksZnaku == obecnyText.Length)
                            {
                                indeksZnaku = 0;
                                aktualnyDialog.obecnaLinia += 1;
                                if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                                {
                                    obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                                }
                                wyswietlanie = false;
                            }
                        }

                    }
                    else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        PduzyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];
                        PduzyDymek.gameObject.SetActive(true);
                        if (Time.frameCount % licznik == 0)
                        {
                            if (indeksZnaku != obecnyText.Length)
                            {
                                if (indeksZnaku == 0)
                                {
                                    PduzyText.text = "";
                                }
                                PduzyText.text = PduzyText.text + obecnyText[indeksZnaku].ToString();
                                indeksZnaku++;
                            }
                            else if (indeksZnaku == obecnyText.Length)
                            {
                                indeksZnaku = 0;
                                aktualnyDialog.obecnaLinia += 1;
                                if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                                {
                                    obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                                }
                                wyswietlanie = false;
                            }
                        }

                    }
                }
                
                
            }
            // Space is read after the typing step, so a line that finished typing this frame can
            // be resumed by the same press.
            if (aktualnyDialog.wyswietlanie)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    if (wyswietlanie)
                    {
                        // Shows the whole line at once in the bubble for its side and size, using
                        // the same four cases as typing.
                        if(aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                        {
                            LduzyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                        }
                        else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                        {
                            PduzyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                        }
                        else if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                        {
                            LmalyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                        }
                        else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                        {
                            PmalyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                        }
                        // Skipping leaves the manager in the same paused state a fully typed line
                        // does, with the next line loaded.
                        indeksZnaku = 0;
                        aktualnyDialog.obecnaLinia++;
                        wyswietlanie = false;
                        // When this was the last line, obecnaLinia now equals dlugosc and no text
                        // is loaded; the next resume ends the dialog.
                        if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                        {
                            obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                        }
                    }
                    else
                    {
                        // Space while paused resumes typing and hides the bubbles on the next
                        // line's side so they can be opened again; past the last line the
                        // dialog ends on the next frame.
                        wyswietlanie = true;
                        // The length check keeps lewy from being read past its end. Bubbles on the
                        // other side stay up with the previous line, so a left line followed by a
                        // right one leaves the left bubble showing while the right one types.
                        if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc && aktualnyDialog.lewy[aktualnyDialog.obecnaLinia])
                        {
                            LduzyDymek.gameObject.SetActive(false);
                            LmalyDymek.gameObject.SetActive(false);

                        }
                        else if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                        {
                            PduzyDymek.gameObject.SetActive(false);
                            PmalyDymek.gameObject.SetActive(false);
                        }

                    }
                }

            }

        }


    }
}
