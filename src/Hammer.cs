using UnityEngine;

public class Hammer : MonoBehaviour
{
    float speed = -40f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins clockwise at 40 degrees per second of scaled time.
        transform.Rotate(0, 0, speed * Time.deltaTime);//z轴旋转
    }
}
