using UnityEngine;

/// <summary>
/// Kill boundary: touching it kills the player outright through GameManger.dead.
/// </summary>
public class 死亡边界 : MonoBehaviour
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
           
            Debug.Log("Dead");
            FindObjectOfType<GameManger>().dead();

        }
    }
}
