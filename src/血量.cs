/*
 * Stores health as the width of a UI bar at 25 units per point. jianxue plays Music sound 4 and
 * shrinks the bar by 25, AddHP grows it by 25, and dead3 removes every whole 25-unit block. Update
 * copies the width into the static xue_Num each frame.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 主角血量限制ss
/// </summary>
public class 血量 : MonoBehaviour
{
    /// <summary>
    /// 血量条ui
    /// </summary>
    public static float xue_Num;
    public GameObject xuetiao;
    private RectTransform re;
    void Start()
    {
        re = xuetiao.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        //25:单位血量
        //每块血量减去25
        xue_Num = re.sizeDelta.x;
    }

    //血量减少
    public void jianxue()
    {
        FindObjectOfType<Music>().Play_Music(4);
        xuetiao.GetComponent<RectTransform>().sizeDelta -= new Vector2(25f, 0);
    }
    //死亡的方法
    public void dead3()
    {

        RectTransform re = xuetiao.GetComponent<RectTransform>();
        // The cast applies before the division, so width 80 gives 3 steps and leaves 5.
        int zhidan = (int)re.sizeDelta.x / 25;
        for (int i =0; i <zhidan ;i++)
        {
            re.sizeDelta -= new Vector2(25f, 0);
        }
    }
    //血量增加
    public void AddHP()
    {
        re.sizeDelta += new Vector2(25f, 0);
    }
}
