using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holder for the shared end flag; the player entry does nothing.
/// </summary>
public class 特殊深渊情况 : MonoBehaviour
{
    public static bool end;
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
            
        }
    }
}
