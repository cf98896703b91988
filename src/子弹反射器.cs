/*
 * Spawns zidan copies beside itself, xPos units to the right when zidanDir is 1 or to the left
 * when it is -1, and writes the matching direction into the static 子弹.dir. DHfashe fires once and
 * plays the sound; fashe repeats the same spawn every JGtime seconds for as long as it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 子弹反射器 : MonoBehaviour
{
    public GameObject zidan;
    public bool dir;
    public float JGtime=2;
    public float xPos=2;
    public int zidanDir=1;
    public Quaternion rotation = Quaternion.identity;

    public float ces = 0;
    public float cs2 = 0;
    public float cs3 = 0;

    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        rotation.eulerAngles = new Vector3(-6, 0, 0);
    }
    // Update is called once per frame
    void Update()
    {
        // Rewrites 子弹.dir every frame, so with several emitters the one updated last decides the
        // shared value.
        if (zidanDir == 1)
                子弹.dir = 1;
        //左
        if (zidanDir == -1)
                子弹.dir = -1;
    }


    private IEnumerator fashe()
    {
        while (true)
        {
            if (zidanDir == 1)
            {
                //右 
                Instantiate(zidan, gameObject.transform.position + new Vector3(xPos, 0, 0), Quaternion.Euler(0, 0, -180)) ;
                子弹.dir = 1;
            }
            //左
            if (zidanDir == -1)
            {
                Instantiate(zidan, gameObject.transform.position + new Vector3(-xPos, 0, 0), Quaternion.Euler(0, 0, 0));
                子弹.dir = -1;
            }
                yield return new WaitForSeconds(JGtime);
        }
    }

    /// <summary>
    /// Any zidanDir other than 1 or -1 spawns nothing, though the sound still plays.
    /// </summary>
    public void DHfashe()
    {
        //右 
        if (zidanDir == 1)
        {
            
            // Right-facing copies are turned 180 degrees about z; left-facing ones keep no
            // rotation.
            Instantiate(zidan, gameObject.transform.position + new Vector3(xPos, 0, 0), Quaternion.Euler(0, 0, -180));
            子弹.dir = 1;
        }
            //左 
        if (zidanDir == -1)
        {
            Instantiate(zidan, gameObject.transform.position + new Vector3(-xPos, 0, 0), Quaternion.Euler(0, 0, 0));
            子弹.dir = -1;
        }
        audioSource.Play();
    }
}
