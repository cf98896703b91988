/*
 * Reacts to trigger contacts on one child collider of an emeny1 enemy, named qianbody or houbody,
 * by changing emeny1's static movement state. A player contact pauses movement for 0.3 s, raises
 * speed to 6 and reverses cood away from the touched side, and after 1.5 s speed is set back to 2.
 * The counter i limits this to every other qualifying entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PZQjiance : MonoBehaviour
{
    GameObject enemGame;
    private GameObject play;
    public int i;

    // Start is called before the first frame update
    void Start()
    {
        enemGame = (this.gameObject.transform.parent).gameObject;
        play = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // i cycles 0, 1, 2. From 0, a player entry makes it 1 and reacts; the next entry makes it
        // 2 without reacting; the entry after that resets it to 0 and reacts again. Wall entries
        // also advance it.
        if(i == 2)
        {
            i = 0;
        }
        if (collision.tag == "wall")
        {
            i++;
            Debug.Log(i);
        }
        if (collision.tag == "Player")
        {
            if (this.gameObject.name == "qianbody" && emeny1.speed!=6)
            {
                i++;
                if (i == 1)
                {
                    Debug.Log(i);
                    emeny1.ismove = false;
                    StartCoroutine(ismoves());
                    Debug.Log("前面碰撞到了");
                    emeny1.speed = 6;
                    StartCoroutine(huifu());
                    if (emeny1.cood == 1)
                    {
                        emeny1.cood = -1;
                    }
                }
                
            }
            if (this.gameObject.name == "houbody" && emeny1.speed != 6)
            {
                i++;
                if (i == 1)
                {
                    emeny1.ismove = false;
                    StartCoroutine(ismoves());
                    Debug.Log("后面碰撞到了");
                    emeny1.speed = 6;
                    StartCoroutine(huifu());
                    if (emeny1.cood == -1)
                    {
                        emeny1.cood = 1;
                    }
                }
               
            }
        }
    }
    IEnumerator ismoves()
    {
        yield return new WaitForSeconds(0.3f);
        emeny1.ismove = true;
    }
    IEnumerator huifu()
    {
        yield return new WaitForSeconds(1.5f);
        emeny1.speed = 2;
    }


    
}
