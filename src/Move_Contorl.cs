using UnityEngine;

/// <summary>
/// Empty component; attaching it changes nothing.
/// </summary>
public class Move_Contorl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
