/*
 * Declares a component whose Start and Update do nothing, so attaching it adds no behaviour.
 */
using UnityEngine;

public class bounceEmeny : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
