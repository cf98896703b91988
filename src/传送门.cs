using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Portal: shows the transition object and loads the next scene in build order.
/// </summary>
public class 传送门 : MonoBehaviour
{
    public GameObject donghua;
    public GameObject next;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag== "Player")
        {
            donghua.SetActive(true);
            // Needs a following scene in build settings; the last scene has none.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

}
