/*
 * Patrols an enemy sideways and resolves contact with four short raycasts, which are cast, read
 * and acted on inside one FixedUpdate. Move shifts the object along world x by direction.
 * Pengzhuang sets the sprite flip, turns the enemy away from side hits and reports side contact
 * with the player to GameManger. A player found by either upward ray counts as a stomp, which
 * plays a sound, destroys the enemy and calls GameManger.Fantan.
 */
using UnityEngine;
using UnityEngine.UI;
public class putongguai2 : MonoBehaviour
{
    public float speed = 3.0f;
    public float direction = 1.0f;

    private RaycastHit2D leftHit;
    private RaycastHit2D RightHit;
  
    private RaycastHit2D TopHit;
    private RaycastHit2D DownHit;
   
    public LayerMask layer;

    [Range(0.0f, 3.0f)]
    [Header("射线长度调整")]
    public float lenght = 0.03f;
    public float kuandu;
    public int time;

    [Header("固定距离")]
    public bool isguidng;

    [Range(0f,600f)]
    [Header("固定长度调整")]
    public float juli;

    [Header("头上X轴调整")]
    [Range(0.0f, 3.0f)]
    public float x = 0.03f;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FixedUpdate()
    {

        // Rays are refreshed on each physics step that consumes them.
        leftHit = Raycast(new Vector2(0, 0f), Vector2.left, lenght, layer);
        RightHit = Raycast(new Vector2(0, 0f), Vector2.right, lenght, layer);

        TopHit = Raycast(new Vector2(x, 0.1f), Vector2.up, lenght, layer);
        DownHit = Raycast(new Vector2(-x, 0.1f), Vector2.up, lenght, layer);

         Move();

        Pengzhuang();



    }

    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }
    public void Move()
    {
        // direction 1 moves toward -x and -1 toward +x, at speed units per second; inside
        // FixedUpdate, Time.deltaTime returns the fixed step.
        gameObject.transform.Translate(Vector3.left * direction * speed * Time.deltaTime, Space.World);
    }
    public void Pengzhuang()
    {
        // The flip uses direction as it stood before this step's hits, so a turn reaches the
        // sprite one step later.
        if (direction == -1)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
            
        }
        // Side hits are handled before the top rays, so a player touching a side ray and a top ray
        // in the same step gets both the side reduce call and the stomp.
        if (leftHit)
        {
            if (leftHit.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(1);
            }

            // In isguidng mode any left hit turns the enemy right; otherwise hits on colliders
            // named Left or Right leave direction as it is.
            if (isguidng)
            {
                direction = -1;
            }
            if (!isguidng)
            {
                if (leftHit.collider.gameObject.name != "Left" && leftHit.collider.gameObject.name != "Right")
                {
                    direction = -1;
                }
               
            }



        }
        if (RightHit)
        {
            // The sign of the argument follows the side touched: 1 for the left ray and -1 for the
            // right.
            if (RightHit.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(-1);
            }

            if (isguidng)
            {
                direction = 1;
            }
            if (!isguidng)
            {
                if (RightHit.collider.gameObject.name != "Left" && RightHit.collider.gameObject.name != "Right")
                {
                    direction = 1;
                }
            }
               
        }
        if (TopHit)
        {
            if (TopHit.collider.tag == "Player")
            {
                FindObjectOfType<Music>().Play_Music(0);
                // Destroy takes effect at the end of the frame, so Fantan on the next line still
                // runs.
                Destroy(gameObject);

                FindObjectOfType<GameManger>().Fantan();
            }

        }
        // DownHit also casts upward, offset by -x, so it is a second top ray; a stomp that both
        // rays see counts once.
        else if (DownHit)
        {
            if (DownHit.collider.tag == "Player")
            {
                FindObjectOfType<Music>().Play_Music(0);
                Destroy(gameObject);
                FindObjectOfType<GameManger>().Fantan();
            }
        }

    }
}
