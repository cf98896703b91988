using UnityEngine;

public class penqidonghua : MonoBehaviour
{
    private int time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 1.5 degrees about y per frame, so the speed depends on frame rate.
        transform.Rotate(new Vector3(0, 1.5f, 0));
    }
}
