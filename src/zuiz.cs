/*
 * A homing projectile that each frame turns its local up axis toward the object tagged Player and
 * moves along it at 3 units per second, with no range limit. On any trigger contact it calls
 * GameManger.reduce if the collider is the player. It then spawns boom at its own position and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class zuiz : MonoBehaviour
{
    
    [Header("配置参数")]
    public GameObject boom;

  
    [Header("目标物体数据")]
    public float x;
    public float y;
    GameObject mubiao2;
    

    [Header("本物体位置信息")]
    
  

    public float x2;
    public float y2;
    public float times;
    public static bool kaiqi_Static ;
   
    
    public static bool kaiqi_sta;
    public static bool diaoyong;

    // Start is called before the first frame update
    void Start()
    {
        mubiao2 = GameObject.FindGameObjectWithTag("Player");
        
    }

    // Update is called once per frame
    void Update()
    {
            x = mubiao2.transform.position.x;
            y = mubiao2.transform.position.y;
            x2 = gameObject.transform.position.x;
            y2 = transform.position.y;

            Vector2 direction = mubiao2.transform.position - transform.position;
            // Subtracting 90 degrees aligns local up, rather than right, with the direction to the
            // player, matching the Vector3.up move below.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg -90;
            transform.rotation = Quaternion.AngleAxis(angle, transform.forward);
           

                // Translate works in local space, so this heads straight at the player's current
                // position.
                transform.Translate(Vector3.up * 3 * Time.deltaTime);

            
           
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("进入方法");
        if (collision.gameObject.tag== "Player")
        {


            mubiao2 = GameObject.FindGameObjectWithTag("Player");
            FindObjectOfType<GameManger>().reduce();
            Debug.Log("执行减血了");
        }
        // The spawn and destroy run for any trigger, so walls and other colliders also end the
        // projectile.
        Instantiate(boom, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
