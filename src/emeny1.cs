/*
 * Moves an enemy along its local x axis using static state that PZQjiance also writes. Each frame,
 * circles of radius 0.15 at the two child points choose cood, and the object moves only while
 * ismove is true.
 */
using UnityEngine;

public class emeny1 : MonoBehaviour
{
    /// <summary>
    /// Because these fields are static, cood, speed and ismove are shared by every emeny1 instance,
    /// so a change made for one enemy moves all of them.
    /// </summary>
    public static int cood = 1;
    public static float speed = 2;
    public static bool ismove = true;
    public LayerMask layer;

    public Transform qianbody;
    public Transform houbody;
    // Start is called before the first frame update
    void Start()
    {

   
    }

    // Update is called once per frame
    void Update()
    {
        var a = Physics2D.OverlapCircle(qianbody.position, 0.15f, layer);
        var b = Physics2D.OverlapCircle(houbody.position, 0.15f, layer);
        if (a)
        {
            cood = 1;
        }

        // This check runs after the front circle, so when both circles overlap, cood ends at -1.
        if (b)
        {
            cood = -1;
        }


        if (ismove)
        {
            transform.Translate(Vector3.left * speed * cood * Time.deltaTime);

        }
        float a2 = this.transform.localScale.x;
        Vector2 direction2 = new Vector2(a2, 0);


        RaycastHit2D leftWall = Raycast(new Vector2(-0.8f, 0), direction2, 0.02f, layer);
       RaycastHit2D rightWall = Raycast(new Vector2(0.8f, 0), -direction2, 0.02f, layer);

        RaycastHit2D left = Raycast(new Vector2(-3.8f, 0.2f), direction2, 0.35f, layer);

        RaycastHit2D right = Raycast(new Vector2(0.2f, 0.1f), direction2, 0.35f, layer);

    }
    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);

        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }
}
