/*
 * Turns presses on an on-screen button named "A" or "B" into player actions. A press on A sets
 * PlayerController.An_A and spends one jump. A press on B runs the item case chosen by the static
 * Button_DaoJu. Each press looks up Player_1, PlayerController, the "PLayer" object and 道具测试222
 * again, so OnPointerUp and Update depend on an earlier press having filled those fields. Holding
 * past delay makes Update repeat every 0.2 s, and release restores the taiqi sprite and clears the
 * flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 道具类
/// </summary>
public class ButtonSet : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{//道具获取的码，下次获取的道具在加载

    /// <summary>
    /// Chooses the case B runs in OnPointerDown: 1 jetpack, 2 zhadan through SetDaoju, 4 speed, 5
    /// box drop. 0 and 3 only log, and any other value matches no case. It is static, so all
    /// ButtonSet instances share one value.
    /// </summary>
    public static int Button_DaoJu = 0;
    /// <summary>
    /// 箱子
    /// </summary>
    public GameObject xiangzi;
    /// <summary>
    /// 炸弹的剩余数量
    /// </summary>
    public static int zhadanNum = 3;
    public float xzNum = 2;
    GameObject wanjia;

    public Sprite anxia;
    public Sprite taiqi;
    Player_1 player;
    PlayerController player_Controller;
    bool isChangan;
    public Text xians;
    道具测试222 daoju;
    bool isDown;//是否按住没有松开
    float delay = 0.2f;//长按时重复触发的间隔
    float lastIsDownTime;//记录上次按下的事件
    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;

        // Starting the hold timer at the press means Update's first repeat comes only after delay
        // (0.2 s), not on the next frame.
        lastIsDownTime = Time.time;

        GetComponent<Image>().sprite = anxia;
        //查找挂载玩家脚本的组件
        player = FindObjectOfType<Player_1>();
        player_Controller = FindObjectOfType<PlayerController>();

        wanjia = GameObject.Find("PLayer");
        daoju = FindObjectOfType<道具测试222>();
        if (gameObject.name.Equals("A"))
        {

            //播报
            player_Controller.An_A = true;
            //跳跃剩余
            player_Controller.jumpCountLeft--;
        }
        if (gameObject.name.Equals("B"))
        {
            switch (Button_DaoJu)
            {
                case 0:
                    Debug.Log("还没有道具");
                    break;
                case 1:
                    Debug.Log("喷气背包");
                    player_Controller.SetDaoju(1);
                    // The jetpack only starts while the shared Penqi_cd is 0 or above. Starting
                    // from 30, it drops by one on each such press and by one every 0.2 s while the
                    // button is held.
                    if (PlayerController.Penqi_cd >= 0)
                    {
                        this.player.lizikaiqi();
                        player_Controller.An_B = true;
                        //播报
                        player_Controller.Penqi_CD();
                    }
                    daoju.desimg();
                    break;
                case 2:
                    if (zhadanNum > 0)
                    {
                        Debug.Log("炸弹");
                        player_Controller.SetDaoju(2);
                        zhadanNum--;
                        daoju.desimg();
                    }
                    break;
                case 3:
                    Debug.Log("变小");
                    break;
                case 4:
                    Debug.Log("跑得更快");
                    FindObjectOfType<闪烁>().kai();
                    this.player.speed = 10;
                    break;
                case 5:
                    DiuXz();
                    daoju.desimg();

                    break;


            }
        }
    }
    /// <summary>
    /// Either spawns a box one unit above the player or sets 道具箱子.tan, based on boxes left and the
    /// player's Transform count (self and inactive children included). Example: with xzNum 2 and 9
    /// or fewer Transforms, a box spawns and xzNum becomes 1, while the label still shows 2. With
    /// xzNum 0 and at most 7 Transforms, the flicker is switched off and nothing spawns.
    /// </summary>
    private void DiuXz()
    {
        xians.text = xzNum + "";
        if (xzNum <= 0 && wanjia.GetComponentsInChildren<Transform>(true).Length <= 7)
        {

            Debug.Log("没有道具了");
            FindObjectOfType<闪烁>().guan();
        }
        else
        {
            Debug.Log("道具箱子");
            FindObjectOfType<闪烁>().kai();


            if (wanjia.GetComponentsInChildren<Transform>(true).Length <= 9)
            {
                Debug.Log("没有子物体");
                Instantiate(xiangzi, wanjia.transform.position + new Vector3(0, 1, 0), transform.rotation);
                xzNum--;
                
            }
            else
            {
                Debug.Log("有物体");
                道具箱子.tan = true;
            }

        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isChangan = false;
        GetComponent<Image>().sprite = taiqi;
        isDown = false;

        if (gameObject.name.Equals("A"))
        {
            player_Controller.An_A = false;
        }
        if (gameObject.name.Equals("B"))
        {
            player_Controller.An_B = false;
            this.player.liziguanbi();
            player.ispenqi = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //从摁下按键到冷却期间，if条件决定什么时候触发后开始执行相应的程序段 
        if (isDown && Time.time - lastIsDownTime > delay)
        {
            if (gameObject.name.Equals("A"))
            {
                player_Controller.An_A = false;
            }
            else
            {
                // Any button not named A spends one Penqi_cd per 0.2 s held. Once it falls below
                // 0, the jetpack branch here and in PlayerController.Jump stops firing.
                player_Controller.Penqi_CD();
            }
            //执行相应程序段
            isChangan = true;
            //记录上次按下时间
            lastIsDownTime = Time.time;
        }
    }
    /// <summary>
    /// Leaving the button stops the hold repeat.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }

}
