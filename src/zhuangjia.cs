/*
 * Moves an armoured enemy back and forth that takes several stomps to destroy. FixedUpdate casts
 * rays like tankMove's, but its body rays start at centre height and reuse chang. Update applies
 * the resulting direction to movement. The player's Rigidbody2D comes from the player field set in
 * the Inspector, which must be assigned before Start.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

public class zhuangjia : MonoBehaviour
{
    public float DirValue;
    public bool direction = true;
    public float speed;

    public LayerMask ground;

    [Header("射线参数调整")]
    //adjust the ray parameters
   
    public float chang;
    public float Hei;
    public float L;
    public float R;
    

    

    //zhuangjia
    public GameObject player;
    private Rigidbody2D rigidbody2;
    [Header("装甲怪的血量")]
    public float xue;
    // cai gates the stomps to one per 0.5 s, as on zhuangjia1.
    private bool cai = true;
   
    void Start()
    {
        rigidbody2 = player.GetComponent<Rigidbody2D>();
       
    }

    void FixedUpdate() 
    {
        RaycastHit2D LTop = Raycast(new Vector2(L, Hei), Vector2.up, chang, ground);
        RaycastHit2D RTop = Raycast(new Vector2(R, Hei), Vector2.up, chang, ground);

        RaycastHit2D LBottom = Raycast(new Vector2(L, 0), Vector2.left, chang, ground);
        RaycastHit2D RBottom = Raycast(new Vector2(R, 0), Vector2.right, chang, ground);

        RaycastHit2D rayUpDirON = Raycast(new Vector2(L, Hei), Vector2.left, chang, ground);
        RaycastHit2D rayDownDirON = Raycast(new Vector2(R, Hei), Vector2.right, chang, ground);



        // Unlike the side rays, the top rays do not check the Player tag, so anything on the
        // ground layer above the head counts as a stomp.
        if (LTop && cai)
        {
            cai = false;
            Invoke("caiF", 0.5f);
            // xue counts the stomps the enemy survives. Example with xue 2: the first two stomps
            // bounce the player and bring xue to 0, and the third bounces the player and destroys
            // the enemy 0.2 s later.
            if (xue != 0)
            {
                rigidbody2.AddForce(new Vector3(0, 5.3f , 0), ForceMode2D.Impulse);
                xue--;
            }
            else 
            {
                rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                Debug.Log("LTop");
                Invoke("des", 0.2f);
            }
        }

        // If the left ray fired it already cleared cai, so a single step never counts both top
        // rays.
        if (RTop && cai)
        {
            cai = false;
            Invoke("caiF", 0.5f);
            if (xue != 0)
            {
                rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                xue--;
            }
            else
            {
                rigidbody2.AddForce(new Vector3(0, 5.3f, 0), ForceMode2D.Impulse);
                Debug.Log("LTop");
                Invoke("des", 0.2f);
            }
        }

        if (rayUpDirON && rayUpDirON.collider.tag=="Player")
        {
            FindObjectOfType<GameManger>().reduce(1);
        }

        if (rayDownDirON && rayDownDirON.collider.tag == "Player")
        {
            FindObjectOfType<GameManger>().reduce(-1);
        }


        // A hit on the left ray turns the enemy right and one on the right ray turns it left, so a
        // wall still within reach after the turn does not flip it back.
        if (LBottom)
        {

            direction = false;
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
            direction = true;
            
        }
    }
    void des()
    {
        Destroy(this.gameObject);
    }
    void caiF()
    {
        cai = true;
    }
    void Update()
    {
        value();
        // Moves speed units per second along local x; this class does not flip the sprite.
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime);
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
    /// Any collision reverses the enemy, whatever was hit.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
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
}
