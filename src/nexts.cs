using UnityEngine;
using UnityEngine.SceneManagement;

public class nexts : MonoBehaviour
{
    public static bool zhuangtai;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// zhuangtai is static and is set by biaoqing. While it is true, the Player loads the scene at
    /// the next build index.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (zhuangtai == true)
        {
            if (collision.tag == "Player")
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }  
    }
}
