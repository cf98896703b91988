/*
 * Cycles the child blocks through a six-second loop measured by times. Children get color2 with
 * their BoxCollider2D on, and from second 3 they switch to color with colliders off, one at a
 * time. At second 6 they are turned back on and the loop restarts. i and i2 let each coroutine
 * start once per cycle, because the (int)times checks stay true for a whole second of frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class yinxingfangkuai : MonoBehaviour
{
    // Start is called before the first frame update
    public float times;
    public Color color;
    public Color color2;
    int i;
    int i2;
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        times += Time.deltaTime;
        // i grows every frame during second 3, but the coroutine starts only when it equals 1.
        if ((int)times == 3)
        {
            i++;
            if (i == 1)
            {
                StartCoroutine("DoForAndDelay");
            }
         
        }
      
        if ((int)times == 0)
        {
            i2++;
            if (i2 == 1)
            {
                StartCoroutine("DoForAndDelay2");
            }

        }

        // One DoForAndDelay2 starts per child, each walking every child, and the counters and
        // timer reset. On the next frame (int)times is 0 again, so the i2 branch starts one more.
        if ((int)times ==6)
        {
           
            
            foreach (Transform item in gameObject.transform)
            {
               
                StartCoroutine("DoForAndDelay2");
            }
            i = 0;
            i2 = 0;
            times = 0;
        }

    }
    IEnumerator DoForAndDelay()
    {
        
            foreach (Transform item in gameObject.transform)
            {
                
                 item.gameObject.GetComponent<SpriteRenderer>().color = color;
                 item.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // Children switch off 0.12 seconds apart; with five children the last goes off
                // 0.48 seconds after the first.
                yield return new WaitForSeconds(0.12f);

            }
    }
    IEnumerator DoForAndDelay2()
    {

            foreach (Transform item in gameObject.transform)
            {

            item.gameObject.GetComponent<SpriteRenderer>().color = color2;
            item.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            yield return new WaitForSeconds(0.2f);

            }
    }
}
