using UnityEngine;

/// <summary>
/// Start trigger that activates the chase object and raises the shared zuizhu flag.
/// </summary>
public class 追组开始 : MonoBehaviour
{
    public static bool zuizhu;
    /// <summary>
    /// This field hides Component.gameObject, so it refers to the assigned target, not this object.
    /// </summary>
    public GameObject gameObject;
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
            gameObject.SetActive(true);
            zuizhu = true; 
        }
    }
}
