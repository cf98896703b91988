/*
 * Logs a message when a collider tagged Player enters this trigger, and does nothing else.
 */
using UnityEngine;

public class PrickPit : MonoBehaviour
{
    public GameObject player;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag =="Player")
        {
            Debug.Log("你踩到了尖刺");
        }
    }
}
