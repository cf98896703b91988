/*
 * Moves on a zigzag path. The x direction dirc reverses each time the time counter reaches juli.
 * The y direction dir reverses on any trigger contact other than the player; a player contact
 * calls GameManger.reduce instead.
 */
using UnityEngine;

public class 转轮 : MonoBehaviour
{
    [Range(0, 600)]
    [Header("固定长度调整")]
    public float juli;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame

   
    void Update()
    {
        // With speed 1 each second moves 5 units in x and 3 in y, each sign given by dirc and dir.
        transform.Translate(new Vector3((dirc * 5), 3 * dir, 0) * Time.deltaTime * speed);

        // time grows by 10 per second, so juli 50 reverses x every 5 seconds.
        time += Time.deltaTime*10;

        if (time >= juli)
        {

            if (dirc == 1)
            {
                dirc = -1;
            }
            else {
                dirc = 1;
            }
 
            time = 0;
        }
    }
    public float speed=1f;
    float dir=1;
    public  int dirc=1;
    private void OnCollisionEnter2D(Collision2D collision)
    {
       
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag== "Player")
        {
            FindObjectOfType<GameManger>().reduce();
        }
        else if(dir==1f)
        {
            dir = -1f;
        }
        else
        {
            dir = 1f;
        }
        
    }
}
