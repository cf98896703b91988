/*
 * A spinning gear that reacts to player contact by trigger or collision: with moshi 0 it slows
 * time and then calls GameManger.dead, otherwise it calls GameManger.reduce.
 */
using UnityEngine;

public class 齿轮 : MonoBehaviour
{
    public float speed;

    public int moshi;//如果moshi为0 则执行延时死亡 否则执行 reduce
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Negative z rotation turns clockwise at speed degrees per second.
        transform.Rotate(new Vector3(0, 0, 1) * -1 * speed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Debug.Log("执行了Dead");
            if (moshi == 0)
            {
                // Invoke runs on scaled time, so at 0.1 scale the 0.09 s delay lasts about 0.9
                // real seconds.
                Time.timeScale = 0.1f;
                //触发延时死亡
                Invoke("dead", 0.09f);
            }
            else
            {
                FindObjectOfType<GameManger>().reduce();
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            if (moshi == 0)
            {
                Time.timeScale = 0.1f;
                //触发延时死亡
                Invoke("dead", 0.09f);
            }
            else
            {
                FindObjectOfType<GameManger>().reduce();
            }
            
        }
    }

    private void dead()
    {
        Debug.Log("执行了Dead");
        //进入死亡阶段
        Time.timeScale = 1f;
        // Normal time is restored before dead runs.
        FindObjectOfType<GameManger>().dead(); 
    }

}
