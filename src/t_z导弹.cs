/*
 * Moves a Rigidbody2D horizontally between colliders named DB-left and DB-right, starting at speed
 * leftward (times dir). Touching either one stops it, and after chuftime seconds Invoke restarts
 * it away from that collider.
 */
using UnityEngine;

public class t_z导弹 : MonoBehaviour
{
    // Start is called before the first frame update
    public int dir=1;

    private Rigidbody2D rigi;
    public float chuftime=2f;
    public float speed;
    void Start()
    {
        rigi=GetComponent<Rigidbody2D>();
        // Example: speed 5 and dir 1 give a start velocity of (-5, 0); dir -1 starts it rightward
        // instead.
        rigi.velocity = Vector2.left*speed*dir;
    }

    // Update is called once per frame
    void Update()
    {
        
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
            Debug.Log("pendaole");
            rigi.velocity = Vector2.zero;
            Invoke("xia", chuftime);
        }
        if(collision.collider.name == "DB-right")
        {
            Debug.Log("pendaole2222222222222");
            rigi.velocity = Vector2.zero;
            Invoke("shang", chuftime);
        }
        
    }
    void xia()
    {
        // Vector2.left times -speed points right, away from DB-left; shang points left, away from
        // DB-right. Neither uses dir.
        rigi.velocity =Vector2.left*-speed;
    }
    void shang()
    {
        rigi.velocity = Vector2.left*speed;
    }
    

}
