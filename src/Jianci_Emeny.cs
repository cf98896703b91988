using UnityEngine;

/// <summary>
/// Has no behaviour yet; it can only be used as a marker component.
/// </summary>
public class Jianci_Emeny : MonoBehaviour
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
