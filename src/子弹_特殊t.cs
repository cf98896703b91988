using UnityEngine;

/// <summary>
/// Straight-moving projectile whose direction is a per-instance field, unlike the shared static dir
/// of the other shells.
/// </summary>
public class 子弹_特殊t : MonoBehaviour
{
    public float speed=7.47f;
    public int dir= -1;
    [Header("持续时间")]
    public float time=3.5f;

    

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        

        transform.position += new Vector3(1,0,0) * speed * dir * Time.deltaTime;
        // Queued every frame; the earliest call ends the projectile after about time seconds.
        Invoke("des", time);
        
    }
    void des()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("盒装其的触碰");
        des();
        if (collision.collider.tag=="Player")
        {
            FindObjectOfType<GameManger>().reduce(1);
        }
    }
}
