/*
 * Moves an enemy at a fixed speed of 3 and turns it on contact, using two short rays ahead of and
 * behind the body. zui runs every frame. It moves first, then casts the rays, may steer toward the
 * player when neither ray hits, and flips cood for each ray that meets the wall or player layer.
 */
using UnityEngine;

public class enemy : MonoBehaviour
{
    private int cood = 1;
    public player player;

    public GameObject play;
    public LayerMask layer;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
        zui();
        

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
    }
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }


    public void zui()
    {
        // Layer numbers are looked up by name; a name with no layer gives -1, which no collider's
        // layer equals.
        int wall = LayerMask.NameToLayer("wall");
        int player = LayerMask.NameToLayer("player");
        transform.Translate(Vector3.left * 3 * cood * Time.deltaTime);
       float a2 = this.transform.localScale.x;
        Vector2 direction2 = new Vector2(a2,0);

        // The ray direction follows localScale.x, so a negative x scale casts both rays the other
        // way; the left ray points opposite the right one, out of the body.
        RaycastHit2D right = Raycast(new Vector2(0.6f, 0), direction2, 0.2f, layer);

      

        RaycastHit2D left=Raycast(new Vector2(-0.4f, 0), -direction2, 0.2f, layer);

        // x compares the two positions after truncation toward zero, so it is 0 when both lie in
        // the same whole-unit band; an enemy at 0.5 and a player at -0.5 both truncate to 0, so
        // that band spans -1 to 1.
        var x = (int)transform.position.x - (int)play.transform.position.x;
        var y = transform.position.x - play.transform.position.x;

        // Chasing needs both rays clear, the same band and the player's iskong set. The sign of y
        // then picks cood: an enemy at 5.7 and a player at 5.2 give y = 0.5 and cood 1, which
        // moves toward -x when the enemy is unrotated.
        if (!left&&!right)
        {
            if (x == 0)
            {
                if (FindObjectOfType<player>().iskong)
                {
                    Debug.Log("到达追踪条件");
                    if (y > 0 && !right && !left)
                    {
                        cood = 1;
                    }


                    if (y < 0 && !right && !left)
                    {
                        cood = -1;
                    }
                }
            }
        }


        // The left and right checks run independently, so if both rays hit walls in one frame,
        // cood flips twice and ends unchanged.
        if (left)
        {
            if (left.collider.gameObject.layer == wall)
            {
                if (cood == 1)
                {
                    cood = -1;
                }
                else
                {
                    cood = 1;
                }
                
            }
            if (left.collider.gameObject.layer == player)
            {
               
                   FindObjectOfType<player>().jianxue();
                if (cood == 1)
                {
                    cood = -1;
                }
                else
                {
                    cood = 1;
                }
            }
        }

        if (right)
        {
            if (right.collider.gameObject.layer == wall)
            {
                if (cood == 1)
                {
                    cood = -1;
                }
                else
                {
                    cood = 1;
                }

            }
            if (right.collider.gameObject.layer == player)
            {
               
                    FindObjectOfType<player>().jianxue();
                if (cood == 1)
                {
                    cood = -1;
                }
                else
                {
                    cood = 1;
                }
            }
        }
        

    }
}
