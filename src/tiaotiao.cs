/*
 * Drives a jumping enemy that walks left or right, bounces the player off it and is destroyed when
 * the player lands on it. Start schedules dong to fire the tiao animator trigger every interTime
 * seconds and caches the player's Rigidbody2D. FixedUpdate casts eight rays on the ground mask.
 * Foot and top rays detect a stomp, and the upper side rays and side rays report contact to
 * GameManger.reduce; the side rays also turn the enemy, under a 3 s lock. Update turns a
 * patrolling enemy after juli frames, derives DirValue from direction and moves the enemy in world
 * space.
 */
using UnityEngine;


public class tiaotiao : MonoBehaviour
{
    public float DirValue;

    public bool direction = true;
    private int cood = -1;
    public float speed;
    public LayerMask ground;
    float CreatTime;
    public int time;
    private bool js;
    [Range(0f, 600f)]
    [Header("固定长度调整")]
    public float juli;
    [Header("固定距离")]
    public bool isguidng;

    [Header("射线参数调整")]
    public float chang;
    public float Hei;
    public float L; public float R;
    [Header("跳跃的间隔时间")]
    public float interTime;//跳跃的间隔时间
    public float tiaoFore;
    public Animator animation;
    private bool suo;
    private bool cai;
    public bool dhzt;

    Rigidbody2D rigidbody2;
    // Start is called before the first frame update
    void Start()
    {
        // The first dong call comes 1 s after Start, then one every interTime seconds. The
        // Player-tagged object must exist at this point, because its body is cached only here.
        InvokeRepeating("dong", 1f, interTime);
        GameObject name = GameObject.FindGameObjectWithTag("Player");
        rigidbody2 = name.GetComponent<Rigidbody2D>();
    }


