using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//实现切换到下一个场景
public class nextlevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Coins are saved before the load because the new scene reads them back in GameManger.load.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            SaveGame.Savemoney();//保存金钱
            // Expects the next level to be the next scene in build order; the last scene has no
            // successor.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);//加载下个场景
        }
    }


}
