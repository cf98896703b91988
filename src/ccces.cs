/*
 * Runs a four-key direction challenge. When the Player is touching it and presses K, open rolls
 * four values into dirFF, shows them on the up0 to up3 objects and freezes player movement. The
 * player must then press the matching W, S, A or D keys in order. keyYG names the key expected
 * now, and Update dispatches to the method for it, which counts a correct press or calls wasd on
 * any other key. bcd advances 0.2 s after each correct press, and once OKnum reaches 5, success
 * keeps movement disabled.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class ccces : MonoBehaviour
{
    public bool condition1;
    public Sprite[] sprites;
    public bool isopen;
    public Playmove playermove;
    public string xs1 = "111";
    public string xs2;
    public string keydownn = "mr";
    public bool anykey;
    private List<int> dirFF = new List<int>();//方向数组
    public int index;
    /// <summary>
    /// 5 matches no branch in Update, so no key is checked before the first open.
    /// </summary>
    public int keyYG = 5;
    /// <summary>
    /// index is the position in dirFF of the awaited key. OKnum starts at 1 and gains one per
    /// correct press, so four correct presses make it 5.
    /// </summary>
    public int OKnum = 1;

    public bool kg;

    Rigidbody2D rigi;

    /// <summary>
    /// keyEnd stops all key checks. It is set after the fourth key or after a failure, and cleared
    /// when K opens the chest.
    /// </summary>
    public bool keyEnd;
    void Start()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("Player");
        rigi = gameObject.GetComponent<Rigidbody2D>();
    }

    void success()
    {
        playermove.enabled = false;
    }


    /// <summary>
    /// Failure: knocks the player left at speed 10, stops checking, resets the sequence and gives
    /// control back.
    /// </summary>
    private void wasd()
    {
        rigi.velocity = Vector3.left * 10;
        keyEnd = true;

        dirFF.Clear();
        index = 0;
        OKnum = 1;
        playermove.enabled = true;
    }
    void W()
    {
        if (keyEnd == false)
        {
            // Any key or mouse button that goes down while W is expected, including K, counts as a
            // failure.
            if (Input.anyKeyDown)
            {
                if (Input.GetKeyDown(KeyCode.W))
                {
                    Debug.Log("W对了");
                    // keyYG changes only when bcd runs 0.2 s later, so until then W is still the
                    // expected key.
                    Invoke("bcd", 0.2f);
                    OKnum += 1;
                    index += 1;

                }
                else if (!Input.GetKeyDown(KeyCode.W))
                {
                    wasd();
                    Debug.Log("W错了");
                }            }
        }
    }

    void S()
    {
        if (keyEnd == false)
        {
            if (Input.anyKeyDown)
            {
                if (Input.GetKeyDown(KeyCode.S))
                {
                    OKnum += 1;
                    Debug.Log("S对了");
                    Invoke("bcd", 0.2f);
                    index += 1;
                }
                else if (!Input.GetKeyDown(KeyCode.S))
                {
                    wasd();
                    Debug.Log("S错了");
                }            
            }
        }
    }

    void A()
    {
        if (keyEnd == false)
        {
            if (Input.anyKeyDown)
            {
                if (Input.GetKeyDown(KeyCode.A))
                {
                    OKnum += 1;
                    Debug.Log("A对了");
                    Invoke("bcd", 0.2f);
                    index += 1;

                }
                else if (!Input.GetKeyDown(KeyCode.A))
                {
                    wasd();
                    Debug.Log("A错了");
                }            
            }
        }
    }

    void D()
    {
        if (keyEnd == false)
        {
            if (Input.anyKeyDown)
            {
                if (Input.GetKeyDown(KeyCode.D))
                {
                    OKnum += 1;
                    Debug.Log("D对了");
                    Invoke("bcd", 0.2f);
                    index += 1;

                }
                else if (!Input.GetKeyDown(KeyCode.D))
                {
                    wasd();
                    Debug.Log("D错了");
                }            
            }
        }
    }

    void bcd()
    {
        // index < 4 keeps qu2 within the four rolled entries, and index == 4 after the fourth
        // correct key ends the checks. Example: dirFF = [2, 0, 3, 1] expects A, then W, D and S.
        if (index< 4)
        {
            qu2(index);
        }
        
        if(index ==4)
        {
            keyEnd = true;
        }
    }

    void Update()
    {
        // success runs every frame while OKnum is 5; only wasd sets OKnum back to 1.
        if(OKnum==5)
        {
            success();
        }


        // These dispatches run before the K check below, so no key is tested in the frame that
        // opens the chest.
        if (keyYG == 0)
        {
            W();

        }
        else if (keyYG == 1)
        {
            S();

        }
        else if (keyYG == 2)
        {
            A();

        }
        else if (keyYG == 3)
        {
            D();
        }

        if (condition1 && Input.GetKeyDown(KeyCode.K))
        {
            // condition1 is set true only on collision enter, so clearing it means a new touch is
            // needed before K opens the chest again.
            condition1 = false;
            Debug.Log("开启宝箱");
            keyEnd = false;
            open();

            playermove.enabled = false;
            isopen = true;

        }


    }

    void qu2(int i)
    {
        // Copies dirFF[i] into keyYG. Values outside 0 to 3 leave keyYG unchanged, and i must be
        // below dirFF.Count or the list indexer throws.
        if (dirFF[i] == 0)
        {
            keyYG = 0;

        }
        else if (dirFF[i] == 1)
        {
            keyYG = 1;

        }
        else if (dirFF[i] == 2)
        {
            keyYG = 2;

        }
        else if (dirFF[i] == 3)
        {
            keyYG = 3;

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
    void open()
    {
        int[] a = new int[4];

        for (int i = 0; i < 4; i++)
        {
            int b = Random.Range(0, 4);
            a[i] = b;
            // dirFF is read from index 0, so it must be empty when open runs; wasd clears it after
            // a failure.
            dirFF.Add(b);

            Debug.Log("第" + i + "列表的" + dirFF[i]);
            kg = true;
            GameObject.Find("up" + i).GetComponent<SpriteRenderer>().sprite = sprites[b];

        }
        Debug.Log("第0号" + dirFF[0]);
        qu2(0);

    }

    void OnGUI()
    {
        Event e = Event.current;
    }

    string zhh(int a)
    {
        string A = "";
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
        if (collision.collider.tag == "Player")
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
