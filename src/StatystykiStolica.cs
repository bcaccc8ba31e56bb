using UnityEngine;

/// <summary>
/// What the capital has built and researched: research level per unit kind, which unit buildings
/// stand, income from buildings, and whether the trade and research buildings are built.
/// </summary>
public class StatystykiStolica : MonoBehaviour
{
    public int[] ulepszenie;
    public bool[] jednostka;
    public int bonusZloto;
    public int bonusDrewno;
    public int bonusZelazo;
    public bool wymianaZasobow;
    public bool ulepszeniaActive;
}