    void dong()
    {
        // Both branches fire the same trigger, so each tick fires it whatever dhzt holds; dhzt
        // only mirrors the parameter's value for the Inspector.
        dhzt = animation.GetBool("tiao");

        if (dhzt)
        {
            animation.SetTrigger("tiao");
        }
        else
        {
            animation.SetTrigger("tiao");
        }


    }
    void tiao()
    {

        // Only a DirValue of 1 or -1 applies a force. The x part is tiaoFore minus 280, mirrored
        // for -1, so tiaoFore 400 gives (120, 400) or (-120, 400).
        if (DirValue == 1)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector3(tiaoFore-280, tiaoFore));
        }
        if (DirValue == -1)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector3(-(tiaoFore - 280), tiaoFore));
        }

    }

   

    private void FixedUpdate()
    {

      
        RaycastHit2D LtopHit = Raycast(new Vector2(L, Hei), Vector3.up , chang, ground);//头上检测左
        RaycastHit2D RtopHit = Raycast(new Vector2(R, Hei), Vector3.up , chang, ground);//头上 检测右
        RaycastHit2D LleftHit = Raycast(new Vector2(L, 0), Vector3.left, chang, ground);//左检测左
        RaycastHit2D RleftHit = Raycast(new Vector2(R, 0), Vector3.right, chang, ground);//右检测右
        // The upper side rays are one unit shorter than the other rays, so chang 1.5 gives them a
        // length of 0.5.
        RaycastHit2D LUPHit = Raycast(new Vector2(L, Hei-0.2f), Vector2.left, chang-1, ground);//左边向上检测左
        RaycastHit2D RUPHit = Raycast(new Vector2(R, Hei-0.2f), Vector2.right, chang-1, ground);//右边向上检测右
        RaycastHit2D LdowmHit = Raycast(new Vector2(L, -Hei), Vector2.down, chang, ground);//脚下检测左
        RaycastHit2D RdowmHit = Raycast(new Vector2(R, -Hei), Vector2.down, chang, ground);//脚下检测右



        // Either foot ray landing on the player bounces him and destroys this enemy. cai marks
        // the bounce, so one contact of the foot or top rays bounces once and queues des once.
        if (LdowmHit && LdowmHit.collider.tag == "Player" && !cai)
        {
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f), ForceMode2D.Impulse);//弹起玩家
            Debug.Log("检测111111");
            Invoke("des", 0.2f);
        }
        if (RdowmHit && RdowmHit.collider.tag == "Player" && !cai)
        {//脚底碰撞，自爆
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f), ForceMode2D.Impulse);//弹起玩家
            Debug.Log("LTop");
            // Destruction is delayed so the bounce is applied first.
            Invoke("des", 0.2f);
        }
        if (LtopHit && LtopHit.collider.tag == "Player" && !cai)
        {////头上左边射线碰撞,自爆
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f), ForceMode2D.Impulse);//弹起玩家
            Debug.Log("LTop");
            Invoke("des", 0.1f);
        }
        if (RtopHit && RtopHit.collider.tag == "Player" && !cai)
        {////头上右边射线碰撞,自爆
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f), ForceMode2D.Impulse);//弹起玩家
            Debug.Log("LTop");

            Invoke("des", 0.1f);
        }
        //以上是头上检测


        if (LUPHit && LUPHit.collider.tag == "Player")
        {////地面左边上去左边射线碰撞
            // These calls have no cooldown, so a player held against an upper side ray triggers
            // reduce on every physics step.
            FindObjectOfType<GameManger>().reduce(1);
        }
        if (RUPHit && RUPHit.collider.tag == "Player")
        {////地面右边上去右边射线碰撞
            FindObjectOfType<GameManger>().reduce(-1);
        }
        //以上是地面左边或右边上去的检测

        if (LleftHit)
        {//左射线左侧碰撞
            // A side hit flips direction and sets suo. Until jie clears suo 3 s later, further
            // side hits leave direction alone: hits at 0 s and 1 s turn the enemy once, and a hit
            // at 3.5 s turns it again.
            if (direction && !suo)
            {
                direction = false;
                suo = true;
                Invoke("jie", 3f);
            }
            else
            {
                if (!suo)
                {
                    direction = true;
                    suo = true;
                    Invoke("jie", 3f);
                }

            }

            if (LleftHit.collider.tag == "Player")
            {//左射线左侧碰撞
                FindObjectOfType<GameManger>().reduce(1);
                Debug.Log("检测111111");
            }
        }

        if (RleftHit)
        {//右射线右侧碰撞
            if (direction && !suo)
            {
                direction = false;
                suo = true;
                Invoke("jie", 3f);
            }
            else
            {
                if (!suo)
                {
                    direction = true;
                    suo = true;
                    Invoke("jie", 3f);
                }
            }
            if (RleftHit.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(-1);
                return;
            }
        }

       
    }
    private void jie()
    {
        suo = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (js)
        {
            CreatTime = 2;
            CreatTime -= Time.deltaTime;
        }
        if (isguidng)
        {
            // time counts Update frames, not seconds, so a patrol leg depends on the frame rate:
            // juli 120 lasts about 2 s at 60 fps and 1 s at 120 fps.
            time++;

            // Turns once the frame count reaches juli, also for a non-integer juli.
            if (time >= juli)
            {
                if (direction)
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
        // direction true gives DirValue -1, so the sprite is drawn with flipX set and moves toward
        // -x; false gives DirValue 1 and movement toward +x.
        if (DirValue == -1)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime, Space.World);

    }
    void value()
    {
        if (direction)
        {
            DirValue = -1;
        }
        else
        {
            DirValue = 1;
        }
    }
    void des()
    {
        // The sound starts before Destroy, which removes the enemy at the end of the frame.
        FindObjectOfType<Music>().Play_Music(0);
        Destroy(gameObject);
    }
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A collider tagged qiangti flips direction on every contact, without the suo lock used by
        // the side rays.
        if (collision.collider.tag == "qiangti")
        {
            if (direction)
            {
                direction = false;
            }
            else
            {
                direction = true;
            }

        }
    }
}
