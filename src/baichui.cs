using UnityEngine;

/// <summary>
/// Pendulum trap: touching it knocks the player back and takes health.
/// </summary>
public class baichui : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("摆锤物体碰撞"+ collision.gameObject.tag);
            // Only the trigger hurts; the collision callback is empty.
            FindObjectOfType<GameManger>().reduce();
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

    }

}
