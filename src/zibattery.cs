using UnityEngine;

/// <summary>
/// Turret shot; moves 1 unit per second along its local left.
/// </summary>
public class zibattery : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime);
    }
}
