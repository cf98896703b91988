/*
 * Moves the object along its local x axis at speed units per second: left when direction is true
 * and right when it is false. value turns direction into DirValue each frame, and this class never
 * changes direction itself.
 */
using UnityEngine;

public class RepeBrick : MonoBehaviour
{
    public float DirValue;
    public float speed;
    public float start;
    public float end;

    public bool direction=true;
    void Start()
    {
        
    }

    void Update()
    {
        
            value();
            transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime);
        
    }

    void value()
    {
        if (direction)
        {
            DirValue = -1;
        }
        else
            DirValue = 1;
    }

    void inspect()
    {
        float posX = transform.position.x;

        if (posX + start < posX)
        {
            float a = posX;
            float b = posX + end;
        }
    }
   
}
