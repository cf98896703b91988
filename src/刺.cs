/*
 * Moves a spike up and down between triggers named DB-up and DB-down, starting upward at speed.
 * Touching either marker stops it, and after chuftime seconds Invoke restarts it away from that
 * marker. Touching the player calls GameManger.reduce(1).
 */
using UnityEngine;

public class 刺 : MonoBehaviour
{
    // Start is called before the first frame update

    private Rigidbody2D rigi;
    public float chuftime=2f;
    public float speed;
    void Start()
    {
        rigi=GetComponent<Rigidbody2D>();
        rigi.velocity = Vector2.up*speed;
    }

  
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag== "Player")
        {
            FindObjectOfType<GameManger>().reduce(1);
        }
         if(collision.name == "DB-up")
        {
            rigi.velocity = Vector2.zero;
            // xia sets a downward velocity, away from DB-up; shang sends it back up from DB-down.
            Invoke("xia", chuftime);
        }
        if(collision.name == "DB-down")
        {
            rigi.velocity = Vector2.zero;
            Invoke("shang", chuftime);
        }
        
    }
    void xia()
    {
        rigi.velocity =Vector2.up*-speed;
    }
    void shang()
    {
        rigi.velocity = Vector2.up*speed;
    }
    

}
