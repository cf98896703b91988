/*
 * Moves a player from the joystick's horizontal value in FixedUpdate and flips localScale.x to
 * face the direction of travel. Each frame, Update casts four short debug-drawn rays, two down
 * from the feet and two across the body. It also checks small circles at Lbody and TopLbody, and
 * Setkazhu turns those hits into the bodyleft and bodyright flags. Move refuses to step toward a
 * side whose body ray hits layer. The jetpack state is driven from outside: Penqi burns ticks,
 * Charging refills them, and ButtonSet toggles the particles and ispenqi.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_1 : MonoBehaviour
{
    Rigidbody2D rig;
    BoxCollider2D box;
    /// <summary>
    /// 移动相关参数
    /// </summary>
    [Header("移动相关参数")]
    public float speed = 5;
    public float jumpForce = 6.3f;
    public float jumpFore = 2.3f;
    /// <summary>
    /// 射线长度调整
    /// </summary>
    [Header("射线长度调整")]
    //可以调射线长度
    [Range(0.0f, 3f)]
    public float lenght = 0.03f;
    /// <summary>
    /// 调试用参数
    /// </summary>
    [Header("调试用参数（不需要更改）")]
    //调试用判断
    public bool Onground;//判断地面
    /// <summary>
    /// Static, so the most recent Move sets it for every Player_1. Setkazhu reads it in Update.
    /// </summary>
    public static float direction;
    public bool iskong;//判断人物是否验空，
    public bool Onzhangai;
    public bool isPengzhuang;
    public bool isPengzhuang2;

    /// <summary>
    /// 配置参数
    /// </summary>
    [Header("配置参数")]

    public LayerMask layer;
    /// <summary>
    /// 接收组件
    /// </summary>
    public Transform Lbody;
    public Transform TopLbody;
    /// <summary>
    /// 客户端输入按键
    /// </summary>
    [Tooltip("摇杆")]
    public Joystick joystick;
    /// <summary>
    /// 播放的粒子
    /// </summary>
    [Tooltip("粒子")]
    public GameObject lizi;
    /// <summary>
    /// 接收GameObject
    /// </summary>
    [Tooltip("GameObject")]
    public GameObject gm;
    /// <summary>
    /// Counts jetpack ticks used. Penqi adds one per call up to 110 and then holds it at 111, and
    /// Charging takes away 0.5 per call.
    /// </summary>
    public float times = 0;
    public int jumpnum;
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
    private RaycastHit2D lbody;

    /// <summary>
    /// 右边身体射线
    /// </summary>
    private RaycastHit2D rbody;
    /// <summary>
    /// 卡住在墙外
    /// </summary>
    public bool bodyleft;
    public bool bodyright;
    public Button jumpBT;
    public bool jumponclick;
    private ParticleSystem par;
    public bool ispenqi;


    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        box = GetComponent<BoxCollider2D>();
        par = lizi.GetComponent<ParticleSystem>();
        par.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        //调用射线

        setLine();
        Setkazhu();
        // Setkazhu runs before these probes in the same Update, so it acts on the previous frame's
        // circle hits.
        isPengzhuang = Physics2D.OverlapCircle(Lbody.position, 0.05f, layer);
        isPengzhuang2 = Physics2D.OverlapCircle(TopLbody.position, 0.05f, layer);


    }
    public void FixedUpdate()
    {
        Move();
    }
    public void JumpSet()
    {
        // Falling gains extra gravity per call, scaled by 0.058 and not by deltaTime. Rising is
        // damped by 0.038 unless the jetpack is on. With gravity -9.81 that is about -0.57 falling
        // and -0.37 rising per call.
        if (rig.velocity.y < 0)
        {
            rig.velocity += Vector2.up * Physics2D.gravity.y * 0.058f;
        }
        if (!ispenqi)
        {
            if (rig.velocity.y > 0)
            {
                rig.velocity += Vector2.up * Physics2D.gravity.y * 0.038f;
            }
        }

    }
    /// <summary>
    /// The Lbody pair always assigns both flags, and the TopLbody checks can only add to them.
    /// Example: Lbody clear, TopLbody hit and direction 0.5 give bodyleft true and bodyright false.
    /// </summary>
    public void Setkazhu()
    {

        //前撞卡住
        if (isPengzhuang && direction < 0)
        {
            Debug.Log(direction);
            bodyright = true;
        }
        else
        {
            bodyright = false;
        }
        if (isPengzhuang && direction > 0)
        {
            bodyleft = true;
        }
        else
        {
            bodyleft = false;
        }

        //后撞卡住
        if (isPengzhuang2 && direction < 0)
        {
            bodyright = true;
        }
        if (isPengzhuang2 && direction > 0)
        {
            bodyleft = true;
        }

    }

    /// <summary>
    /// 射线检测方法
    /// </summary>
    public void setLine()
    {
        //根据人物的朝向旋转射线（人物朝向上下，射线长度参数也会跟着转向上下）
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
        lfoot = Raycast(new Vector2(0.25f, -0.65f), verticalRay, 0.01f, layer);

        //右脚射线
        rfoot = Raycast(new Vector2(-0.15f, -0.65f), verticalRay, 0.01f, layer);

        // 前后射线实现

        //前射线
        lbody = Raycast(new Vector2(0.49f, 0f), Vector2.left, 0.03f, layer);

        //后射线
        rbody = Raycast(new Vector2(-0.49f, 0f), Vector2.right, 0.03f, layer);




    }

    /// <summary>
    /// While jumponclick is set, each call burns a tick and pushes up with force 10.3. From 0 that
    /// gives 109 thrusting calls, and the 110th holds times at 111 and hides the particles. Without
    /// the flag, the call only hides the particles.
    /// </summary>
    public void Penqi()
    {
        if (jumponclick)
        {
            ispenqi = true;
            lizi.SetActive(true);
            times++;
            if (times >= 110)
            {
                times = 111;
                lizi.SetActive(false);
            }
            else
            {
                rig.AddForce(new Vector2(0, 10.3f), ForceMode2D.Force);
                par.Play();
            }

        }
        else
        {
            lizi.SetActive(false);
        }
    }

    /// <summary>
    ///  关闭喷气背包粒子的方法，调用方便
    /// </summary>
    /// <returns></returns>
    public void liziguanbi()
    {
        lizi.SetActive(false);
    }
    /// <summary>
    /// 开启喷气背包粒子的方法，调用方便
    /// </summary>
    /// <returns></returns>
    public void lizikaiqi()
    {
        lizi.SetActive(true);
    }

    /// <summary>
    /// 移动的方法
    /// </summary>
    public void Move()
    {
        direction = Input.GetAxis("Horizontal");
        direction = joystick.Horizontal;

        //往左边移动
        if (lbody)
        {
            // lbody starts 0.49 right of centre and rbody 0.49 left, each 0.03 long. An lbody hit
            // stops rightward input and an rbody hit stops leftward input, and the early return
            // also skips the facing flip.
            if (direction > 0)
            {
                Debug.Log("不能左移动");
                return;
            }
        }
        //往右边边移动
        if (rbody)
        {
            if (direction < 0)
            {
                Debug.Log("不能右移动");
                return;
            }
        }

        // Partial tilt moves slower: direction 0.5 at speed 5 covers 2.5 units per second.
        gameObject.transform.Translate(Vector3.right * direction * speed * Time.deltaTime);

        if (joystick.Horizontal < 0 && transform.localScale.x >= 0 && direction < 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);

        }
        if (joystick.Horizontal > 0 && transform.localScale.x <= 0 && direction > 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);

        }
    }



    /// <summary>
    /// 射线投射方法
    /// </summary>
    /// <param name="offset"></param>
    /// <param name="rayDiraction"></param>
    /// <param name="length"></param>
    /// <param name="layer"></param>
    /// <returns></returns>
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
        // Callers test the hit as a bool, which is true only when a collider on the given layer
        // lies within length.
        return hit;

    }

    //加血方法，由外部脚本调用
    public void Addxue()
    {

    }
    //减血方法，由外部脚本调用
    public void jianxue()
    {
    }

    public void Charging()
    {
        // Each call refills the jetpack by half a tick until it is full (times 0), so a full
        // 110-tick drain takes 220 calls to recover.
        if (times > 0)
        {
            times -= 0.5f;
        }
    }
    public void JumpBT()
    {
        jumponclick = true;
    }
}
