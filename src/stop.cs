/*
 * Drives the static flags of pingtai_Contorl (move, upanddonw, dir) from two sources. Each frame a
 * leftward raycast starts motion when it hits something on layer while dir is -1 and the platform
 * is stopped. Trigger contacts stop it: move is cleared when the pingtaidibu object enters, or
 * when this object is itself named "down".
 */
using UnityEngine;

public class stop : MonoBehaviour
{
    RaycastHit2D leftHit;
    public LayerMask layer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // The ray starts 1.5 units right and 0.75 up from this object and reaches 4 units left,
       // checking only the layers in layer.
       leftHit = Raycast(new Vector2(1.5f , 0.75f), Vector2.left,4f, layer);
        Debug.Log("平台大小是" + pingtai_Contorl.dir);
        // The !move test lets this fire once per stop; dir is already -1 here, so only move and
        // upanddonw change.
        if (leftHit && pingtai_Contorl.dir==-1&&!pingtai_Contorl.move)
        {
            pingtai_Contorl.move = true;
            pingtai_Contorl.upanddonw = true;
            pingtai_Contorl.dir = -1;
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.name == "pingtaidibu")
        {
            pingtai_Contorl.move = false;
            pingtai_Contorl.upanddonw = true;
            pingtai_Contorl.dir = -1;
        }
        Debug.Log("进入方法了"+ collision.name);
        // This tests this object's own name, not the collider's, so on an object named "down"
        // every contact sets dir to 1 and upanddonw false. That overrides the pingtaidibu branch
        // above when both apply.
        if (gameObject.name.Equals("down"))
        {
            pingtai_Contorl.move = false;
            pingtai_Contorl.upanddonw = false;
            pingtai_Contorl.dir = 1;
        }            
    }

    

    /// <summary>
    /// Casts from this object's position plus offset and draws the ray in the Scene view, red on a
    /// hit and green on a miss.
    /// </summary>
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        //发出射线
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);
         
        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);


        return hit;
    }

}
