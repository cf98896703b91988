/*
 * Blinks one child object. Awake and huoqu point wu at the last child, kai starts Shan to toggle
 * that child every time seconds, and guan deactivates this object, which ends the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class 闪烁无金币 : MonoBehaviour
{
    private Transform wu;
    public bool zt;
    public float time;

    /// <summary>
    /// 获取父物体上的子物体
    /// </summary>
   private void Awake()
    {

        foreach (Transform child in this.transform)
        {
            wu = child;

            Debug.Log("子物体  " + wu);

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
        // Each call starts a further Shan loop that works on the same child and the same zt flag.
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
            // The flag alternates on each pass, so wu is shown and hidden in turn; with time 0.25
            // it changes four times a second.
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
