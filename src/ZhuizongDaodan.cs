/*
 * Drives a homing missile. Once the player comes within 10 units horizontally, the missile climbs
 * along its own up axis at 2 units per second for 2 seconds. After that, each frame it turns its
 * up axis toward the player and flies forward at 3 units per second. It explodes on its first
 * trigger contact.
 */
using System;
using UnityEngine;

public class ZhuizongDaodan : MonoBehaviour
{
    // Start is called before the first frame update
    [Header("配置参数")]
    public GameObject boom;
    [Header("目标物体数据")]
    public float x, y;
    GameObject mubiao2;
    [Header("本物体位置信息")]
    public float x2, y2;
    public float times = 0;
    /// <summary>
    /// Each missile's own flags: the player nearing one missile starts only that one.
    /// </summary>
    public bool kaiqi_Static;
    /// <summary>
    /// Never cleared once set, so the launch continues even if the player moves away again.
    /// </summary>
    public bool kaiqi_sta;
    public static bool diaoyong;
    void Start()
    {
        mubiao2 = GameObject.FindGameObjectWithTag("Player");

    }
    public void Goon()
    {
        this.gameObject.transform.Translate(Vector3.up * 2 * Time.deltaTime);
    }
    // Update is called once per frame
    void Update()
    {
        if (Math.Abs(mubiao2.transform.position.x - this.gameObject.transform.position.x) < 10f)
        {
            kaiqi_sta = true;
        }
        if (kaiqi_sta==true)
        {
            times += Time.deltaTime;
            if (times >= 2)
            {
                kaiqi_Static = true;
            }
            else
            {
                Goon();
            }


        }

        if (kaiqi_Static == true)
        {
            x = mubiao2.transform.position.x;
            y = mubiao2.transform.position.y;

            x2 = this.gameObject.transform.position.x;
            y2 = this.transform.position.y;


            Vector2 direction = mubiao2.transform.position - transform.position;
            // Atan2 measures from +x, and 90 is subtracted because the missile flies along its
            // local up. Example: a player straight to the right gives 0 - 90 = -90, which turns
            // local up to +x.
            float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
            this.transform.rotation = Quaternion.AngleAxis(rotation, transform.forward);

            this.transform.Translate(Vector3.up * 3 * Time.deltaTime);
        }


    }
    /// <summary>
    /// Any trigger blows the missile up; only a player hit hurts the player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("进入方法");
        if (collision.gameObject.tag == "Player")
        {
            mubiao2 = GameObject.FindGameObjectWithTag("Player");
            // reduce() always throws the player right, whichever side the missile came from.
            FindObjectOfType<GameManger>().reduce();
        }

        // The explosion is spawned at the missile's position and rotation before the missile is
        // removed.
        Instantiate(boom, this.transform.position, this.transform.rotation);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Steps 1 unit per second toward the recorded target on each axis separately, in local space.
    /// </summary>
    void zui()
    {
        if (x2 - x < 0)
        {
            this.transform.Translate(Vector3.right * Time.deltaTime);
        }
        if (x2 - x > 0)
        {
            this.transform.Translate(Vector3.left * Time.deltaTime);

        }
        if (y2 - y < 0)
        {
            this.transform.Translate(Vector3.up * Time.deltaTime);

        }
        if (y2 - y > 0)
        {
            this.transform.Translate(Vector3.down * Time.deltaTime);

        }
    }

}
