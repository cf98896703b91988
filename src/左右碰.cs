/*
 * Moves a Rigidbody2D sideways by rebuilding its velocity every frame from speed and dir, and
 * flips dir on colliding with DB-left or DB-right.
 */
using UnityEngine;

public class 左右碰 : MonoBehaviour
{
    // Start is called before the first frame update
   

    private Rigidbody2D rigi;
    public float chuftime=2f;
    public float speed;
    public int dir=1;
    void Start()
    {
        rigi=GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Because this runs every frame, it overrides other horizontal forces and also sets the
        // vertical velocity to zero.
        rigi.velocity = Vector2.left*speed*dir;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag== "Player")
        {
           
        }
        if (collision.collider.name == "DB-left")
        {
            // dir -1 makes the velocity point right, away from DB-left; dir 1 below sends it left
            // again.
            dir = -1;
           
        }
        if(collision.collider.name == "DB-right")
        {
            dir = 1;
           
        }
        
    }
    void xia()
    {
        rigi.velocity =Vector2.left*-speed;
    }
    void shang()
    {
        rigi.velocity = Vector2.left*speed;
    }
    /// <summary>
    /// The new speed takes effect on the next Update, since velocity is rebuilt every frame.
    /// </summary>
    public void dier()
    {
        speed = 15f;
    }

}
