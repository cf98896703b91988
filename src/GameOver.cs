/*
 * Handles the two revive buttons of the death panel, each costing jian coins. Without enough coins
 * nothing is charged and a no-coin flash plays. Otherwise health is restored, time resumes and the
 * panel hides. fuhuo also moves the player: after a fall into an abyss (isshenyuan) to the nearest
 * respawn point behind them, otherwise 3 units up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameOver : MonoBehaviour
{
    public GameObject player;//人物的那个物体
    public static float fhFore = 5;
    public GameObject CoinTip;

    public List<float> list;
    [Header("金币减少的数量")]
    public float jian;
    public static bool isshenyuan = false;
    public string level;
    public static string nowlevel = "1";
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Over()
    {
        Debug.Log("游戏结束");
        GameUI.tip = "游戏结束";
    }

    public void Anmend()
    {
        //根据时间停止所有速度
        Time.timeScale = 0;
    }
    public void back()
    {
    }

    private void sd()
    {
    }
    //原地复活按键里的 这个函数

    public void Yuanfuhuo()
    {
        // The check runs before any change, so a refused revive leaves coins, health and time
        // scale as they were.
        if (金币数.num < jian)
        {
            CoinTip.SetActive(false);
            Debug.Log("你的金币根本不够啊");
            GameObject.FindObjectOfType<闪烁无金币>().kai();
            return;
        }
        Debug.Log("原地复活");
        //调用物体的回血函数
        金币数.num -= jian;

        GameObject.FindObjectOfType<血量>().AddHP();
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }

    //这个函数是死亡界面的按钮功能
    public void fuhuo()
    {
        Debug.Log("执行fuhuo了 ");
        if (金币数.num < jian)
        {
            CoinTip.SetActive(false);
            Debug.Log("你的金币根本不够啊");
            GameObject.FindObjectOfType<闪烁无金币>().kai();
            return;
        }
        金币数.num -= jian;
        GameObject.FindObjectOfType<血量>().AddHP();
        //如果时间暂停需要继续
        Time.timeScale = 1;
        if (isshenyuan == true)
        {
            level = SceneManager.GetActiveScene().name;
            nowlevel = level.Split('_')[1];

            // Each child of 深渊复活点 gives the player's x minus its x, so positive entries lie to the
            // player's left.
            list = new List<float>();
            GameObject aaa = GameObject.Find("深渊复活点");
            foreach (Transform i in aaa.transform)
            {
                Debug.Log(i.transform.position);
                list.Add(player.transform.position.x - i.transform.position.x);
            }

            // Example: a player at x 20 with points at 5, 15 and 25 gives 15, 5 and -5, so index 1
            // (x 15) is chosen.
            int Powernd = paixu(list);
            Debug.Log("深渊" + aaa.transform.GetChild(Powernd).name);

            player.transform.position = aaa.transform.GetChild(Powernd).position;
            isshenyuan = false;
            深渊.dead = 0;
        }
        else
        {
            //复活
            player.transform.position += new Vector3(0, 3f, 0f);
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Picks the smallest positive offset; entries of 1000 or more are ignored, and 1000 comes back
    /// when no entry qualifies.
    /// </summary>
    public int paixu(List<float> list)//返回一个舒服list放置位置的的index
    {
        foreach (var item in list)
        {
            Debug.Log(item);
        }

        int index = 1000;//实在不行就返回1000，模拟下个场景的吧。
        float fff = 1000;//数据比较的临时变量
        for (int j = 0; j < list.Count; j++)
        {
            if (list[j] > 0 && list[j] < fff)
            {
                fff = list[j];
                index = j;
                Debug.Log("indes 是" + index);
            }

        }
        return index;
    }

}
