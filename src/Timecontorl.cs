/*
 * Runs the pause menu from a joystick. Holding the stick left or right steps a selection through
 * four entries, and Update highlights the finger image and button of the chosen entry. Clicking
 * button acts on that entry: resume, restart the scene, open or close the music panel, or go back
 * to scene 0. While the music panel is open, the stick sets the static nowmusic and its on/off
 * sprites instead. Closing the panel applies the setting to the AudioListener on shexiangji and
 * saves it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timecontorl : MonoBehaviour
{
    [Tooltip("摇杆")]
    public Joystick joystick;
    //选择类
    private bool xuanzhestate;
    private float miao = 3f;
    /// <summary>
    /// This is the selected entry. The wrap-around in Update keeps it between 1 and 4, and it
    /// indexes shouzhis and buttons as the value minus 1.
    /// </summary>
    private int dangqianweizhi = 1;
    /*选择类 变量*/
    public  static int nowmusic = 1;//读取到存档的数据为1启动声音
    public Image shouzhi;
    public Image[] shouzhis;
    public Button[] buttons;
    private float direction;//手指的方向
    float timestar;//时间
    /// <summary>
    /// Counts the frames the stick has been held since the last step. A value of 1 marks the frame
    /// where timing of the hold starts.
    /// </summary>
    int i = 0;//遥感记录
    /// <summary>
    /// True while the music panel is open. It makes the stick set nowmusic instead of moving the
    /// selection.
    /// </summary>
    private bool yinyuecontor;
    public Button button;
    public GameObject Panel;

    public Sprite[] onoroff;
    public Image[] onandoff;//on 和off打叉

    //声音 做个关闭 开启
    public GameObject shexiangji;
    // Start is called before the first frame update
    void Start()
    {
       
        // Sets the two on/off images from the saved setting, using the same sprite order that
        // Update uses for nowmusic 1 and 0.
        if (GameManger.musicnow)//读取到存档数据是开
        {
            onandoff[0].sprite = onoroff[1];
            onandoff[1].sprite = onoroff[0];
        }
        else//如果关闭
        {
            onandoff[0].sprite = onoroff[0];
            onandoff[1].sprite = onoroff[1];
        }
        
        
        
        
        button.onClick.AddListener(() => {
            switch (dangqianweizhi)
            {
                case 1:
                    // Resuming goes through menu, which hides the pause panel and sets
                    // Time.timeScale back to 1.
                    FindObjectOfType<menu>().PauseGam_Guanbi();
                    return;
                case 2:

                    // LoadScene completes on the next frame, so the lines below still run. The
                    // time scale persists across scenes, so it is set back to 1 here.
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                    Time.timeScale = 1;
                    FindObjectOfType<Music>().Play_Music(7);
                    break;
                case 3:
                    
                    FindObjectOfType<Music>().Play_Music(7);
                    // A second click closes the panel and applies nowmusic: the listener is
                    // switched on or off to match it, and the whole save record is written again.
                    if (yinyuecontor)
                    {
                   
                        Panel.SetActive(false);
                        yinyuecontor = false;
                        if (nowmusic==1)
                        {
                            shexiangji.GetComponent<AudioListener>().enabled = true;
                        }
                        else
                        {
                            shexiangji.GetComponent<AudioListener>().enabled = false;
                        }
                        SaveGame.SaveGames();
                    }
                    else
                    {
                        // Opening the panel hides every finger and leaves only buttons[2]
                        // highlighted. Update skips its highlight switch while the panel is open,
                        // so these settings stay as they are.
                        FindObjectOfType<Music>().Play_Music(7);
                        Panel.SetActive(true);
                        yinyuecontor = true;

                        shouzhis[0].gameObject.SetActive(false);
                        shouzhis[1].gameObject.SetActive(false);
                        shouzhis[2].gameObject.SetActive(false);
                        shouzhis[3].gameObject.SetActive(false);
                        buttons[0].gameObject.GetComponent<Image>().enabled = false;
                        buttons[1].gameObject.GetComponent<Image>().enabled = false;
                        buttons[2].gameObject.GetComponent<Image>().enabled = true;
                        buttons[3].gameObject.GetComponent<Image>().enabled = false;
                    }
                    break;
                case 4:

                    FindObjectOfType<Music>().Play_Music(7);
                    SceneManager.LoadScene(0);
                    break;

                default:
                    break;
            }

        });
        
    }

    // Update is called once per frame
    void Update()
    {
        
        direction = joystick.Horizontal;
        // A released stick ends the hold, so the next push waits its 0.27 s again.
        if (direction == 0)
        {
            i = 0;
        }

        if (direction>0)
        {
            i++;
            if (i == 1)
            {
                // Real time keeps advancing when Time.timeScale is 0, so the hold delay still
                // works while the game is paused.
                timestar = Time.realtimeSinceStartup;
            }

            if (!yinyuecontor)
            {
                // After each step, i and timestar are cleared, so the next held frame restarts the
                // timer. Holding right therefore steps about every 0.27 s: 1, 2, 3, 4, then 1.
                if ((Time.realtimeSinceStartup - timestar) >= 0.27 && direction > 0)
                {
                    FindObjectOfType<Music>().Play_Music(6);
                    // Wraps past the end: 4 is reset to 0, so the increment that follows gives 1.
                    if (dangqianweizhi >= 4)
                    {
                        dangqianweizhi = 0;
                    }
                    i = 0;
                    timestar = 0;
                    dangqianweizhi++;
                }

            }
            else
            {
                Debug.Log("此时为0 ");
                // With the panel open, right chooses off: nowmusic becomes 0 and the sprites swap.
                // The setting is saved only when the panel closes.
                onandoff[0].sprite = onoroff[0];
                onandoff[1].sprite = onoroff[1];
                nowmusic = 0;
            }

        }

        if (direction<0)
        {
            i++;
            if (i == 1)
            {
                timestar = Time.realtimeSinceStartup;
            }
            if (!yinyuecontor)
            {
                if ((Time.realtimeSinceStartup - timestar) >= 0.27 && direction < 0)
                {
                    FindObjectOfType<Music>().Play_Music(6);
                    // Wraps past the start: 1 is set to 5, so the decrement that follows gives 4.
                    if (dangqianweizhi <= 1)
                    {
                        dangqianweizhi = 5;
                    }
                    i = 0;
                    timestar = 0;
                    dangqianweizhi--;
                }    
            }
            else 
            {
                Debug.Log("Music此时变化为1了");
                // Left chooses on (nowmusic 1). Unlike menu steps, this needs no 0.27 s hold.
                onandoff[0].sprite = onoroff[1];
                onandoff[1].sprite = onoroff[0];
                nowmusic = 1;
            }
        }

        // Selection k shows shouzhis[k-1] and enables only the Image of buttons[k-1], so both
        // arrays need at least four entries.
        if (!yinyuecontor)
        {
            switch (dangqianweizhi)
            {
                case 1:
                    shouzhis[0].gameObject.SetActive(true);
                    shouzhis[1].gameObject.SetActive(false);
                    shouzhis[2].gameObject.SetActive(false);
                    shouzhis[3].gameObject.SetActive(false);
                    buttons[0].gameObject.GetComponent<Image>().enabled = true;
                    buttons[1].gameObject.GetComponent<Image>().enabled = false;
                    buttons[2].gameObject.GetComponent<Image>().enabled = false;
                    buttons[3].gameObject.GetComponent<Image>().enabled = false;
                    break;
                case 2:
                    shouzhis[0].gameObject.SetActive(false);
                    shouzhis[1].gameObject.SetActive(true);
                    shouzhis[2].gameObject.SetActive(false);
                    shouzhis[3].gameObject.SetActive(false);
                    buttons[0].gameObject.GetComponent<Image>().enabled = false;
                    buttons[1].gameObject.GetComponent<Image>().enabled = true;
                    buttons[2].gameObject.GetComponent<Image>().enabled = false;
                    buttons[3].gameObject.GetComponent<Image>().enabled = false;
                    break;
                case 3:
                    shouzhis[0].gameObject.SetActive(false);
                    shouzhis[1].gameObject.SetActive(false);
                    shouzhis[2].gameObject.SetActive(true);
                    shouzhis[3].gameObject.SetActive(false);
                    buttons[0].gameObject.GetComponent<Image>().enabled = false;
                    buttons[1].gameObject.GetComponent<Image>().enabled = false;
                    buttons[2].gameObject.GetComponent<Image>().enabled = true;
                    buttons[3].gameObject.GetComponent<Image>().enabled = false;
                    break;
                case 4:
                    shouzhis[0].gameObject.SetActive(false);
                    shouzhis[1].gameObject.SetActive(false);
                    shouzhis[2].gameObject.SetActive(false);
                    shouzhis[3].gameObject.SetActive(true);
                    buttons[0].gameObject.GetComponent<Image>().enabled = false;
                    buttons[1].gameObject.GetComponent<Image>().enabled = false;
                    buttons[2].gameObject.GetComponent<Image>().enabled = false;
                    buttons[3].gameObject.GetComponent<Image>().enabled = true;
                    break;
                default:
                    break;
            }

        }

        


    }




    /// <summary>
    /// Freezes scaled time and sets xuanzhestate.
    /// </summary>
    void timestop()
    {
        Debug.Log("时间暂停了");
        Time.timeScale = 0;
        xuanzhestate = true;
    }
    /// <summary>
    /// Moves shouzhi through four heights spaced 17 units apart, from 150.4 down to 99.4. Right
    /// lowers it and wraps from the bottom back to 150.4. Left raises it and wraps from the top to
    /// 99.4. For example, right gives 150.4, 133.4, 116.4, 99.4, then 150.4.
    /// </summary>
    void xuanze()
    {
        if (shouzhi.rectTransform.position.y<= 99.4f&&direction>0)
        {
            shouzhi.rectTransform.position = new Vector3(197, 150.4f, 0);
            return;
        }
        if (shouzhi.rectTransform.position.y >= 150.4f && direction < 0)
        {
            shouzhi.rectTransform.position = new Vector3(197, 99.4f, 0);
            return;
        }
        if (direction>0)
        {
            shouzhi.rectTransform.position = shouzhi.rectTransform.position - new Vector3(0, 17, 0);
            Debug.Log("向上" + shouzhi.rectTransform.position);
        }

        if (direction<0)
        {
            shouzhi.rectTransform.position = shouzhi.rectTransform.position + new Vector3(0, 17, 0);
            Debug.Log("向下" + shouzhi.rectTransform.position);
        }
       

        
    }
}
