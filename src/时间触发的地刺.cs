using UnityEngine;

/// <summary>
/// Timed ground spike with no behaviour yet.
/// </summary>
public class 时间触发的地刺 : MonoBehaviour
{
    // Start is called before the first frame update
    Transform ci;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
