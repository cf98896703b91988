/*
 * Moves an enemy along world x at speed. It chases the player when one of its 4-unit side rays on
 * the ground mask reaches them, and otherwise bounces off Brick colliders. Update derives DirValue
 * before DecidePos and judgeHit run, and those read rays cast in earlier frames. A player first
 * seen by a ray therefore changes the movement only a few frames later.
 */
using UnityEngine;

public class TraceEmeny1 : MonoBehaviour
{
    // Start is called before the first frame update
    public float DirValue;
    public float speed;
    public bool coll;
    public bool SamePanle;
    public bool rangePlane;
    /// <summary>
    /// true means moving left: value turns it into DirValue -1.
    /// </summary>
    public bool direction = true;
    public GameObject player;
    public LayerMask ground;
    RaycastHit2D leftHit, RightHit;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        DecidePlane();
        value();

        DecidePos();
        range();
        judgeHit();
        leftHit = Raycast(new Vector2(-0.8f, 0f), Vector2.left, 4f, ground);
        RightHit = Raycast(new Vector2(0.8f, 0f), Vector2.right, 4f, ground);
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime, Space.World);
    }
    //Raycast 参数有射线起始位置，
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
        // The left ray takes priority: if it hits anything other than the player, SamePanle is
        // false even when the right ray sees the player.
        if (leftHit)
        {
            if (leftHit.collider.tag == "Player")
            {

                SamePanle = true;

            }
            else
            {
                SamePanle = false;
            }

        }
        else if (RightHit)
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
    void DecidePos()//碰撞检测向左向右方向追踪 
    {

        // Only while the player is in sight; otherwise the last direction, including one set by a
        // brick bounce, is kept.
        if (SamePanle == true)
        {
            if (player.transform.position.x < transform.position.x)
            {
                direction = true;
            }
            else
            {
                direction = false;
            }

        }

    }

    void value()
    {
        if (direction == true)
        {
            DirValue = -1;

        }
        else
        {
            DirValue = 1;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        // A brick reverses the direction, but while SamePanle stays true DecidePos points it back
        // at the player on a later frame.
        if (collision.collider.tag == "Brick")
        {
            //的原来碰撞砖块的径反向
            if (direction == true)
            {
                direction = false;
                coll = true;
            }
            else
            {
                direction = true;
                coll = true;
            }


        }




    }
}
