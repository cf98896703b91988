/*
 * Runs a player whose Update casts foot rays to find ground. It stomps objects on the "enemy"
 * layer, parents to pz objects and drives a jetpack from the static jumponclick, while FixedUpdate
 * moves it by joystick. Jetpack use counts up in times and hides one of five bules every 20 ticks.
 * Charging refills half a tick per frame once the player has stood on ground. W gives an impulse
 * jump, and jianxue decrements the number shown in text.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class player : MonoBehaviour
{
    [Header("移动相关参数")]
    public float speed;
    public bool iskong;
    public float times = 0;
    public int jumpnum = 0;
    public float jumpForce = 6.3f;

    public Joystick joystick;
    Rigidbody2D rig;
    BoxCollider2D box;
    float xVelocity;
    public LayerMask layer;
    public LayerMask walllayer;
    //调试用判断
    public bool Onground;//判断地面
    /// <summary>
    /// Needs at least five entries: index 4 goes first at tick 20 and index 0 last at tick 100.
    /// </summary>
    public GameObject[] bules;
    public float direction;
    public bool chongneng = false;
    public Text text;
    public bool Onzhangai;
    public GameObject lizi;
    public GameObject gm;
    bool defend;



    bool iswalll, iswallr;

    /// <summary>
    /// 左边射线长度
    /// </summary>
    private RaycastHit2D lfoot;

    ///<summary>
    /// 右边射线长度
    /// </summary>
    private RaycastHit2D rfoot;

    /// <summary>
    /// 左边身体射线
    /// </summary>
    private RaycastHit2D qbody;

    /// <summary>
    /// 右边身体射线
    /// </summary>
    private RaycastHit2D hbody;
    public Button jumpBT;
    //按下的状态
    public static bool jumponclick = false;
    private ParticleSystem par;


    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        box = GetComponent<BoxCollider2D>();
        par = lizi.GetComponent<ParticleSystem>();
        lizi.SetActive(true);
        par.Stop();
    }
    void Awake()
    {
    }
    public void JumpBT()
    {
        jumponclick = true;
    }
    // Update is called once per frame
    void Update()
    {
        // jump runs before the rays below are recast, so it sees the previous frame's foot hits.
        jump();
        //充能条件
        if (Onground)
        {
            // Refill starts only on ground with ticks used. Once started, it continues in the air
            // until times reaches 0 or the jetpack fires.
            if (times > 0)
            {
                chongneng = true;
            }
        }

        //当人物的空的时候不受父类的影响
        if (iskong)
        {
            // iskong still holds last frame's value here, so a frame after both feet missed
            // returns the player to gm.
            transform.SetParent(gm.transform);
        }
        if (chongneng)
        {
            Charging();
        }

        float y = transform.localScale.y;
        // 脚下射线方向
        Vector2 verticalRay = new Vector2(0, -y);
        //根据人物的朝向旋转射线（人物朝向左右，射线长度参数也会跟着转向左右）
        float x = transform.localScale.x;
        // 身前身后的射线方向
        Vector2 vhorizontal = new Vector2(x, 0);

        //射线投射出去
        // 脚下射线实现

        //左脚射线
        lfoot = Raycast(new Vector2(0.25f, -0.65f), verticalRay, 0.03f, layer);

        //右脚射线
        rfoot = Raycast(new Vector2(-0.15f, -0.65f), verticalRay, 0.03f, layer);

        // 前后射线实现

        //前射线
        qbody = Raycast(new Vector2(0.45f, 0f), vhorizontal, 0.02f,walllayer);

        //后射线
        hbody = Raycast(new Vector2(-0.7f, 0f), vhorizontal, 0.02f, walllayer);

        // NameToLayer returns -1 for an unknown name, and no object's layer equals -1.
        var mooon = LayerMask.NameToLayer("enemy");
        if (lfoot)
        {//敌人碰撞自动跳跃判断自动跳跃,专门为碰撞的敌人添加tagw为enemy
            if (lfoot.collider.gameObject.layer == mooon)
            {
                UnityEngine.Debug.Log("碰撞到敌人了");
                // A stomp sets upward velocity 3, keeps horizontal speed, removes the enemy and
                // lowers the count in text by one.
                rig.velocity = new Vector2(rig.velocity.x, 3);
                Destroy(lfoot.collider.gameObject);
                Destroy(lfoot.collider.gameObject);
                //减血方法
                jianxue();
            }

            // A pz object carries the player, and anything else returns it to gm. The right foot
            // is handled after the left, so if the feet disagree the right foot's choice stands.
            if (lfoot.collider.tag == "pz")
            {
                Onzhangai = true;
                transform.SetParent(lfoot.collider.gameObject.transform);
            }
            else
            {
                transform.SetParent(gm.transform);

            }

        }//rightfoot的碰撞判断
        if (rfoot)
        {
            //敌人碰撞自动跳跃判断自动跳跃,专门为碰撞的敌人添加tagw为enemy

            if (rfoot.collider.gameObject.layer == mooon)

            {
                rig.velocity = new Vector2(rig.velocity.x, 3);
                Destroy(rfoot.collider.gameObject);
                Destroy(rfoot.collider.gameObject);
                // One life a stomp: an enemy under both feet was counted by the left foot.
                if (!lfoot || lfoot.collider != rfoot.collider)
                {
                    jianxue();
                }
            }
            if (rfoot.collider.tag == "pz")
            {
                Onzhangai = true;
                transform.SetParent(rfoot.collider.gameObject.transform);
            }
            else
            {
                transform.SetParent(gm.transform);

            }
            string tagrb = rfoot.collider.tag;
            switch (tagrb)
            {
                case "emenywall":
                    FindObjectOfType<GameManger>().reduce();
                    break;

            }

        }
        //检测是否空地
        if (!lfoot && !rfoot)
        {
            // Onground is only cleared here, so once jump sets it, it stays true until both rays
            // miss.
            iskong = true;
            Onground = false;
        }
        else { iskong = false; }





        //移动和跳跃

        if (jumponclick)
        {
            // Each held frame adds one tick and two upward forces, 4.3 and 10.3. The 110th tick
            // instead holds times at 111, hides the particles and leaves Update early.
            lizi.SetActive(true);
            times++;
            if (times >= 110)
            {
                times = 111;
                lizi.SetActive(false);
                return;
            }
            rig.AddForce(new Vector2(0, 4.3f), ForceMode2D.Force);
            if (chongneng)
            {
                chongneng = false;
            }
            // Exact float cases work because times moves in steps of 1 here and 0.5 in Charging.
            // Tick 20 hides bules[4] and tick 100 hides bules[0].
            switch (times)
            {
                case 20:
                    bules[4].SetActive(false);
                    break;
                case 40:
                    bules[3].SetActive(false);
                    break;
                case 60:
                    bules[2].SetActive(false);
                    break;
                case 80:
                    bules[1].SetActive(false);
                    break;
                case 100:
                    bules[0].SetActive(false);
                    break;
            }
            rig.AddForce(new Vector2(0, 10.3f), ForceMode2D.Force);

            par.Play();

        }
        else
        {
            lizi.SetActive(false);
        }


    }



    /// <summary>
    /// 落地判断和按W跳跃
    /// </summary>
    public void jump()
    {
        // jumpnum returns to 1 on every frame Onground is true, and each W press with jumpnum
        // above 0 adds an upward impulse of 6.3, giving vertical speed 6.3 divided by the body's
        // mass.
        if (lfoot || rfoot)
        {
            Onground = true;
        }
        if (Onground)
        {
            jumpnum = 1;
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            if (jumpnum > 0)
            {
                jumpnum--;
                rig.AddForce(new Vector2(0, 6.3f), ForceMode2D.Impulse);
            }
        }
    }
    public void FixedUpdate()
    {
        Move();

    }

    /// <summary>
    /// 移动的方法
    /// </summary>
    public void Move()
    {
        //摇杆方向
        direction = joystick.Horizontal;
        gameObject.transform.Translate(Vector3.right * direction * speed * Time.deltaTime);

        if (direction > 0 && direction < 0)
        {
            return;
        }

        if (joystick.Horizontal < 0 && transform.localScale.x >= 0 && direction < 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);

        }
        if (joystick.Horizontal > 0 && transform.localScale.x <= 0 && direction > 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);

        }
    }





    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {

        //腰腿
        Vector2 pos = transform.position;
        //射线开始位置
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        //射线颜色
        Color color = hit ? Color.red : Color.green;
        //在scene屏幕中绘制射线，debug命令构成射线的起点 方向，颜色（只能在scene屏幕中看见
        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;

    }

    //加血方法，由外部脚本调用
    public void Addxue()
    {

    }
    //减血方法，由外部脚本调用
    public void jianxue()
    {
        // text must hold a whole number, or int.Parse throws a FormatException. The shown count
        // can go below zero.
        int numtext = int.Parse(text.text);
        numtext--;
        text.text = numtext + "";
    }

    /// <summary>
    /// Each call returns half a tick and re-shows the indicator whose threshold times lands on
    /// exactly, in the reverse of the jetpack order. From 111 it takes 22 calls to reach 100 and
    /// show bules[0], and bules[4] returns at 20. At 0 or below the refill stops.
    /// </summary>
    public void Charging()
    {
        times -= 0.5f;
        if (times <= 0)
        {
            chongneng = false;
            return;
        }
        if (times == 20)
        {
            bules[4].SetActive(true);
        }
        else if (times == 40)
        {
            bules[3].SetActive(true);
        }
        else if (times == 60)
        {
            bules[2].SetActive(true);
        }
        else if (times == 80)
        {
            bules[1].SetActive(true);
        }
        else if (times == 100)
        {
            bules[0].SetActive(true);
        }
    }

}
