using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows dialogue lines typed out one character at a time while the player stands in the trigger
/// and presses B.
/// </summary>
public class NPC : MonoBehaviour
{
    /// <summary>
    /// 执行字幕的速度
    /// </summary>
    [Header("文本输出的大小")]
    public float Txtspeed = 0.1f;
    /// <summary>
    /// B的输出的游戏物体
    /// </summary>
    [Header("显示B图标")]
    public GameObject Bshow;

    public Text txt;
    /// <summary>
    /// 按下B的id的键
    /// </summary>
    [Header("B按钮")]
    public Button Bbut;
    private bool cp;
    /// <summary>
    /// 要输出的文本，用|分隔每句话
    /// </summary>
    [Header("要输出的文本")]
    public string wenben;
    /// <summary>
    /// 索引，控制输出第几句话
    /// </summary>
    public int index;
    public int i2;
    public int an;
    /// <summary>
    /// 文本输出的对话的框显示
    /// </summary>
    public GameObject kuang;
    private Coroutine c;
    private List<string> textList = new List<string>();
    void Awake()
    {
        // Pressing B restarts the dialogue; it does nothing unless the player is inside the
        // trigger.
        Bbut.onClick.AddListener(() =>
       {
           if (cp)
           {

               // A nonzero an means a dialogue is already running, so the old coroutine is stopped
               // before a new one starts at the current index.
               if (an != 0)
               {
                   textList.Clear();
                   StopCoroutine(c);
                   c = StartCoroutine(setText());
                   kuang.SetActive(true);
               }
               else
               {
                   // First press starts from line zero; an is reset to zero only after the last
                   // line finishes, whose pending hide is dropped here.
                   CancelInvoke("des");
                   textList.Clear();
                   index = 0;
                   an = an + 1;
                   c = StartCoroutine(setText());
                   kuang.SetActive(true);
               }
           }
       });
    }
    /// <summary>
    /// Called by Invoke two seconds after the last line, it blanks the text and hides the box.
    /// </summary>
    void des()
    {
        txt.text = " ";
        kuang.SetActive(false);
    }
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 角色进入npc碰撞盒子的角色脱离碰撞体事件
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerExit2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {
            cp = false;
        }
    }
    /// <summary>
    /// 角色进入npc碰撞盒子的碰撞体事件
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {

            cp = true;
        }
    }


    /// <summary>
    /// 得到文本的控制
    /// </summary>
    void getTextFile()
    {

        // Text is split on '|'; an empty line (two adjacent separators) is left out, since its
        // typing loop would never run and the dialogue would stop there.
        string[] lineArray = wenben.Split('|');
        foreach (var line in lineArray)
        {
            Debug.Log("文本获取22：" + line);
            if (line.Length > 0)
            {
                textList.Add(line);
            }

        }
    }

    /// <summary>
    /// 输出文本的协程
    /// </summary>
    /// <returns></returns>
    IEnumerator setText()
    {
        Debug.Log("协程执行2222");
        txt.text = " ";
        // textList is cleared by the button handler before this coroutine runs, so lines are not
        // appended twice.
        getTextFile();
        for (int i = 0; i < textList[index].Length; i++)
        {
            txt.text += textList[index][i];
            i2 = i;


            // On the last character the coroutine either ends the dialogue or moves to the next
            // line.
            if (i == textList[index].Length - 1)
            {
                if (index == textList.Count - 1)
                {
                    txt.text = textList[index];
                    an = 0;
                    Invoke("des", 2f);
                }
                if (index < textList.Count - 1)
                {
                    txt.text = "";
                    index = index + 1;
                    // Setting i to -1 makes the loop increment to 0, so the next line is typed
                    // from its first character.
                    i = -1;

                }

            }
            // Txtspeed is seconds per character, so a 20-character line at 0.1 takes about 2
            // seconds.
            yield return new WaitForSeconds(Txtspeed);
        }
    }
}
