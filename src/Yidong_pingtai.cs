using UnityEngine;

/// <summary>
/// Slides along x until it enters a trigger tagged wall, then turns round.
/// </summary>
public class Yidong_pingtai : MonoBehaviour
{
    public int dir = 1;
    public int speed = 2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The speed is fixed at 2; the speed field is not read here.
        transform.Translate(Vector3.left * dir * 2 * Time.deltaTime, Space.World);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        string name = collision.tag;

        switch (name)
        {
            case "wall":
            Debug.Log("进行碰撞了");
                if (dir == 1)
                {
                    dir = -1;
                }
                else
                {
                    dir = 1;
                }
                break;


        }
    }
}
