/*
 * Marks an enemy zone clear on the first frame when none of its armies is both active and alive;
 * this code never sets clear back to false. upgrade switches on further armies from index 2.
 */
using UnityEngine;

public class StrefyPrzeciwnikow : MonoBehaviour
{
    public NeutralArmii[] armieWStrefie;
    public bool clear;
    private bool sprawdzanie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        sprawdzanie = false;
        for(int i = 0; i < armieWStrefie.Length; i++)
        {
            if(armieWStrefie[i].gameObject.activeSelf == true && armieWStrefie[i].zyje == true)
            {
                sprawdzanie = true;
            }
        }

        if(sprawdzanie == false)
        {
            clear = true;
        }
    }

    public void upgrade(int numerek)
    {
        // numerek is the number of armies switched on, starting at index 2; numerek 2 activates
        // indexes 2 and 3.
        for(int i = 2, u = numerek + 2; i < u; i++)
        {
            armieWStrefie[i].gameObject.SetActive(true);
            Debug.Log("Ulepszono");
        }
    }
}
