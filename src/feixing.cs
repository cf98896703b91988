/*
 * A flying enemy that turns to face the object tagged Player each frame and moves toward it while
 * the player is inside a box of julix by juliy units. Its first trigger contact calls
 * GameManger.reduce when the collider is the player, plays music clip 0 and stops the animator. It
 * also adds a Rigidbody2D with an impulse, and die then halts the tracking in Update. Every
 * trigger contact also starts ccc, which after three seconds spawns boom and destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class feixing : MonoBehaviour
{

    [Header("配置参数")]
    public GameObject boom;

    [Range(0, 100)]
    [Header("追踪长度调整")]
    public float julix = 10;
    [Range(0, 100)]
    [Header("追踪长度调整")]
    public float juliy = 10;

    [Header("目标物体数据")]
    public float x;
    public float y;
    GameObject mubiao2;

    [Header("本物体位置信息")]



    public float x2;
    public float y2;
    public float times;
    public static bool kaiqi_Static ;


    public static bool kaiqi_sta ;
    public static bool diaoyong;
    Animator animation;
    public bool isdie;


    Rigidbody2D rig;
    public bool die;
    int forcedir = 1;
    // Start is called before the first frame update
    void Start()
    {
        animation= GetComponent<Animator>();
        mubiao2 = GameObject.FindGameObjectWithTag("Player");
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!die)
        {
            x = mubiao2.transform.position.x;
            y = mubiao2.transform.position.y;
            x2 = gameObject.transform.position.x;
            y2 = transform.position.y;
 
            Vector2 direction = mubiao2.transform.position - transform.position;
            // Adding 180 degrees points the object's local left axis at the player, which is why
            // the move below uses Vector3.left.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 180;
            transform.rotation = Quaternion.AngleAxis(angle, transform.forward);
            // The x distance is compared against julix and the y distance against juliy.
            if (Math.Abs(mubiao2.transform.position.x - gameObject.transform.position.x) < julix  && Math.Abs(mubiao2.transform.position.y - gameObject.transform.position.y) < juliy )
            {

                // Translate works in local space, so this moves 3 units per second along the
                // rotated left axis, straight at the player.
                transform.Translate(Vector3.left * 3 * Time.deltaTime);
            }
            // forcedir records the player's side: 1 when the player is to the right, -1 otherwise.
            // flipY turns the sprite over on the right side, where the 180-degree offset leaves it
            // upside down.
            if (transform.position.x - mubiao2.transform.position.x < 0)
            {
                 
                gameObject.GetComponent<SpriteRenderer>().flipY = true;
               forcedir = 1;
            }
            else
            {

                gameObject.GetComponent<SpriteRenderer>().flipY = false;
               forcedir = -1;
            }
        }
    }
    /// <summary>
    /// num counts trigger contacts; only the first (num == 1) runs the hit logic, so later contacts
    /// while falling don't repeat it.
    /// </summary>
    int num;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        num++;
        StartCoroutine("ccc");
        if (!isdie&&num==1)
        {
        if (collision.gameObject.tag == "Player")
        {
            FindObjectOfType<GameManger>().reduce();
        }
        FindObjectOfType<Music>().Play_Music(0);
            animation.enabled = false;
            mubiao2 = GameObject.FindGameObjectWithTag("Player");
           die = true;
           // Once a Rigidbody2D is attached the enemy falls under physics; the null check skips
           // the impulse if AddComponent returns none.
           rig = gameObject.AddComponent<Rigidbody2D>();
                if (rig != null)
                {

                    // Example: with the player to the right (forcedir 1) the impulse is (-1, 2),
                    // throwing the enemy up and to the left, away from the player.
                    rig.AddForce(new Vector2(-1 * forcedir, 2), ForceMode2D.Impulse);

                }
           
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {


    }


    /// <summary>
    /// One of these starts on every contact, so several may run; the first to finish destroys the
    /// object, which also stops the rest.
    /// </summary>
    IEnumerator ccc()
    {
        isdie = false;
        yield return new WaitForSeconds(3);

        Instantiate(boom, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
