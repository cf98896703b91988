using UnityEngine;

public class xialuo : MonoBehaviour
{
    private Rigidbody2D rig;
    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The Player is hurt only if this body moves vertically faster than 0.05. Any trigger contact
    /// then removes this script, so it can hit at most once.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Debug.Log("当前速度是"+rig.velocity.y);
            if (Mathf.Abs(rig.velocity.y) > 0.05f)
                FindObjectOfType<GameManger>().reduce(true);
        }
        Destroy(GetComponent<xialuo>());
    }
}
