/*
 * Casts a long ray to the right every frame. On the second frame with a hit on layer, it calls
 * 血量.dead3, sets GameOver.isshenyuan and calls GameManger.sansuo. The frame count is a static
 * field, shared by every instance and kept across scene loads.
 */
using UnityEngine;

public class 深渊 : MonoBehaviour
{
    public LayerMask layer;
    RaycastHit2D lfoot;
     public static int dead;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The ray starts 0.49 units right of this object and extends 1300 units right.
        lfoot = Raycast(new Vector2(0.49f, 0),Vector2.right, 1300f,layer);
        
        if (lfoot )
        {
            if(dead==1)
            {
                FindObjectOfType<血量>().dead3();
                GameOver.isshenyuan = true;
                FindObjectOfType<GameManger>().sansuo();
                Debug.Log("调用血量方法死亡");
            }
            // dead keeps growing on every hit frame, so the calls above run only once unless it is
            // reset elsewhere.
            dead++;
            
        }
        
    }
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length,LayerMask layer)
    {
        //发出射线
        Vector2 pos = transform.position;
       
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);


        return hit;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        
    }

    
}
