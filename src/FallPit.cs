/*
 * Makes a platform drop and vanish after the Player lands on it. The collision schedules fall
 * after dlTime seconds, which gives the body gravity and frees its constraints, and des after
 * desTime, which destroys it.
 */
using UnityEngine;

public class FallPit : MonoBehaviour
{
    Rigidbody2D rigi;

    public float dlTime=0.5f;
    public float desTime=1.3f;
    public bool coll;
    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        // Start overwrites any inspector values with 0.5 and 1.3 seconds.
        dlTime = 0.5f;
        desTime = 1.3f;
    }

    void Update()
    {
        
    }

    void fall()
    {
        rigi.gravityScale = 1;
        rigi.constraints = RigidbodyConstraints2D.None;

    }

    void des()
    {
        Destroy(this.gameObject);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag=="Player")
        {
            coll = true;
            Invoke("fall",dlTime);
            Invoke("des",desTime);
        }
    }
}
