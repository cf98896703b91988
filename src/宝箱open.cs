using UnityEngine;

public class 宝箱open : MonoBehaviour
{
    public GameObject baos;
    public float leixing;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    //leixing为0时 掉一个金币 wei1时 掉多个金币 
    private void end()
    {
        // leixing is a float compared exactly with 0 and 1. Any other value spawns nothing and
        // leaves the animator running.
        if (leixing == 0)
        {
            GetComponent<Animator>().speed = 0f;
            Instantiate(baos, transform.position, transform.rotation);
        }

        else if (leixing == 1)
        {
            GetComponent<Animator>().speed = 0f;
            // leixing 1 gives five baos, one offset by (1,1) and four at the same spot.
            Instantiate(baos, transform.position, transform.rotation);
            Instantiate(baos, transform.position+new Vector3(1,1,0), transform.rotation);
            Instantiate(baos, transform.position, transform.rotation);
            Instantiate(baos, transform.position, transform.rotation);
            Instantiate(baos, transform.position, transform.rotation);
        }
    }
}
