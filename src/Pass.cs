/*
 * Sets the static GameUI.tip when a collider tagged Player enters this trigger, and GameUI shows
 * that text on its next Update.
 */
using UnityEngine;

public class Pass : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag =="Player")
        {
            Debug.Log("过关111");
            GameUI.tip = "过关";
        }
    }
}
