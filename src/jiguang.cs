using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Laser group: switches child beams off and on one by one in an endless cycle.
/// </summary>
public class jiguang : MonoBehaviour
{
    // Start is called before the first frame update

    public float lenght=101.3f;
    public float times;
    public float times2;
    public Sprite sp;
    public Sprite sp2;
    int i;
    bool kaishi;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        times2 += Time.deltaTime;
        times+=Time.deltaTime;

        // True for every frame in which times2 is between 3 and 4; kaishi lets the endless cycle
        // coroutine start on the first of them only.
        if ((int)times2 == 3 && !kaishi)
        {
            kaishi = true;
            StartCoroutine("DoForAndDelay",1f);
        }
        
        
    }
    /// <summary>
    /// Walks each child group: turns its items off one per period, then back on one per period.
    /// </summary>
    IEnumerator DoForAndDelay(float zouqi)
    {
        while(true)
        {
            foreach (Transform zi in gameObject.transform)
            {
                foreach (Transform item in zi.gameObject.transform)
                {
                    item.gameObject.SetActive(false);
                    yield return new WaitForSeconds(zouqi);
                }
                foreach (Transform item in zi.gameObject.transform)
                {
                    // Counts beams switched on; the warning flash starts only when the count is 1,
                    // and tixing sets it back to 0.
                    i++;
                    
                    if (i == 1)
                    {
                        StartCoroutine("tixing");
                    }
                    item.gameObject.SetActive(true);
                    yield return new WaitForSeconds(zouqi);
                }

            }
        }
    }
    /// <summary>
    /// Warning flash: swaps to sp2 and back three times, 0.1 seconds each, about 0.6 seconds in
    /// all.
    /// </summary>
    IEnumerator tixing()
    {
        for (int i = 0; i < 3; i++)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sp2;
            yield return new WaitForSeconds(0.1f);
            gameObject.GetComponent<SpriteRenderer>().sprite = sp;
            yield return new WaitForSeconds(0.1f);
        }
        // Resets the shared counter so the next reactivation pass flashes again.
        i = 0;
        times = 0;
    }
}
