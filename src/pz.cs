using UnityEngine;

/// <summary>
/// Back-and-forth mover reversed by walls.
/// </summary>
public class pz : MonoBehaviour
{
    public int dir=1;
    public int speed=2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves at speed units per second.
        transform.Translate(Vector3.left * dir * speed * Time.deltaTime);
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        string tagName= collision.tag;
        switch (tagName)
        {
            // Only objects tagged "wall" reverse the direction.
            case "wall":Debug.Log("进行碰撞了");
                if(dir==1)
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
