/*
 * Drives a ground enemy that walks left or right, turns when its side rays touch something, and
 * reacts to the player through short rays cast around its body. Update first runs zui on the hits
 * stored last frame and only then recasts every ray, so each decision lags one frame; on the first
 * frame all hits are empty. A stomp kills the enemy and bounces the player. Touching its sides or
 * upper edges costs the player health through GameManger. A player caught by a 4-unit side ray
 * within 5 units horizontally causes a short halt and then a fast charge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
// 石锤向右走
public class Collision : MonoBehaviour
{
    private player player;
    GameObject play;


    /// <summary>
    /// Walking sign: -1 moves right and 1 moves left, because zui translates along Vector3.left
    /// times this value and flips the sprite to match.
    /// </summary>
    private int cood = -1;
    /// <summary>
    /// Cleared for 0.3 s when the player is spotted, so the enemy halts before charging.
    /// </summary>
    private bool ismove = true;
    int dir = 1;
    /// <summary>
    /// Walking speed; 7 marks a charge in progress and blocks a new one until load puts 1.5 back.
    /// </summary>
    private float speed = 1.5f;
    public LayerMask layer;
    public int time; //配置到头顶反弹的时间

    RaycastHit2D TopHit, DownHit, qbody, hbody, qbodys, hbodys, topbodys, top2bodys;
    RaycastHit2D leftHit, RightHit;
    [Range(0, 600)]
    [Header("固定长度调整")]
    public float juli;
    [Header("固定距离")]
    public bool isguidng;

    bool js;
    float CreatTime;
    
    void Start()
    {
        play = GameObject.FindGameObjectWithTag("Player");
    } 

    // Update is called once per frame
    void Update()
    {
        zui();


        if (js == true)
        {
            CreatTime = 2;
            CreatTime -= Time.deltaTime;
        }

        leftHit = Raycast(new Vector2(-0.7f, 0f), Vector2.left, 4f, layer);
        RightHit = Raycast(new Vector2(0.3f, 0f), Vector2.right, 4f, layer);

        //移动时候站位 
        qbody = Raycast(new Vector2(0.8f, 0.1f), Vector2.left, 0.2f, layer);
        hbody = Raycast(new Vector2(-0.8f, 0.1f), Vector2.right, 0.2f, layer);
        // The top rays shift 0.4 units with the facing so they stay over the same part of the
        // flipped sprite.
        if (cood == -1)
        {
            topbodys = Raycast(new Vector2(0.3f, 0.6f), Vector2.left, 0.2f, layer);
            top2bodys = Raycast(new Vector2(-0.7f, 0.6f), Vector2.right, 0.2f, layer);
            TopHit = Raycast(new Vector2(0.1f, 0.67f), Vector2.up, 0.13f, layer);
            DownHit = Raycast(new Vector2(-0.5f, 0.67f), Vector2.up, 0.13f, layer);

        }
        else
        {
            topbodys = Raycast(new Vector2(0.7f, 0.6f), Vector2.left, 0.2f, layer);

            top2bodys = Raycast(new Vector2(-0.3f, 0.6f), Vector2.right, 0.2f, layer);

            TopHit = Raycast(new Vector2(0.5f, 0.67f), Vector2.up, 0.13f, layer);
            DownHit = Raycast(new Vector2(-0.1f, 0.67f), Vector2.up, 0.13f, layer);


        }

    }
    /// <summary>
    /// Casts from the enemy's position plus offset and draws the ray in the Scene view, red on a
    /// hit and green otherwise.
    /// </summary>
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;


        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);
        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;
    }
    public void zui()
    {
        if (cood == -1)
        {
            if (transform.localScale.x < 0)
            {

                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 0);
            }
        }
        else
        {
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 0);
            }
        }


        if (ismove==true)
        {
            transform.Translate(Vector3.left * speed * cood * Time.deltaTime);
        }



        // Destroy only takes effect at the end of the frame, so the rest of zui still runs after a
        // stomp.
        if (TopHit && TopHit.collider.tag == "Player")
        {
            
            FindObjectOfType<Music>().diren_Die();
            FindObjectOfType<Music>().Play_Music(0);
            Destroy(gameObject);
            FindObjectOfType<GameManger>().Fantan();//敌人的死亡由人物站在他头上触发
        }

        // The second top ray; a stomp that both rays see counts once.
        else if (DownHit && DownHit.collider.tag == "Player")
        {
            FindObjectOfType<Music>().Play_Music(0);
            FindObjectOfType<Music>().diren_Die();
            Destroy(gameObject);
            FindObjectOfType<GameManger>().Fantan();
            

        }
        // Positive when the player is to the left of the enemy.
        float xx = transform.position.x - play.transform.position.x;

        //进入监听
        if (xx <= 5 && xx >= -5)
        {


            // Example: xx = 3 and the left ray sees the player, so cood becomes 1, and after the
            // 0.3 s pause the enemy charges left at 7 units per second until load restores 1.5
            // after 1.5 s.
            if (leftHit && leftHit.collider.tag == "Player"&&speed!=7)
            {
                ismove = false;
                StartCoroutine(ismoves());
                
                if (xx > 0)
                {
                    if (cood == -1)
                    {
                        cood = 1;
                    }

                    speed = 7;//这个开启即停变量设置即停时间
                    StartCoroutine(load());

                }
               
            }
            if (RightHit && RightHit.collider.tag == "Player"&&speed!=7)
            {
               
                ismove = false;
                StartCoroutine(ismoves());
                if (xx < 0)
                {
                    if (cood == 1)
                    {
                        cood = -1;
                    }
                  speed = 7;
                    StartCoroutine(load());

                }
            }
        }



        // hbody sits on the left edge and points right; a hit there sends the enemy right. Without
        // isguidng, colliders named Left or Right do not turn it.
        if (hbody)
        {
            if(isguidng)
            {
                cood = -1;
            }
            if (isguidng == false)
            {
                if (hbody.collider.name != "Left" && hbody.collider.name != "Right")
                {
                    cood = -1;
                }
            }



            if (hbody.collider.tag == "Player")
            {
                // A value of 1 throws the player left, away from this side; GameManger ignores it
                // while the player is still invincible.
                FindObjectOfType<GameManger>().reduce(1);


            }
        }


        // Hits on both upper-edge rays in one frame still cost one point, since reduce does
        // nothing while soushang is set.
        if (topbodys && topbodys.collider.tag == "Player")
        {
            FindObjectOfType<GameManger>().reduce(1);

        }
        //第二组上方
        if (top2bodys && top2bodys.collider.tag == "Player")
        {
            FindObjectOfType<GameManger>().reduce(1);

        }



        // Mirror of hbody on the right edge: it sends the enemy left, and reduce(-1) throws the
        // player right.
        if (qbody)
        {
            if (isguidng)
            {
                cood = 1;
            }
            if (isguidng == false)
            {
                if (qbody.collider.name != "Left" && qbody.collider.name != "Right")
                {
                    cood = 1;
                }
            }

            if (qbody.collider.tag == "Player")
            {
                FindObjectOfType<GameManger>().reduce(-1);

            }
        }


    }
    /// <summary>
    /// Ends a charge: once speed is back at walking pace, the side rays can start a new charge.
    /// </summary>
    private IEnumerator load()
    {
        yield return new WaitForSeconds(1.5f);//攻击石锤时候 间隔 1.5秒攻击下一次石锤
        speed = 1.5f;
    }


    private IEnumerator ismoves()
    {
        yield return new WaitForSeconds(0.3f);
        ismove = true;
    }
}
