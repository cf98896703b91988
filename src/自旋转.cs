using UnityEngine;

/// <summary>
/// Spins clockwise at speed degrees per second.
/// </summary>
public class 自旋转 : MonoBehaviour
{
    
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate((new Vector3(0, 0, 1)) * -1 * speed * Time.deltaTime);
    }
}
