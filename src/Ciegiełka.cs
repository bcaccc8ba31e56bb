/*
 * Destroys its own game object when a collider tagged Wizja enters its trigger.
 */
using UnityEngine;

public class Ciegiełka : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Wizja")
        {
            Destroy(gameObject);
        }
    }
}
