using UnityEngine;

/// <summary>
/// Combat marker: jest becomes true once the unit currently acting touches a marker flagged as
/// target.
/// </summary>
public class ZnacznikWalki : MonoBehaviour
{
    public ManadzerWalki walka;
    public bool jest;
    public bool target;
    // Start is called before the first frame update
    void Start()
    {
        walka = FindObjectOfType<ManadzerWalki>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only the unit ManadzerWalki names as obecnaJednostka counts; other units passing through are
    /// ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Jednostka" && target)
        {              
            if(collision.GetComponent<OddziałJednostek>() == walka.obecnaJednostka)
            {               
                jest = true;
            }
            
        }
    }
}
