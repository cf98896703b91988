using UnityEngine;

/// <summary>
/// Blocker; only logs when dici_1 enters it.
/// </summary>
public class 挡板 : MonoBehaviour
{
    // Start is called before the first frame update
    GameObject ci;
    void Start()
    {
        // Looks the spike up by name; null if no object is named dici_1.
        ci = GameObject.Find("dici_1");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     private void OnCollisionEnter2D(Collision2D collision)
    {
       
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
       

        if (collision.name == "dici_1") 
        {
            Debug.Log("pendaole");
            
        }    
    }
}
