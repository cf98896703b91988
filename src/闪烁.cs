/*
 * Blinks one child object. Awake picks the child, kai starts the Shan coroutine that toggles it
 * every time seconds, and guan deactivates this object, which also stops the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class 闪烁 : MonoBehaviour
{
    private Transform wu;
    public bool zt;
    public float time;
    public GameObject wu2;
    /// <summary>
    /// 获取父物体上的子物体
    /// </summary>
   private void Awake()
    {

        // Each pass overwrites wu, so it ends as the last child; with no children it stays null,
        // and Shan's first toggle fails with a null reference.
        foreach (Transform child in this.transform)
        {
            wu = child;
        }
    }

    public void huoqu()
    {

        foreach (Transform child in this.transform)
        {
            wu = child;
          
            Debug.Log("子物体  "+ wu);
        }
    }

    void Start()
    {


    }
    public void kai()
    {
        StartCoroutine(Shan());
    }
    public void guan()
    {
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        

    }

    IEnumerator Shan()
    {

        while (true)
        {
            

            Debug.Log("执行");
            // zt records whether the child is shown. Starting from false, the first pass shows it,
            // and time 0.5 gives a 1 s show-and-hide cycle.
            if (zt)
            {
                wu.gameObject.SetActive(false);
                zt = false;
            }
            else
            {
                wu.gameObject.SetActive(true);
                zt = true;
            }
            yield return new WaitForSeconds(time);
        }

     
    }
}
