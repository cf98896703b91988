/*
 * Acts as a conveyor. Each frame a leftward ray finds the first collider on layer and moves that
 * object left at 1.5 units per second. Trigger entry by a Player-layer or Box-tagged object also
 * nudges that object left.
 */
using UnityEngine;

public class zhuanlun : MonoBehaviour
{
    RaycastHit2D die;
    public LayerMask layer;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The ray starts 2.8 units right and 0.4 up and spans 5.5 units left, covering from 2.8
        // right to 2.7 left of the pivot.
        die= Raycast(new Vector2(2.8f, 0.4f), Vector2.left, 5.5f, layer);
        if (die)
        {
            // Translate uses the hit object's own axes, so a rotated object is pushed along its
            // local left.
            die.transform.gameObject.transform.Translate(Vector3.left * 1.5f * Time.deltaTime);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        int idx = LayerMask.NameToLayer("Player");
        if (collision.gameObject.layer == idx )
        {
            // This runs once on entry and scales a tiny distance by frame time, so the steady push
            // comes from the ray in Update.
            collision.gameObject.transform.Translate(Vector3.left*0.0001f*Time.deltaTime);
        }
         if(collision.gameObject.tag== "Box")
        {
            collision.gameObject.transform.Translate(Vector3.left * 0.001f * Time.deltaTime);
        }
        
    }
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        //发出射线
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);


        return hit;
    }
}
