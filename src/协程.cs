using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the two ways of waiting in a coroutine.
/// </summary>
public class 协程 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator wait() {
        for (int i = 0; i < 6; i++) {
            Debug.Log("携程+"+i);
            // Six log lines, three seconds apart, about 18 seconds in all; scaled time, so it
            // stalls while timeScale is 0.
            yield return new WaitForSeconds(3);
        }
    }
    IEnumerator wait1()
    {
        for (int i = 0; i < 6; i++)
        {
            Debug.Log("携程+" + i);
            // Yielding 0 only waits one frame, so six steps take six frames.
            yield return 0;//代表执行到下一帧
        }
    }
}
