/*
 * Each frame casts a short leftward ray from 14 units below this object; when it hits the layer,
 * the object's scale is set to a fixed size.
 */
using UnityEngine;

public class 玻璃罩打开 : MonoBehaviour
{

    public LayerMask layer;
    private RaycastHit2D ray;
    
    void Start()
    {
        
    }
    void Update()
    {
        ray = Raycast(new Vector2(0, -14), Vector2.left, 0.5f, layer);
        if (ray)
        {
            // The same fixed value is assigned each frame, so the scale stays the same once
            // applied.
            gameObject.transform.localScale = new Vector3(2.121854f, 217, 0);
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
