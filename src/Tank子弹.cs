/*
 * Fires the zidan prefab from this object every JGtime seconds while the object is active,
 * starting from Start. For each shot it reads the SpriteRenderer's flipX, which tankMove sets from
 * its walking direction. That value picks the spawn side, the spawn rotation and the shared
 * 子弹_坦克.dir.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tank子弹 : MonoBehaviour
{
    public GameObject zidan;

    public float JGtime=2;
    public bool dir;
    public float xPos = 2f;
    public float ces;
    public float cs2;
    public float cs3;
    public Quaternion rotation = Quaternion.identity;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(fashe());
        rotation.eulerAngles = new Vector3(-6f, 0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator fashe()
    {

        while (true)
        {


            if (gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                // dir is static, so this sets the travel direction for every 子弹_坦克 at once, not
                // only for the one spawned next.
                子弹_坦克.dir = 1;
                Instantiate(zidan ,transform.position + new Vector3(-xPos, 0, 0), Quaternion.Euler(0, 0, -180));
                

            }
            else
            {
                子弹_坦克.dir = -1;
                Instantiate(zidan, transform.position +new Vector3(xPos, 0, 0), Quaternion.Euler(0, 0, 0));
                
            }

            yield return new WaitForSeconds(JGtime);

        }
    }
}
