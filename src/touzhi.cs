/*
 * Spawns falling objects in two timed modes driven by static flags shared with biaoqing. Starts
 * spawns 21 objects under fulei, then raises biaoqing.tesu2. biaoqing later calls die and sets
 * moshi2, which spawns above the player and, after its 29th spawn, raises biaoqing.tesu3. gamewuti
 * needs at least 21 prefabs.
 */
using UnityEngine;

public class touzhi : MonoBehaviour
{
    public GameObject[] gamewuti;
    /// <summary>
    /// This array hides the component's own transform property, so transform[0] below is an
    /// inspector-assigned spawn anchor.
    /// </summary>
    public Transform[] transform;
    public GameObject fulei;
    public GameObject fulei2;

    public GameObject player;

    public static bool moshi2;
    public static bool Starts;
    public float times;

    public int num;//用于计数生成次数
    public GameObject daodan;
    public int moshi2num;//模式2中生成的物体数量
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Starts == true)
        {
            times = times + Time.deltaTime;
            if (times >= 4)
            {
                //实例化物体
                int i = UnityEngine.Random.Range(0, 21);
                GameObject game = Instantiate(gamewuti[i], transform[0].position + new Vector3(UnityEngine.Random.Range(0f, 20f), UnityEngine.Random.Range(0f, 20f)), Quaternion.identity);
                game.transform.parent = fulei.transform;
                game.transform.Translate(Vector3.down * 3);
                // After each spawn, times restarts at a random 0 to 2, so spawns come 2 to 4
                // seconds apart.
                times = UnityEngine.Random.Range(0f, 2f);
                num++;
                // With num starting at 0, this passes on the 21st spawn.
                if (num > 20)
                {
                    biaoqing.tesu2 = true;
                    Starts = false;
                }
            }

        }

        if (moshi2 == true)
        {
            times = times + Time.deltaTime;
            if (times >= 5)
            {
                int i = UnityEngine.Random.Range(0, 21);
                // Integer Range excludes its maximum, so i is 0 to 20 and the object appears 5 to
                // 15 units above the player.
                GameObject game = Instantiate(gamewuti[i], player.gameObject.transform.position + new Vector3(0, UnityEngine.Random.Range(5, 16)), Quaternion.identity);
                game.transform.parent = fulei2.transform;
                times = UnityEngine.Random.Range(0f, 2f);
                moshi2num++;
                // From the 5th to the 8th spawn, a 1 in 4 chance adds one more object, unparented,
                // 3 to 4 units right of the player.
                if ((moshi2num >= 5) && (moshi2num <= 8))
                {
                    int j = UnityEngine.Random.Range(0, 21);
                    //增加难度
                    if (UnityEngine.Random.Range(0, 4) == 1)
                    {
                        Instantiate(gamewuti[j], player.gameObject.transform.position + new Vector3(UnityEngine.Random.Range(3, 5), UnityEngine.Random.Range(7, 16)), Quaternion.identity);
                    }
                }
                // From the 25th spawn on, a 1 in 10 chance also drops a daodan.
                if(moshi2num>24)
                {
                    if (UnityEngine.Random.Range(0, 10) == 1)
                    {
                        Instantiate(daodan, player.gameObject.transform.position + new Vector3(UnityEngine.Random.Range(3, 5), UnityEngine.Random.Range(7, 16)), Quaternion.identity);
                    }
                    
                }

                if (moshi2num > 28)
                {
                    moshi2 = false;
                    biaoqing.tesu3 = true;
                }
            }
        }

    }
    /// <summary>
    /// Destroying fulei also destroys every mode-one object parented to it.
    /// </summary>
    public void die()
    {
        Destroy(fulei);
    }
}
