/*
 * Each frame destroys the object tagged Box if it is the first thing hit by a 33-unit rightward
 * ray on the chosen layer.
 */
using UnityEngine;

public class 方块销毁点 : MonoBehaviour
{
    private RaycastHit2D ray;
    public LayerMask layer;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        ray = Raycast(new Vector2(0.25f, -0.65f), Vector2.right, 33f, layer);


        if (ray)
        {
            // Only the nearest hit is checked, so a non-Box collider in front hides any boxes
            // further along the ray.
            if (ray.transform.gameObject.tag== "Box")
            {
                Destroy(ray.transform.gameObject);
            }
        }
    }

   

    private RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;

        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color colorS = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, colorS);
        return hit;
    }
}
