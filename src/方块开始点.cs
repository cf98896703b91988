/*
 * Starts every 投掷方块 spawner by setting the shared statics flag once its 15-unit upward ray from a
 * fixed offset hits the chosen layer.
 */
using UnityEngine;

public class 方块开始点 : MonoBehaviour
{
    private RaycastHit2D ray;
    public LayerMask layer;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ray = Raycast(new Vector2(0.25f, -0.65f), Vector2.up, 15f, layer);//落下点
        if (ray)
        {
            // This class writes only true, so it never stops the spawners itself.
            投掷方块.statics = true;    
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
