using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty level component; holds no state.
/// </summary>
public class Level : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
      
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
