using UnityEngine;

/// <summary>
/// Turret that spawns one zi every 3 seconds while enabled.
/// </summary>
public class battery : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public GameObject zi;
    /// <summary>
    /// Countdown in seconds; reset to 3 after each spawn.
    /// </summary>
    private float CreatTime = 3;

    // Update is called once per frame
    void Update()
    {
        CreatTime -= Time.deltaTime;
        if (CreatTime <= 0)
        {
            // Spawns 3 units left of and 0.5 below the turret, with the turret's rotation.
            Instantiate(zi, new Vector3(transform.position.x - 3, transform.position.y - 0.5f, transform.position.z), gameObject.transform.rotation);
            CreatTime = 3;
        }
        
    }
}
