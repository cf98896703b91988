/*
 * Provides two handlers: one loads a scene by its name string, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainUI : MonoBehaviour
{

    public void Level()
    {
        SceneManager.LoadScene("选关");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
