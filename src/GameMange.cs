using UnityEngine;

/// <summary>
/// Spawns the player prefab at this object's position and rotation when the scene starts.
/// </summary>
public class GameMange : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(this.player, transform.position, gameObject.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
