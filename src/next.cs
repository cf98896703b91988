using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Freezes the game once the first Animator layer has played through one full cycle.
/// </summary>
public class next : MonoBehaviour
{
    public static Animator ani;
    // Start is called before the first frame update
    void Start()
    {
        // Static, so only the last next instance to start is polled by every instance.
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // normalizedTime reaches 1 at the end of one loop of the current state.
        if (ani.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
        {
            Time.timeScale = 0;
          

        }

    }

    public void Over()
    {
        Debug.Log("游戏结束");
        GameUI.tip = "游戏结束";
    }

    public void Anmend()
    {
        //根据时间停止所有速度
        Time.timeScale = 0;
    }
    public void back()
    {
    }

    private void sd()
    {
    }
    //原地复活按键里的 这个函数

    public void Yuanfuhuo()
    {

    }

    //这个函数是死亡界面的按钮功能
    public void fuhuo()
    {
    }
}
