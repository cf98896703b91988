/*
 * Shows and hides the pause and game-over panels and sets Time.timeScale. PauseGame only shows the
 * panel, and timezan freezes time as a separate step. PauseGam_Guanbi hides the panel and sets the
 * scale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public GameObject pauseGame;
    public GameObject gameover;
    public Text text;
    public Animator animation;
    public void PauseGame()
    {
        pauseGame.SetActive(true);
    }
    public void timezan()
    {
        Debug.Log("时间暂停了");
        Time.timeScale = 0;      
    }
    public void PauseGam_Guanbi()
    {
        pauseGame.SetActive(false);
        Time.timeScale = 1;
    }
    public void gameOver()
    {
        gameover.SetActive(true);
        animation.SetTrigger("overBF");
    }


    public void SaveGame()
    {
     

    }

}
