/*
 * Runs a chest that, when the Player is touching it and K is pressed, rolls four random
 * directions, shows each on the sprite renderer of the objects named up0 to up3, and compares each
 * against the key recorded by the abc coroutine. open draws the values, zhh turns each into a
 * letter, and abc fills keydownn and anykey, which open reads straight after starting it. xs1
 * holds the last verdict. OnCollisionEnter2D and OnCollisionExit2D keep condition1 in step with
 * contact, and Update gates opening on it.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chest : MonoBehaviour
{
    public bool condition1;
    public Sprite[] sprites;
    public bool isopen;
    public string xs1="111";
    public string xs2;
    /// <summary>
    /// keydownn starts as "mr", which open treats as no key recorded, so both comparisons are
    /// skipped while it holds that value.
    /// </summary>
    public string keydownn="mr";
    public bool anykey;
    void Start()
    {
        
    }
    void Update()
    {
        // condition1 is set by a collision with the Player and cleared when he leaves; while he
        // stays, K can reopen the chest and roll a new sequence.
        if (condition1 && Input.GetKeyDown(KeyCode.K))
        {
            Debug.Log("开启宝箱");
            open();
            isopen = true;
        }
    }

    private void FixedUpdate()
    {
        if (isopen)
        {
            Getkey();
        }
    }

    void Getkey()
    {
    }

    void qsjs()
    {
    }

    void open()
    {
        int[] a = new int[4];
        for (int i = 0; i < 4; i++)
        {
            // Random.Range with int bounds excludes the maximum, so b is 0 to 3 and sprites needs
            // at least four entries. Example: i = 1, b = 2 puts sprites[2] on up1, and zhh later
            // turns 2 into "A".
            int b = Random.Range(0, 4);
            a[i] = b;
            GameObject.Find("up" + i).GetComponent<SpriteRenderer>().sprite = sprites[b];
        }

        foreach (var item in a)
        {
        }
        for (int i = 0; i < 4; i++)
        {
            string zi = zhh(a[i]);
            Debug.Log("按下的按键为：" + keydownn);
            // A coroutine runs synchronously until its first yield. When a key went down this
            // frame abc has no yield, so keydownn and anykey are set before the comparisons below;
            // otherwise it only waits and changes nothing.
            StartCoroutine(abc());

            if (zi.Equals(keydownn)&&anykey==true && keydownn!="mr")
            {
                xs1 = "按对了";
                Debug.Log(" ");
            }
            if (!zi.Equals(keydownn) && anykey == true && keydownn != "mr")
            {
                xs1 = "按错了！！";
                Debug.Log("按错了");
            }

        }
    }

    IEnumerator abc()
    {
        if(Input.anyKeyDown)
        {
            anykey = true;
            // Every KeyCode is tested, so if several keys went down this frame keydownn keeps the
            // last one in enum order.
            foreach (KeyCode kcode in System.Enum.GetValues(typeof(KeyCode)))
            {
                if (Input.GetKeyDown(kcode))
                {
                    keydownn = kcode.ToString();
                }
            }
        }
        else
        {
            yield return new WaitForSeconds(1111111f);
            Debug.Log("没有按键");
        }
    }

    string zhh(int a)
    {
        string A = "";
        // Maps 0 to W, 1 to S, 2 to A and 3 to D; any other value returns A as it was initialised.
        switch (a)
        {
            case 0:
                A = "W";
                break;
            case 1:
                A = "S";
                break;
            case 2:
                A = "A";
                break;
            case 3:
                A = "D";
                break;
        }
        return A;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag =="Player")
        {
            condition1 = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            condition1 = false;
        }
    }
}
