using UnityEngine;

/// <summary>
/// Glides toward the last left-click at speed units per second.
/// </summary>
public class PlayerControll : MonoBehaviour
{
    public Vector3 target;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        target = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        // Z is flattened so the 2D object never drifts off the camera plane.
        target.z = 0;
        transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
    }
}
