/*
 * Moves a bullet horizontally in the static direction dir and removes it after its lifetime or on
 * any collision. Two upward rays from its head detect the player standing on it, which launches
 * the player and destroys the bullet. A collision with the player instead calls
 * GameManger.reduce(1).
 */
using UnityEngine;

public class 子弹 : MonoBehaviour
{
    public float speed=7.47f;
    public static int dir= -1;
    [Header("持续时间")]
    public float time=3.5f;
    private Rigidbody2D rigidbody2;
    [Header("射线参数调整")]
    public LayerMask ground;
    public float chang;
    public float Hei;
    public float L;
    public float R;

    // Start is called before the first frame update
    void Start()
    {

    }


    private void Awake()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        rigidbody2 = player.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit2D LTop = Raycast(new Vector2(L, Hei), Vector2.up, chang, ground);
        RaycastHit2D RTop = Raycast(new Vector2(R, Hei), Vector2.up, chang, ground);
        transform.position += Vector3.right * speed * dir * Time.deltaTime;
        // Queued every frame; the earliest call fires time seconds after the first Update, so with
        // the default the bullet lives about 3.5 s.
        Invoke("des", time);
        
        if (LTop && LTop.collider.tag == "Player")
        {
            rigidbody2.AddForce(new Vector3(0, 20, 0), ForceMode2D.Impulse);
            
            des();
        }

        if (RTop && RTop.collider.tag == "Player")
        {
            rigidbody2.AddForce(new Vector3(0, 20, 0), ForceMode2D.Impulse);
            des();
        }
    }
    void des()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Destroy is deferred to the end of the frame, so the player check after it still runs.
        des();
        if (collision.collider.tag=="Player")
        {
            FindObjectOfType<GameManger>().reduce(1);
        }
    }


    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color colorS = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, colorS);
        return hit;
    }
}
