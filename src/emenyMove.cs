/*
 * Patrols an enemy along x and handles its contacts with the player through six rays, cast each
 * physics step against the ground mask. Two upward rays detect a stomp: the player is bounced, and
 * 0.2 s later des calls Music.Play_Music(0) and destroys the enemy. Sideways rays that reach the
 * player call GameManger.reduce, and body rays that hit anything reverse the patrol, with suo
 * holding the turn for one second. Update turns direction into DirValue, mirrors the sprite and
 * moves the enemy.
 */
using UnityEngine;

public class emenyMove : MonoBehaviour
{
    public bool direction = true;
    bool suo;
    public float DirValue;
    public float speed;
    [Header("初始图片方向")]
    public int imgfx = -1;

    public LayerMask ground;

    public bool cai;
    [Header("射线参数调整")]
    public float chang;
    public float Hei;
    public float L;
    public float R;

    [Header("身体射线参数调整")]
    public float STchang;
    public float STHei;

    public GameObject player;
    Rigidbody2D rigidbody2;

    [Header("装甲怪的血量")]
    public float xue;

    void Start()
    {
        // player must be assigned in the inspector; its Rigidbody2D receives the stomp impulse.
        rigidbody2 = player.GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        // Ray origins are offsets from the enemy's position: L and R set x, Hei and STHei set
        // height, and chang and STchang set length. hL and hR start 0.2 below Hei.
        RaycastHit2D hit= Raycast(new Vector2(L,Hei), Vector2.up, chang, ground);
        RaycastHit2D hitR= Raycast(new Vector2(R,Hei), Vector2.up, chang, ground);
        RaycastHit2D hiLL = Raycast(new Vector2(L,STHei), Vector2.left, STchang, ground);
        RaycastHit2D hiRR = Raycast(new Vector2(R,STHei), Vector2.right, STchang, ground);

        RaycastHit2D hL = Raycast(new Vector2(L,Hei-0.2f),Vector2.left, chang, ground);
        RaycastHit2D hR = Raycast(new Vector2(R,Hei-0.2f), Vector2.right, chang, ground);



        // cai marks the stomp, so one landing bounces the player once and queues des once.
        if (hit && hit.collider.tag=="Player" && !cai)
        {
            cai = true;
            rigidbody2.AddForce(new Vector3(0,5.3f,0),ForceMode2D.Impulse);

            Debug.Log("LTop");
            Invoke("des", 0.2f);
        }
        if (hitR && hitR.collider.tag == "Player" && !cai)
        {
            cai = true;
            rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
            Debug.Log("LTop");
            Invoke("des", 0.2f);
        }

        if (hL && hL.collider.tag == "Player")
        {
            // The argument is 1 for hits on the left rays and -1 for hits on the right. A player
            // in range of both hL and hiLL gets reduce called twice in one step.
            FindObjectOfType<GameManger>().reduce(1);

        }
        if (hR && hR.collider.tag == "Player")
        {
            

            FindObjectOfType<GameManger>().reduce(-1);

        }



        if (hiLL)
        {
            

            // suo blocks further turns until jie clears it one second later, so a ray that keeps
            // hitting a wall turns the enemy once rather than every step.
            if (direction ==true &&suo==false)
            {
                
                direction = false;
                suo = true;
                Invoke("jie",1f);
            }
            else if(direction==false&&suo==false) 
            {
                
                direction = true;
                suo = true;
                Invoke("jie", 1f);
            }

            if (hiLL.collider.tag == "Player")
            {

                FindObjectOfType<GameManger>().reduce(1);
                Debug.Log("检测");

            }


        }

        if (hiRR)
        {
            if (hiRR.collider.tag == "Player")
            {

                FindObjectOfType<GameManger>().reduce(-1);
                Debug.Log("检测");
            }

            if (direction == true && suo == false)
            {
                direction = false;
                suo = true;
                Invoke("jie", 1f);

            }
            else if (direction == false && suo == false)
            {
                direction = true;
                suo = true;
                Invoke("jie", 1f);
            }

        }
    }

    void des()
    {
        FindObjectOfType<Music>().Play_Music(0);
        Destroy(this.gameObject);
    }

    void Update()
    {

        value();

        // Example: with imgfx = -1, direction true gives DirValue -1 and flipX true, and direction
        // false gives 1 and flipX false. DirValue is a float but holds only -1 or 1 here, so the
        // exact comparison works.
        if (DirValue==imgfx)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;

        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;

        }

        transform.Translate(Vector3.right*DirValue*speed*Time.deltaTime);

    }

    void jie()
    {
        suo = false;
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
        // Any collision, whatever its tag and regardless of suo, reverses direction.
        if (direction == true )
        {
            direction = false;

        }
        else
        {
            direction = true;

        }
    }

    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }
}
