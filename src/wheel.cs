using UnityEngine;

/// <summary>
/// Spins about Z at speed degrees per second.
/// </summary>
public class wheel : MonoBehaviour
{
    // Start is called before the first frame update
    public float speed=25f;
    public bool 反向;
    void Start()
    {
        
    }

    void Awake()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // 反向 set gives clockwise rotation, unset counter-clockwise.
        if (反向)
            transform.Rotate(0, 0, -speed * Time.deltaTime);
        else
            transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
