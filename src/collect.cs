/*
 * Destroys any object tagged collect that collides with this one and adds one to the static
 * GameUI.collectNum, which GameUI shows.
 */
using UnityEngine;

public class collect : MonoBehaviour
{
    void Start()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag =="collect")
        {
            Debug.Log("++！");
            Destroy(collision.gameObject);
            GameUI.collectNum += 1;
        }
    }

    void Update()
    {
        
    }
}
