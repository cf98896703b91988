/*
 * Shows one line of textFile in a UI Text letter by letter, once the ground layer is detected
 * below the object on either side. Start reads the file into textList and sets ST to true. Each
 * frame, Update casts two rays, and the first hit starts the setText coroutine and clears ST so
 * the text is not typed again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Text显示 : MonoBehaviour
{
    public float TextSpeed;
    public int xuhao;
    public Text text;
    public TextAsset textFile;
    List<string>  textList=new List<string>();
    /*左右两个头等探测*/
    public float SX;
    public float Zy;
    public float chang;
    public LayerMask ground;

    void Start()
    {
       
        getTextFile(textFile);
        ST = true;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit2D hit1, hit2;

        // The rays start at (Zy, SX) and (-Zy, SX) relative to the object and look chang units
        // straight down.
        hit1 = Raycast(new Vector2(Zy, SX), Vector2.down, chang, ground);
        hit2 = Raycast(new Vector2(-Zy, SX), Vector2.down, chang, ground);
        if (hit1 && ST)
        {
            StartCoroutine(setText());
            ST = false;
        }
        if (hit2 && ST)
        {
            StartCoroutine(setText());
            ST = false;
        }

    }
    /*左右两个头等探测*/
    public bool ST;
    void getTextFile(TextAsset file)
    {
        textList.Clear();
        /*将获取的文本拆分左行 右行 放置到list列表当著*/
        var  lineData= file.text.Split('\n');
        foreach (var lines in lineData)
        {
            Debug.Log("文本获取："+lines);
            textList.Add(lines);
        }
        
    }

    IEnumerator setText()
    {
        Debug.Log("协程执行");
        text.text = "";
        //***********此段代码让来了节奏感
        for (int i = 0; i < textList[xuhao].Length; i++)
        {
            text.text += textList[xuhao][i];

            yield return new WaitForSeconds(TextSpeed);
        }  

    }


    //AB是否碰撞，cd,unity里面提供的画线方法，直接就可以看到射线
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        //获取起点，从玩家位置出发的射线
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);
        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);
        return hit;

    }


}
