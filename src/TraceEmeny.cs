/*
 * Moves an enemy back and forth and turns it toward the player when a 4-unit side ray sees the
 * player. Each Update, judgeHit reads the previous frame's rays to set SamePanle, DecidePos uses
 * SamePanle to aim direction, value turns direction into DirValue, and the object moves by
 * DirValue. Touching a Brick reverses direction.
 */
using UnityEngine;
using static UnityEngine.UI.Image;

public class TraceEmeny : MonoBehaviour
{
    public float DirValue;
    public float speed;
    public bool direction = true;
    public bool coll;
    public bool SamePanle;
    public bool rangePlane;

    public GameObject player;
    public LayerMask ground;

    RaycastHit2D leftHit;
    RaycastHit2D RightHit;
   
    void Start()
    {
        
    }

    void Update()
    {
        // Order matters here. value runs before DecidePos, and judgeHit runs before the new casts.
        // As a result, a turn toward the player moves the enemy only from the next frame, and
        // SamePanle lags one frame behind the rays.
        DecidePlane();
        value();
        DecidePos();
        range();
        judgeHit();
        leftHit = Raycast(new Vector2(-0.8f,0), Vector2.left, 4, ground);
        RightHit = Raycast(new Vector2(0.8f, 0), Vector2.right, 4, ground);
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime);
    }

    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }

    void judgeHit()
    {
        // The left ray takes priority: if it hits anything that is not the player, SamePanle is
        // false even when the right ray sees the player.
        if(leftHit)
        {
            if(leftHit.collider.tag =="Player")
            {
                SamePanle = true;
            }else
            {
                SamePanle = false;
            }
        }else if(RightHit)
        {
            if (RightHit.collider.tag == "Player")
            {
                SamePanle = true;
            }
            else
            {
                SamePanle = false;
            }
        }
        else
        {
            SamePanle = false;
        }
    }

    void range()
    {
       

    }

    void DecidePlane()
    {

       
    }

    void DecidePos()
    {
        if (SamePanle)
        {
            if (player.transform.position.x < transform.position.x)
            {
                direction = true;
            }
            else
                direction = false;
        }
    }

    void value()
    {
        if (direction)
        {
            DirValue = -1;
        }
        else
            DirValue = 1;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A Brick reverses direction, but while SamePanle is true DecidePos overrides this on the
        // next frame.
        if(collision.collider.tag == "Brick")
        {
            if(direction == true)
            {
                direction = false;
                coll=true;
            }else
            {
                direction = true;
                coll = true;
            }
        }
    }
}
