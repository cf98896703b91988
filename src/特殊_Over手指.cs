using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Same joystick selection as the revive panel, but the button always reloads the scene whatever is
/// selected.
/// </summary>
public class 特殊_Over手指 : MonoBehaviour
{
    public Joystick joystick;

    public float direction;

    /// <summary>
    /// Starts at 1, so the exit highlight is assumed until the stick is moved left.
    /// </summary>
    public float xuan = 1;//判断是哪个按键是退出还是返回
    public GameObject tuichu; 
    public GameObject fuhuo; 
    public Button abt; 
    public Button B; 

    private void Awake()
    {

        abt.onClick.AddListener(delegate
        {//正常复活按钮

            
            Debug.Log("确定案件");

          
                // Reloads by scene name, so any selection restarts the level from the beginning;
                // the panel is shown while time is stopped, so the time scale is restored.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                Time.timeScale = 1;
            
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
