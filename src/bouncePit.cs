/*
 * Launches the player straight up at foce when it collides with this object, replacing any
 * horizontal speed. Start caches the Rigidbody2D of the object tagged Player, which must exist at
 * that point.
 */
using UnityEngine;

public class bouncePit : MonoBehaviour
{
    Rigidbody2D rigi;
    public float foce;
    
    void Start()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("Player");
        rigi = gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag =="Player")
        {
            Debug.Log("跳跳");
            rigi.velocity = Vector3.up * foce;
        }
    }
}
