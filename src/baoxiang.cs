using UnityEngine;

/// <summary>
/// Chest trigger; it only logs a prompt when the player enters and opens nothing itself.
/// </summary>
public class baoxiang : MonoBehaviour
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
    /// Only the "Player" tag reacts; any other tag falls through the switch.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        string tagName = collision.tag;
        switch (tagName)
        {
            case "Player":Debug.Log("可以按R键开宝箱了");
                break;
        }
    }
}
