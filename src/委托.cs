/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class 委托 : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
