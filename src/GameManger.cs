/*
 * Holds the player's health, knockback and invincibility, and loads and saves progress. Start must
 * run load before the save check, because load fills savelevel and nowlevel from the save data and
 * the scene name. Each reduce variant applies an impulse, takes one health point and sets
 * soushang. Update then runs Defends every frame until the 1.5 s invincibility ends, and every
 * further hit in that window is ignored. While health is at or below zero, Update calls the menu's
 * gameOver every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameManger : MonoBehaviour
{
    public int blood = 5;
    public GameObject[] xue; //  实现伸缩性基本完成用
    public GameObject jinbi;

    private GameObject player;
    血量 xueliang;
    float timeSpentInvincible;//无敌的时间
    bool defend = false;
    // Start is called before the first frame update
    public static bool musicnow = true;
    public bool soushang = false;
    Rigidbody2D rig;
    public int savelevel;
    //获取一个关卡标识名，然后分割字符串获取关卡号进行比较
    public string level;
    public static string nowlevel = "1";
    void Start()
    {
        深渊.dead = 0;//每次复活都置为0 不然深渊点会出错-
        PlayerController.Penqi_cd = 30;
        Time.timeScale = 1;
        player = GameObject.FindGameObjectWithTag("Player");//这个首先 人物出生 只 执行一 此
        xueliang = FindObjectOfType<血量>();
        rig = player.GetComponent<Rigidbody2D>();
        load();
        // Example: a scene named A_3 gives nowlevel "3"; with savelevel 2 the full save runs,
        // while with savelevel 4 only money is saved.
        if (int.Parse(GameManger.nowlevel)>=savelevel)
        {
            SaveGame.SaveGames();
        }
        else
        {
            SaveGame.Savemoney();
           
        }
    }

    public void load()
    {
        SaveData save = SaveGame.LoadGame();//读取游戏数据
        金币数.num = save.money;//读取金币数量
        Debug.Log("输出 读取到的数据：  Level-->" + save.level + "  Money-->" + save.money + "   music-->" + save.music);
        level = SceneManager.GetActiveScene().name;
        savelevel = save.level;
        // The scene name must contain an underscore followed by the level number, which Start
        // parses as an integer.
        nowlevel = level.Split('_')[1];
        // Only a stored 1 turns the audio listener on; any other value mutes it.
        if (save.music == 1)//读取背景音乐
        {
            this.GetComponent<AudioListener>().enabled = true;
            musicnow = true;
            Timecontorl.nowmusic = save.music;
        }
        else
        {
            this.GetComponent<AudioListener>().enabled = false;
            musicnow = false;
            Timecontorl.nowmusic = save.music;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (soushang)
        {
            Defends();
        }
        //血量为零对应的动作。
        if (血量.xue_Num <= 0)
        {
            FindObjectOfType<menu>().gameOver();
        }
    }
    public void Defends()
    {
        timeSpentInvincible += Time.deltaTime;
        // The sprite is hidden for the first 0.1 s of each 0.3 s cycle, so the player blinks five
        // times before the sprite is restored and the timer reset.
        if (timeSpentInvincible < 1.5f)//无敌时间
        {
            float remainder = timeSpentInvincible % 0.3f;//求余
                                                         //与隐藏相关的方法
            player.gameObject.GetComponent<SpriteRenderer>().enabled = remainder > 0.1f;
        }
        else
        {
            player.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            soushang = false;
            timeSpentInvincible = 0;
        }
    }
    //当玩家顶起石锤的时候
    public void Fantan()
    {
        rig.AddForce(new Vector2(0f, 6.5f), ForceMode2D.Impulse);
    }
    public void dead2()
    {
        // With health at zero, the next Update calls gameOver.
        血量.xue_Num=0;
    }
    public void dead()
    {
        // Removes up to five points, and stops removing once health is at zero.
        for (int i = 0; i <= 4; i++)//循环5次
        {
            if (血量.xue_Num <= 0)
            {
                Debug.Log("zzzs" + "你死了");
            }
            else
            {
                xueliang.jianxue();//只能通过个数来判断了。
            }
        }
    }
    //向左的石锤
    public void reduce(int dir)
    {
        // dir 1 throws the player left and -1 throws them right, both with the same upward 5.3.
        if (soushang == false)
        {
            rig.AddForce(new Vector2(-3f * dir, 5.3f), ForceMode2D.Impulse);
            xueliang.jianxue();
            soushang = true;
        }
    }
    //顶起石锤
    public void reduce()
    {
        if (soushang == false)
        {
            rig.AddForce(new Vector2(3f, 5.3f), ForceMode2D.Impulse);
            xueliang.jianxue();
            soushang = true;
        }
    }
    public void sansuo()//只扣除飞出金额不扣血量
    {
        // Same knockback as reduce() but without losing health.
        if (soushang == false)
        {
            rig.AddForce(new Vector2(3f, 5.3f), ForceMode2D.Impulse);
            soushang = true;
        }
    }
    //行进方向上的石锤
    public void reduce(bool dir)
    {
        // The bool is not read. The push points right when the player's localScale.x is negative
        // and left otherwise. It is 10 units when that facing and Player_1.direction have the same
        // sign, and 5 otherwise.
        if (soushang == false)
        {
            if (player.transform.localScale.x < 0)//当召唤出方向上的石锤的时候,人物面朝
            {
                if (Player_1.direction < 0)
                {

                    rig.AddForce(new Vector2(10, 8f), ForceMode2D.Impulse);
                    xueliang.jianxue();
                    soushang = true;
                }

                else
                {
                    rig.AddForce(new Vector2(5, 8f), ForceMode2D.Impulse);
                    xueliang.jianxue();
                    soushang = true;
                }

            }
            else
            {
                if (Player_1.direction > 0)
                {
                    Debug.Log("执行大多方法");
                    rig.AddForce(new Vector2(-10, 8f), ForceMode2D.Impulse);
                    xueliang.jianxue();
                    soushang = true;
                }

                else
                {
                    rig.AddForce(new Vector2(-5, 8f), ForceMode2D.Impulse);
                    xueliang.jianxue();
                    soushang = true;
                }

            }

        }
    }
}
