/*
 * Lets the stick choose between two options on the next-level panel. Pushing left sets xuan to 2
 * and shows fuhuo; pushing right sets it to 1 and shows tuichu. The listener on abt only logs
 * which option is chosen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class next手指 : MonoBehaviour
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
            if (xuan==2f||xuan==0f)
            {
                Debug.Log("调用下一关");
            }
            else
            {
                Debug.Log("这是点击事件2");
            }

        });
    }

    // Update is called once per frame
    void Update()
    {
        direction = joystick.Horizontal;
        // A centred stick leaves the last choice in place.
        if (direction==0)
        {
            return;
        } 

        if (direction>0)
        {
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
