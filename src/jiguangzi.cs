using UnityEngine;

/// <summary>
/// Laser beam segment: damages the player on touch.
/// </summary>
public class jiguangzi : MonoBehaviour
{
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
       
        if (collision.gameObject.transform.tag == "Player")
        {
            // Passes true to reduce; what that flag selects is decided in GameManger.
            FindObjectOfType<GameManger>().reduce(true);
        }
        
        
    }
}
