/*
 * Types out dialogue lines from a text file one character at a time and drives a scripted sequence
 * together with touzhi. setText runs first, shows lines xuhao through xuhao+14, then sets
 * touzhi.Starts. touzhi later raises the static tesu2 and tesu3 flags, and Update answers each
 * raised flag by starting the matching coroutine once. setText3 destroys touzhi's spawn parent and
 * enables touzhi.moshi2, and setText4 ends by showing next and setting nexts.zhuangtai. The file
 * needs at least 24 lines, since indices up to 23 are read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class biaoqing : MonoBehaviour
{
    /// <summary>
    /// 打印文字速度
    /// </summary>
    public float TextSpeed;
    private List<String> textList = new List<string>();//创建泛型集合，用于接收文字
    public int xuhao;//用于改变当前打印文字的序列
    public UnityEngine.UI.Text text;//对text组件的引用，用于打印文字显示
    public TextAsset textFile;//对文事文件的引用，用于获取文件内容
    public GameObject meta;//引用人物


    public Sprite[] images;
    
    /// <summary>
    /// Static flags raised from other scripts; each one starts its coroutine on the first frame
    /// Update sees it true.
    /// </summary>
    public static bool tesu1;
    public static bool tesu2;
    public static bool tesu3;
    /// <summary>
    /// Frame counters for the flags above: each grows every frame its flag is true, and the
    /// coroutine starts only when the counter equals 1, so each dialogue plays once even while its
    /// flag stays true.
    /// </summary>
    public int t1=0;
    public int t2 = 0;
    public int t3 = 0;

    public GameObject fangkuai;
    public GameObject next;

    public Animator animator;
    public float SX;
    public float Zy;
    public float chang;
    public LayerMask ground;

    public bool ST;



    // Start is called before the first frame update
    void Start()
    {
        getTextFile(textFile);//获取文件
        ST = true;
        StartCoroutine(setText());
    }

    // Update is called once per frame
    void Update()
    {
        if (tesu1 == true)
        {
            t1++;
            if (t1 == 1)
            {
                StartCoroutine(setText2());
            }
        }

        if (tesu2 == true)
        {
            t2++;
            if (t2 == 1)
            {
                StartCoroutine(setText3());
            }
        }

        if (tesu3 == true)
        {
            t3++;
            if (t3 == 1)
            {
                StartCoroutine(setText4());
            }
        }

    }

    /// <summary>
    /// 获取文件中的文本
    /// </summary>
    /// <param name="file">文件资源</param>
    private void getTextFile(TextAsset file)
    {
        textList.Clear();//先清空一遍集合
        // Each element of textList is one line of the file, indexed from 0; blank lines still take
        // an index, which shifts every fixed index used below.
        var lineData = file.text.Split('\n');//将获取的文本按照行拆分放在数组中
        foreach (var line in lineData)//foreach遍历数组
        {
            Debug.Log("文本获取：" + line);
            textList.Add(line);//将数组中每个元素一一加入集合
        }
    }

    /// <summary>
    /// 打印文本
    /// </summary>
    /// <returns></returns>
    IEnumerator setText()//使用并发来打印
    {
        Debug.Log("协程执行");
        text.text = "";//将text内容制空
        // Shows 15 consecutive lines. Each character waits TextSpeed, the finished line stays
        // TextSpeed+0.5 s, is cleared, and a gap of 2*TextSpeed+0.3 s follows. With TextSpeed
        // 0.05, a 10-character line takes 0.5+0.55+0.4 = 1.45 s.
        for (int j = 0; j < 15; j++)
        {
            for (int i = 0; i < textList[xuhao].Length; i++) //textList[xuhao].Length 获取玩家的文字长度
            {
                text.text += textList[xuhao][i].ToString();//text.text+=textList[xuhao][i].ToString()让集合第（i）个元素加入Text
                yield return new WaitForSeconds(TextSpeed);
            }
            xuhao++;//切换到下一个打印内容
            yield return new WaitForSeconds(TextSpeed);//卡顿时间
            yield return new WaitForSeconds(0.5f);
            text.text = "";//将当前显示内容清除
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(0.3f);
            // xuhao has already advanced, so case 1 runs after the first line finishes and case 6
            // after the sixth; both set animator.speed back to 1, and case 6 also sets the "down"
            // parameter.
            switch (xuhao)
            {
                case 1:
                    animator.speed = 1f;                
                    break;
                case 6:
                    animator.speed = 1f;
                    animator.SetBool("down",true);
                    break;
                case 3:                  
                    break;
                default:
                    break;
            }
        }
        // touzhi's Update begins its first spawning mode once this is true.
        touzhi.Starts = true;
    }


    IEnumerator setText2()
    {
        Debug.Log("协程执行");
        text.text = "";//将text内容制空
        // Entries 15 and 16 are fixed indices, read whatever xuhao holds.
        for (int i = 0; i < textList[15].Length; i++) //textList[xuhao].Length 获取玩家的文字长度
        {
            text.text += textList[15][i].ToString();//text.text+=textList[xuhao][i].ToString()让集合第（i）个元素加入Text
            yield return new WaitForSeconds(TextSpeed);
        }
        yield return new WaitForSeconds(TextSpeed);//卡顿时间
        yield return new WaitForSeconds(0.5f);
        text.text = "";//将当前显示内容清除

        // The second entry starts right after the first is cleared, with no extra gap between
        // them.
        for (int i = 0; i < textList[16].Length; i++) //textList[xuhao].Length 获取玩家的文字长度
        {
            text.text += textList[16][i].ToString();//text.text+=textList[xuhao][i].ToString()让集合第（i）个元素加入Text
            yield return new WaitForSeconds(TextSpeed);
        }
        yield return new WaitForSeconds(TextSpeed);
        yield return new WaitForSeconds(TextSpeed);
        yield return new WaitForSeconds(0.3f);
        text.text = "";
    }

    IEnumerator setText3()
    {
        text.text = "";
        int i2;
        // Entries 17 to 19 use the same per-line timing as setText.
        for (i2 = 17; i2 < 20; i2++)
        {
            for (int i = 0; i < textList[i2].Length; i++) 
            {
                text.text += textList[i2][i].ToString();
                yield return new WaitForSeconds(TextSpeed);
            }
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(0.5f);
            text.text = "";
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(0.3f); 
            
        }
        // Destroys touzhi's fulei, removing every object spawned in its first mode, before entries
        // 20 and 21 are shown.
        FindObjectOfType<touzhi>().die();
        yield return new WaitForSeconds(0.3f);
        for (i2 = 20; i2 < 22; i2++)
        {
            for (int i = 0; i < textList[i2].Length; i++) //textList[xuhao].Length 获取玩家的文字长度
            {
                text.text += textList[i2][i].ToString();//text.text+=textList[xuhao][i].ToString()让集合第（i）个元素加入Text
                yield return new WaitForSeconds(TextSpeed);
            }
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(0.5f);
            text.text = "";
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(0.3f);
        }
        // Starts touzhi's second spawning mode, which later raises tesu3.
        touzhi.moshi2 = true;
        fangkuai.SetActive(true);
    }
    IEnumerator setText4()
    {
        Debug.Log("协程执行");
        text.text = "";//将text内容制空
        for (int i2 = 22; i2 < 24; i2++)
        {
            for (int i = 0; i < textList[i2].Length; i++) //textList[xuhao].Length 获取玩家的文字长度
            {
                text.text += textList[i2][i].ToString();//text.text+=textList[xuhao][i].ToString()让集合第（i）个元素加入Text
                yield return new WaitForSeconds(TextSpeed);
            }
            yield return new WaitForSeconds(TextSpeed);//卡顿时间
            yield return new WaitForSeconds(0.5f);
            text.text = "";//将当前显示内容清除
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(TextSpeed);
            yield return new WaitForSeconds(0.3f);
        }
        // With zhuangtai true, the nexts trigger loads the next scene in build order when the
        // player enters it.
        next.SetActive(true);
        nexts.zhuangtai = true;
    }
}
