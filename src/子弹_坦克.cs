using UnityEngine;

/// <summary>
/// Tank shell moving along x by the shared static dir and destroyed on any collision.
/// </summary>
public class 子弹_坦克 : MonoBehaviour
{
    public float speed=7.47f;
    public static int dir= -1;
    [Header("持续时间")]
    public float time=3.5f;

    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        

        transform.position += Vector3.right * speed * dir * Time.deltaTime;
        // Invoke is queued again every frame, so the first scheduled call destroys the shell about
        // time seconds after spawn.
        Invoke("des", time);
        
    }
    void des()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Destroy is deferred to end of frame, so the player check below still runs.
        des();
        if (collision.collider.tag=="Player")
        {
            FindObjectOfType<GameManger>().reduce(1);
        }
    }
}
