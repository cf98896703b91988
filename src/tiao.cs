/*
 * Bobs the object vertically around the height it had in Awake.
 */
using UnityEngine;

public class tiao : MonoBehaviour
{
    public float zhenFu = 10f;
    public float HZ = 1f;
    private Vector3 trans1;
    private Vector2 trans2;
    void Awake()
    {
        trans1 = this.transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        trans2 = trans1;
        // zhenFu sets how far it moves each way. The period is 2/HZ seconds, so HZ 2 gives one
        // cycle per second.
        trans2.y = Mathf.Sin(Time.time * Mathf.PI * HZ) * zhenFu + trans1.y;
        // The Vector2 copy keeps the starting x and sets z to 0.
        this.transform.position = trans2;
    }
}
