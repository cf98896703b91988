/*
 * Uses the joystick to choose between two options on a game-over panel, then acts on the choice
 * when abt is clicked. Update stores the choice in xuan and shows the matching highlight: fuhuo
 * for left and tuichu for right. The listener added in Awake reads xuan and either calls
 * GameOver.fuhuo or reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Over手指 : MonoBehaviour
{
    public  Joystick joystick;
    public float direction;
    public float xuan = 2f;
  
    public GameObject tuichu;
    public GameObject fuhuo;
    public Button abt;

    public Button B;
    void Awake()
    {
        abt.onClick.AddListener(() => {
            // xuan starts at 2, so a click before any stick movement takes the fuhuo branch.
            if (xuan==2f||xuan==0f)
            {
                FindObjectOfType<GameOver>().fuhuo();
            }
            else
            {
    
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                Time.timeScale = 1;
                this.gameObject.SetActive(false);
                return;
            }

        });
    }

    // Start is called before the first frame update
    void Start()
    {
        
 
    }

    // Update is called once per frame
    void Update()
    {
        direction = joystick.Horizontal;
        // A centred stick returns here, so xuan and the highlights keep the last choice.
        if (direction==0)
        {
            return;
        } 

        if (direction>0)
        {
            Debug.Log("执行这里");
            fuhuo.SetActive(false);
            tuichu.SetActive(true);
            xuan = 1f;
        }      
        if (direction<0)
        {
            xuan = 2f;
            tuichu.SetActive(false);
            fuhuo.SetActive(true);
        }

    }



 

    private void FixedUpdate()
    {

    }






}
