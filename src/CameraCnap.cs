/*
 * Keeps the object at its parent's position, snapped to a 1/pixPerUnit grid in x and y.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;

public class CameraCnap : MonoBehaviour
{
    public float pixPerUnit = 16;
    void LateUpdate()
    {
        // With 16, a parent x of 1.03 becomes 1.0.
        transform.position = new Vector3(Mathf.Round(transform.parent.position.x * pixPerUnit) / pixPerUnit, Mathf.Round(transform.parent.position.y * pixPerUnit) / pixPerUnit, transform.parent.position.z);
    }
}
