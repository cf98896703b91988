/*
 * Drives a walking enemy that patrols, turns at walls, can be stomped and hurts the player on side
 * contact. FixedUpdate reads six rays from the enemy's position and sets direction, suo and cai
 * from them. Update turns direction into DirValue, flips the sprite (which Tank子弹 reads to aim)
 * and moves the object. Start looks the player up by tag, so an object tagged Player must exist by
 * then.
 */
using UnityEngine;

public class tankMove : MonoBehaviour
{
    /// <summary>
    /// Turn lock, set when a body ray flips direction and cleared by jie 0.1 s later. A wall seen
    /// over several physics steps therefore causes one turn, not one per step.
    /// </summary>
    private bool suo;
    //obtain the move direction
    public float DirValue;
    public bool direction = true;
    public float speed;

    //image direction -1 is left 1 is right
    [Header("初始图片方向")]
    public int imgfx = -1;
    public LayerMask ground;
   
    public bool cai;
    private int cood = -1;

    [Header("射线参数调整")]
    //adjust the ray parameters
    
    public float chang;
    public float Hei;
    public float L;
    public float R;

    //adjust body ray parameters
    [Header("身体射线参数调整")]
    public float STchang;
    public float STHei;




    //tank
    public GameObject player;
    private Rigidbody2D rigidbody2;
    [Header("的血量")]
    public float xue;
    public static float zddir; //提供一个方向给子弹
   
    //shidi
    private float CreatTime;
    public int time;
    bool js = false;
    [Range(0, 600)]
    [Header("固定长度调整")]
    public float juli;
    [Header("固定距离")]
    public bool isguidng;

    void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        rigidbody2 = player.GetComponent<Rigidbody2D>();
        


    }

    void FixedUpdate()
    {
        // All six rays use the ground mask, so the Player tag checks below only succeed if the
        // player's layer is included in ground.
        RaycastHit2D LTop = Raycast(new Vector2(L, Hei), Vector2.up, chang, ground);
        RaycastHit2D RTop = Raycast(new Vector2(R, Hei), Vector2.up, chang, ground);

        RaycastHit2D LBottom = Raycast(new Vector2(L,STHei), Vector2.left, STchang, ground);
        RaycastHit2D RBottom = Raycast(new Vector2(R,STHei), Vector2.right, STchang, ground);

        RaycastHit2D rayUpDirON = Raycast(new Vector2(L, Hei), Vector2.left, chang, ground);
        RaycastHit2D rayDownDirON = Raycast(new Vector2(R, Hei), Vector2.right, chang, ground);
        
        
        // cai marks the stomp, so one landing bounces the player once and queues des once.
        if (LTop && LTop.collider.tag == "Player" && !cai)
        {
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
            Debug.Log("LTop");
            Invoke("des", 0.2f);
        }

        if (RTop && RTop.collider.tag == "Player" && !cai)
        {
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
            Debug.Log("LTop");
            Invoke("des", 0.2f);
        }

        // Contact on the head-height side rays calls GameManger.reduce with 1 from the left ray
        // and -1 from the right ray.
        if (rayUpDirON && rayUpDirON.collider.tag == "Player")
        {
            FindObjectOfType<GameManger>().reduce(1);
        }

        if (rayDownDirON && rayDownDirON.collider.tag == "Player")
        {
            FindObjectOfType<GameManger>().reduce(-1);
        }


        if (LBottom)
        {
            
            // Setting suo in the first branch makes the second branch fail in the same step;
            // without it the two ifs would flip direction and flip it straight back. Example:
            // direction true, suo false gives direction false, suo true, and the second if is
            // skipped.
            if (direction && !suo)
            {
                direction = false;
                suo = true;
                Invoke("jie", 0.1f);
            }
            if(!direction&&!suo)
            {
                direction = true;
                suo = true;
                Invoke("jie", 0.1f);
            }
            if (LBottom.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(1);
                Debug.Log("检测");
            }
        }

        if (RBottom)
        {
            if (RBottom.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(-1);
                Debug.Log("检测");
            }
            // If LBottom already turned the tank in this step, suo is set and this block does not
            // turn it back.
            if (direction && !suo)
            {
                direction = false;
                suo = true;
                Invoke("jie", 0.1f);
            }
            if (!direction && !suo)
            {
                direction = true;
                suo = true;
                Invoke("jie", 0.1f);
            }
            
        }
    }

    void Update()
    {
        if (js)
        {
            CreatTime = 2;
            CreatTime -= Time.deltaTime;
        }
       
        if (isguidng)
        {
            // Counted in frames; the tank turns once time reaches juli.
            time++;
            if (time >= juli)
            {
                if (direction == true)
                {
                    direction = false;
                    time = 0;
                }
                else
                {
                    direction = true;
                    time = 0;
                }

            }
        }

        

        value();
        
        // The sprite is flipped while the tank moves in the imgfx direction; with imgfx -1 that is
        // while walking left.
        if (DirValue == imgfx)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        // Moves speed units per second along local x; at speed 3 and 50 fps that is 0.06 per
        // frame.
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime);
    }
    void des()
    {
        Destroy(this.gameObject);
    }

    void jie()
    {
        suo = false;
    }

   



    /// <summary>
    /// Also writes the static zddir, which is shared by every tankMove, so it holds the direction
    /// of whichever tank ran value() last.
    /// </summary>
    void value()
    {
        if (direction == true)
        {
            zddir = -1;
            DirValue = -1;
        }
        else
        {
            zddir = 1;
            DirValue = 1;
        }
    }

 


    /// <summary>
    /// Casts from the current position plus offset and draws the ray in the Scene view, red on a
    /// hit and green otherwise, for tuning L, R, Hei and the lengths.
    /// </summary>
    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color colorS = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, colorS);
        return hit;
    }
}
