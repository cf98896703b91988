using UnityEngine;

/// <summary>
/// Spins about Z; the flag sense is the reverse of wheel.
/// </summary>
public class ziwheel : MonoBehaviour
{
    // Start is called before the first frame update

    public float speed=25f;
    public bool 反转;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 反转 set gives counter-clockwise rotation, unset clockwise.
        if(反转)
        transform.Rotate(0, 0, speed * Time.deltaTime);
        else
            transform.Rotate(0, 0, -speed * Time.deltaTime);
    }
}
