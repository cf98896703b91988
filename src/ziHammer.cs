using UnityEngine;

/// <summary>
/// Hammer head contact; only logs when the player is hit.
/// </summary>
public class ziHammer : MonoBehaviour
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
        if(collision.tag== "Player")
        {
            Debug.Log("你死了");
        }
    }
}
