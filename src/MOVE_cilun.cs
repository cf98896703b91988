using UnityEngine;

/// <summary>
/// Moves back and forth or bobs up and down; juli sets how long each stretch lasts.
/// </summary>
public class MOVE_cilun : MonoBehaviour
{
    // Start is called before the first frame update
    int dir = 1;
    public float speed = 1;
    [Range(0, 500)]
    [Header("射线长度调整")]
    public float juli;
    float time;
    public bool 纵向 = false;

    private Vector3 fangxiang;
    [Header("启动共谐震动")]
    public bool gongxie;
    public float zhenFu = 10;

    private Vector3 trans1;
    private Vector2 trans2;
    public float HZ = 1.0f;

    private int newdir = 1;

    [Header("异步齿轮")]
    public bool yibu;
    private void Awake()
    {
        // Stored in Awake so that the sine bob is measured from the start position.
        trans1 = transform.position;//储存当前位置到初始位置啊这样i就可以获取随意多点的三角函数参考值
    }
    void Start()
    {
        if (纵向 == false && yibu == false)
        {
            fangxiang = Vector3.right;
        }
        else if (纵向 == false && yibu == true)
        {
            // Only the mirroring is set here; fangxiang stays zero, so with yibu the plain
            // movement does nothing.
            newdir = -1;//让除了校准以外的物体都向左移动
        }
        if (纵向 == true && yibu == false)
        {
            fangxiang = Vector3.up;
        }
        else if (纵向 == true && yibu == true)
        {
            newdir = -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gongxie == false)
        {
            gameObject.transform.Translate(fangxiang * Time.deltaTime * 5 * dir * speed, Space.World);
        }
        else
        {
            trans2 = trans1;
            // Uses the game time, so all objects with the same HZ stay in phase; newdir -1 inverts
            // the wave.
            trans2.y = Mathf.Sin(newdir * Time.time * Mathf.PI * HZ) * zhenFu + trans1.y;
            transform.position = trans2;
        }

        // Rises by 10 per second, so juli 50 flips the direction every 5 seconds.
        time += Time.deltaTime * 10;

        if (time >= juli)
        {
            if (dir == 1)
            {
                dir = -1;
            }
            else
            {
                dir = 1;
            }
            time = 0;
        }
    }
}
