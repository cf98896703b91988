/*
 * Lets the horizontal joystick choose between a revive option and an exit option on a game-over
 * panel, and a button confirm the choice. Update shows the chosen option's object and stores the
 * choice in xuan, leaving it unchanged while the stick rests at zero. The click listener added in
 * Awake acts on xuan.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;



public class 原地复活的Over手指 : MonoBehaviour
{
    public Joystick joystick;

    public float direction;

    public float xuan = 2;//判断是哪个按键是退出还是返回
    public GameObject tuichu; 
    public GameObject fuhuo; 
    public Button abt; 
    public Button B; 

    private void Awake()
    {

        abt.onClick.AddListener(delegate
        {//原地复活按钮点击事件

            // xuan 2 or 0 revives in place through GameOver.Yuanfuhuo; any other value, such as 1
            // after pushing right, reloads the current scene.
            if (xuan==2 ||xuan ==0)
            {
                Debug.Log("点击事件2=复活");
                FindObjectOfType<GameOver>().Yuanfuhuo();
                
            }
            else
            {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);//是关闭按钮的话
                // LoadScene finishes on the next frame, so these lines still run on this panel.
                Time.timeScale = 1;
                gameObject.SetActive(false);
                Debug.Log("这是点击事件2");
            }
             
      
        });

    }
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        direction = joystick.Horizontal;

        if (direction == 0)
        {
            return;
        }
        if (direction > 0)
        {//退出按钮选中
            Debug.Log("执行这里");
           fuhuo.SetActive(false);//复活不显示
            tuichu.SetActive(true);//退出显示
            xuan = 1;//判断退出按钮
        }
        if (direction < 0)
        {//复活按钮选中
            xuan = 2;
            tuichu.SetActive(false);
            fuhuo.SetActive(true);


        }

      
    }
    private void FixedUpdate()
    {
       
    }
}
