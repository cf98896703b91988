/*
 * Runs an armoured enemy that walks, turns at walls, takes a set number of stomps and flashes
 * after each one. In FixedUpdate the top rays bounce the player and take health or destroy the
 * enemy. The body rays turn it under a JieTime lock, and the head-height side rays call
 * GameManger.reduce. Update handles the optional fixed-length patrol, the flashing through Defends
 * and NOshan, the sprite flip and movement. cai and suo are flags cleared by delayed Invoke calls,
 * and Start finds the player's Rigidbody2D by tag.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

public class zhuangjia1 : MonoBehaviour
{
    /// <summary>
    /// Seconds of flashing so far. It is reset only when it passes 1.5 s, not by NOshan, so a later
    /// flash continues from where the previous one stopped.
    /// </summary>
    private float timeSpentInvincible;
    public float DirValue;
    private bool direction = true;
    public float speed;
    /// <summary>
    /// Seconds the turn lock suo stays set after a body ray turns the enemy.
    /// </summary>
    public float JieTime=0.5f;
    private bool suo;
    
    public LayerMask ground;
    [Range(0, 600)]
    [Header("固定长度调整")]
    public float juli;
    [Header("固定距离")]
    public bool isguidng;
    private bool cai=true;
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

    //ZHUANGJIA
    private int cood = -1;
    public GameObject player;
    private Rigidbody2D rigidbody2;
    [Header("装甲怪的血量")]
    public float xue;
    /// <summary>
    /// Flashing flag, set by a counted stomp and cleared by NOshan.
    /// </summary>
    private bool shan;

    //shidi
    private float CreatTime;
    public int time;
    bool js=false;
    void Start()
    {
        cai = true;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        rigidbody2 = player.GetComponent<Rigidbody2D>();
        
    }

    void FixedUpdate() 
    {
        RaycastHit2D LTop = Raycast(new Vector2(L, Hei), Vector2.up, chang, ground);
        RaycastHit2D RTop = Raycast(new Vector2(R, Hei), Vector2.up, chang, ground);

        RaycastHit2D LBottom = Raycast(new Vector2(L,STHei), Vector2.left, STchang, ground);
        RaycastHit2D RBottom = Raycast(new Vector2(R,STHei), Vector2.right, STchang, ground);

        RaycastHit2D rayUpDirON = Raycast(new Vector2(L, Hei), Vector2.left, chang, ground);
        RaycastHit2D rayDownDirON = Raycast(new Vector2(R, Hei), Vector2.right, chang, ground);




        if (LTop)
        {
            if (xue != 0)
            {
                if (LTop.collider.tag=="Player")
                {
                    // This impulse is applied in every physics step in which the ray touches the
                    // player. A counted stomp adds a second impulse, so that step pushes up with
                    // 10.6 in total.
                    rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                    if (cai==true)
                    {
                        shan = true;
                        rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                        // Example with xue 3 and stomps at least 0.5 s apart: xue drops to 2, 1,
                        // 0, and the fourth stomp reaches the else branch and destroys the enemy
                        // after 0.2 s.
                        xue--;
                        cai =false ;
                        Invoke("caiF", 0.5f);
                        Debug.Log("减血执行几次");
                    }
                }
            }
            else if(LTop.collider.tag=="Player")
            {
                rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                Debug.Log("LTop");
                Invoke("des", 0.2f);
            }
            Debug.Log("减血执行几次");
        }

        if (RTop)
        {
            if (xue != 0)
            {
                if (RTop.collider.tag == "Player")
                {
                    rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                    if (cai == true)
                    {
                        shan = true;
                        rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                        xue--;
                        cai = false;
                        Invoke("caiF", 0.5f);
                        Debug.Log("减血执行几次");

                    }
                }

                Debug.Log("减血执行几次");
            }
            else if(RTop.collider.tag=="Player")
            {
                rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                Debug.Log("LTop");
                Invoke("des", 0.2f);
            }
        }

        if (rayUpDirON&&rayUpDirON.collider.tag=="Player")
        {
            FindObjectOfType<GameManger>().reduce(1); 
        }

        if (rayDownDirON && rayDownDirON.collider.tag=="Player")
        {
            FindObjectOfType<GameManger>().reduce(-1);
        }


        if (LBottom)
        {
            if (direction &&!suo)
            {
                direction = false;
                suo =true;
                // Once the first branch sets suo, the second if cannot undo the turn in the same
                // step.
                Invoke("jie", JieTime);
            }
            if (!direction&&!suo)
            {
                direction = true;
                suo = true;
                Invoke("jie", JieTime);
            }
            if (LBottom.collider.tag=="Player")
            {
                FindObjectOfType<GameManger>().reduce(1);
                Debug.Log("检测");
            }
            
            
        }

        if (RBottom)
        {
            if (RBottom.collider.tag=="Player")
            {
                FindObjectOfType<GameManger>().reduce(-1);
                Debug.Log("检测");
            }
            // suo set by LBottom earlier in the step also blocks this turn, so both rays hitting
            // at once give one turn.
            if (direction && !suo)
            {
                direction = false;
                suo=true;
                Invoke("jie", JieTime);
            }
            if (!direction && !suo)
            {
                direction = true;
                suo = true;
                Invoke("jie", JieTime);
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
        
        // time counts frames, not seconds, so patrol length depends on frame rate; the turn
        // happens once time reaches juli, also for a non-integer juli.
        if (isguidng)
        {
            time++;
            if (time >= juli)
            {
                if (direction==true)
                {
                    direction= false;
                    time = 0;
                }else
                {
                    direction=true;
                    time = 0;
                }
       
            }
        }
        // Invoke is queued every frame while shan is true; the first queued NOshan runs about 1 s
        // after flashing began and ends it.
        if (shan)
        {
            Defends();
            Invoke("NOshan",1);
           
        }
        value();
        
        // The sprite is flipped while walking left.
        if (DirValue==-1)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime);
    }

    void caiF()
    {
        cai = true;
    }

    void jie()
    {
        suo = false;
    }

    public void Defends()
    {
        timeSpentInvincible +=Time.deltaTime;
        if (timeSpentInvincible < 1.5f)
        {
            // Visibility follows a 0.3 s cycle and is hidden while the remainder is at most 0.1.
            // Example: 0.35 s gives 0.05 (hidden), 0.5 s gives 0.2 (shown).
            float invincibleTimerTemp = timeSpentInvincible % 0.3f;
            gameObject.GetComponent<SpriteRenderer>().enabled = invincibleTimerTemp > 0.1f;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            timeSpentInvincible = 0f;
          
        }
    }
    void des()
    {
        Destroy(this.gameObject);
    }
    void NOshan()
    {
        shan = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// direction true gives -1 (left), false gives +1 (right).
    /// </summary>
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

   




    /// <summary>
    /// Casts from position plus offset and draws the ray red on a hit, green otherwise.
    /// </summary>
    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color colorS = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, colorS);
        return hit;
    }




    private void OnCollisionEnter2D(Collision2D collision)
    {
        
    }
}
