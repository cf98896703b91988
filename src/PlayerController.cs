/*
 * Moves a 2D player by physics. FixedUpdate probes a circle under groundCheck, then Jump sets jump
 * velocities and Pingtai reparents the player to the platform beneath it. Button input arrives
 * through An_A and An_B, which ButtonSet sets. Update turns them into jumpPressed, with force 13
 * for A or 7 for B, while jumps remain. SetDaoju records the active item: item 1 lets a B press
 * launch while the static Penqi_cd is not negative, and item 2 spawns a zhadan on the facing side.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    /// <summary>
    /// 跳跃设置参数
    /// </summary>
    [Header("跳跃设置参数")]
    public float speed;
    //跳力大小
    public float jumpForce;
    public float penqiForce;
    public int jumpCountAll = 2;
    /// <summary>
    /// 角色脱离平台时的父物体
    /// </summary>
    public GameObject gm;
    /// <summary>
    /// 查看调试的参数
    /// </summary>
    [Header("查看调试")]
    public bool An_A = false;
    public bool An_B = false;
    public static int numa2 = 0;
    /// <summary>
    /// Shared by every instance and lowered through Penqi_CD. Starting at 30, the 31st decrement
    /// makes it -1 and blocks B launches.
    /// </summary>
    public static int Penqi_cd = 30;
    public void Penqi_CD()
    {
        Penqi_cd--;
    }
    //是否在地面上
    public bool isGround;//判断地面
    //是否在跳跃
    public bool isJump;
    //是否在冲刺
    public bool isDash;
    public bool isPengzhuang;
    //是否键盘输入跳跃
    private bool jumpPressed;
    //左右移动
    private float horizontalMove;
    //跳跃剩余
    public int jumpCountLeft;
    /// <summary>
    /// 通过2d碰撞体获取2d刚体，还有碰撞体
    /// </summary>
    public Collider2D coll;//碰撞体
    private Rigidbody2D rigidbody;
    private Collider2D collider;
    private int Play_Daoju;
    public float jumpxishu;
    /// <summary>
    /// 配置参数
    /// </summary>
    [Header("配置参数")]
    /// <summary>
    /// 接到组件
    /// </summary>
    [Tooltip("摇杆")]
    public Joystick joystick;
    /// <summary>
    /// 检测是否在地面上
    /// </summary>
    [Tooltip("Player下的一个Gameobectj用于判断脚下")]
    public Transform groundCheck;
    /// <summary>
    /// 检测地面的图层
    /// </summary>
    [Tooltip("图层")]
    public LayerMask ground;
    /// <summary>
    /// 道具配置
    /// </summary>
    [Header("道具配置")]

    /// <summary>
    /// 炸弹道具相关参数
    /// </summary>
    [Tooltip("炸弹道具预制体")]
    public GameObject zhadan;
    /// <summary>
    /// 音乐
    /// </summary>
    bool isplaymusic;
    // Start is called before the first frame update
    void Start()
    {
        //获取组件
        rigidbody = GetComponent<Rigidbody2D>();
        collider = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        //jump
        if (An_A)//检测按键，留备
        {
            // jumpForce is rewritten on each frame a button is held, replacing the inspector value
            // with 13 for A or 7 for B. If both are held, B's 7 wins because it is set last.
            if (jumpCountLeft > 0)
            {
                jumpForce = 13;
                jumpPressed = true;
            }
        }
        if (An_B)
        {
            if (jumpCountLeft > 0)
            {
                jumpPressed = true;
                jumpForce = 7;
            }
        }
        //使用增加向下的重力的方式让下落的速度变快
        if (rigidbody.velocity.y < 0)
        {
            // Extra fall speed scales with frame time. With gravity y of -9.81, jumpxishu 2 and a
            // 0.02 s frame, y drops by about 0.39 more each frame while falling.
            rigidbody.velocity +=
                //向上的矢量
                Vector2.up * Physics2D.gravity.y * jumpxishu * Time.deltaTime;
        }

    }
    private void FixedUpdate()
    {

        //groundCheck.position当前位置，第二个参数检物圈半径，layer 图层
        isGround = Physics2D.OverlapCircle(groundCheck.position, 0.47f, ground);
        coll = Physics2D.OverlapCircle(groundCheck.position, 0.5f, ground);

        Jump();
        Pingtai();
        jumpadd();
    }
    /// <summary>
    /// 在父级的平台上跳跃
    /// </summary>
    public void Pingtai()
    {
        if (coll == null)
        {
            return;
        }
        switch (coll.tag)
        {
            // Ground tagged ydpt or clpt becomes the parent, so the player rides it. jianci calls
            // GameManger.reduce on every physics step of contact. Any other ground tag reparents
            // the player to gm.
            case "ydpt":

                transform.SetParent(coll.gameObject.transform);
                break;
            case "clpt":

                transform.SetParent(coll.gameObject.transform);
                break;
            case "jianci":
                FindObjectOfType<GameManger>().reduce();

                break;
            default:
                transform.SetParent(gm.gameObject.transform);

                break;
        }

    }
    public void Jump()
    {

        if (isGround)
        {
            jumpCountLeft = jumpCountAll;
            isJump = false;
        }
        if (jumpPressed && isGround && An_A)
        {
            isJump = true;

            rigidbody.velocity = new Vector2(rigidbody.velocity.x, jumpForce);
            jumpPressed = false;
            isplaymusic = true;
            PlayerController.numa2 += 1;
        }
        //二段跳
        if (jumpPressed && jumpCountLeft > 0 && isJump && An_A)
        {
            // A mid-air jump needs isJump from an earlier ground jump and jumpCountLeft above 0.
            // ButtonSet lowers jumpCountLeft on each A press before Update checks it.
            rigidbody.velocity = new Vector2(rigidbody.velocity.x, jumpForce);
            jumpPressed = false;
        }
        //按下B
        switch (Play_Daoju)
        {
            case 1:
                // With item 1, a B press can launch at force 7 even in the air, as long as
                // Penqi_cd is 0 or above.
                if (jumpPressed && An_B && PlayerController.Penqi_cd >= 0)
                {
                    isJump = true;

                    rigidbody.velocity = new Vector2(rigidbody.velocity.x, jumpForce);
                    jumpPressed = false;
                }
                break;

        }



    }
    void jumpadd()
    {

    }
    /// <summary>
    /// 接收使用道具的播报
    /// </summary>
    /// <param name="daojudh"></param>
    public void SetDaoju(int daojudh)
    {
        Play_Daoju = daojudh;
        if (daojudh == 2)
        {
            if (transform.localScale.x >= 0)
            {
                Instantiate(zhadan, transform.position + new Vector3(0.6f, 0.5f, 0), transform.rotation);
                炸弹.Force = 1;
            }
            else
            {
                炸弹.Force = 2;
                Instantiate(zhadan, this.transform.position + new Vector3(-0.6f, 0.5f, 0), transform.rotation);

            }


        }
    }
}
