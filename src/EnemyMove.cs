/*
 * Patrols an enemy sideways and handles contact through four short raycasts. Update stores the
 * four hits in fields, and FixedUpdate moves the object and then reads those fields in Pengzhuang,
 * so each physics step acts on the hits from the latest frame. The sign of direction sets both the
 * travel direction and the sprite flip, and a side hit turns the enemy away from what it struck.
 * Any ray that finds the Player tag calls GameManger.reduce.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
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

    [Range(0f, 600f)]
    [Header("固定长度调整")]
    public float juli;

    [Header("头上X轴调整")]
    [Range(0f, 3f)]
    public float x = 0.03f;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        leftHit = Raycast(new Vector2(0, 0f), Vector2.left, lenght, layer);
        RightHit = Raycast(new Vector2(0, 0f), Vector2.right, lenght, layer);

        // TopHit and DownHit both cast upward, one at +x and one at -x from the centre and raised
        // by 0.1, so a player seen by both calls reduce(1) twice in one step.
        TopHit = Raycast(new Vector2(x, 0.1f), Vector2.up, lenght, layer);
        DownHit = Raycast(new Vector2(-x, 0.1f), Vector2.up, lenght, layer);

    }

    public void FixedUpdate()
    {


       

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
        // direction 1 moves the enemy toward -x and -1 toward +x in world space, at speed units
        // per second.
        gameObject.transform.Translate(Vector3.left * direction * speed * Time.deltaTime, Space.World);
    }
    public void Pengzhuang()
    {
        // The flip is set before the hits below can change direction, so a turn shows on the
        // sprite from the next step.
        if (direction == -1)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;

        }
        if (leftHit)
        {
            if (leftHit.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(1);
            }

            // With isguidng set, any left hit sends the enemy right; otherwise colliders named
            // Left or Right are passed without turning.
            if (isguidng)
            {
                direction = -1;
            }
            if (!isguidng)
            {
                if(leftHit.collider.gameObject.name!="Left"&& leftHit.collider.gameObject.name != "Right")
                {
                    direction = -1;
                }
            }


         
        }
        if (RightHit)
        {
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
                FindObjectOfType<GameManger>().reduce(1);
            }

        }
        if (DownHit)
        {
            if (DownHit.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(1);
            }
        }
      
    }
}
