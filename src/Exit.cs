/*
 * Logs every trigger entry and quits the application when the entering collider is tagged Player.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("退出了");
        if (collision.tag=="Player")
        {
            Application.Quit();
        }
    }
}
