/*
 * Acts as a lever and moving platform. A UI button starts the object moving, while a raycast and a
 * trigger decide when the prompt object game is shown and when a click has effect. Update then
 * moves the object by 1.5 units per second times dir while the static move flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//是扳手机关也是平台控制器
public class pingtai_Contorl : MonoBehaviour
{
    public static bool upanddonw=false;

    public Sprite image_down;
    public Sprite image_up;
    public GameObject game;
    public GameObject pingtai;
    public Button B;
    public static int dir = 1;

    public LayerMask layer;
    /// <summary>
    /// move and dir are static, so once any instance sets move, every instance of this class
    /// translates in its Update.
    /// </summary>
    public static bool move = false;
    private RaycastHit2D leftHit;

    private bool isptcontor=false;
    
    protected AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        //按钮监听事件
        B.onClick.AddListener(onclick_B);
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// A click starts movement when the player is inside the trigger, choosing the sprite by dir,
    /// or when the left ray hits while still stopped, which also plays the sound.
    /// </summary>
    private void onclick_B()
    {
        if (isptcontor==true)
        {
            move = true;
            if (dir == 1)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = image_up;
            }

            if (dir == -1)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = image_down;
            }
        }

        

        if (leftHit && move == false)
        {
            audioSource.Play();
            move = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //发射射线触发
        leftHit = Raycast(new Vector2(1f, -0.5f), Vector2.left, 2f, layer);

        if (move)
        {
            game.SetActive(false);
            transform.Translate(Vector3.up * Time.deltaTime*1.5f* dir);
        }
            

        // Runs after the movement block each frame, so the prompt shows only while the ray hits
        // and nothing has started moving; this also overrides the SetActive(true) from
        // OnTriggerEnter2D on the next frame.
        if (leftHit && move == false)
            game.SetActive(true);
        else
        {
            game.SetActive(false);
        }   
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Matches only an object whose name is exactly "PLayer", case included.
        if (collision.gameObject.name.Equals("PLayer"))
        {
            game.SetActive(true);
            isptcontor = true;
        }
    }

    /// <summary>
    /// Any collider leaving clears isptcontor, not only the player.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        game.SetActive(false);
        isptcontor = false;
    }

    //射线检测方法
    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;

        // Casts from the position shifted by offset; a RaycastHit2D converts to true only when a
        // collider was hit, which is how leftHit is tested.
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;

        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }
}
