using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Spike behaviour with no logic of its own.
/// </summary>
public class 尖刺 : MonoBehaviour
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
