using UnityEngine;

/// <summary>
/// 道具箱子：碰到人物后成为人物的子物体，拿着时 B 键（ButtonSet.DiuXz）把 tan 置为 true 就扔出去。
/// </summary>
public class 道具箱子 : MonoBehaviour
{
    /// <summary>
    /// 扔出箱子的播报，由 ButtonSet 设置，扔出后清除
    /// </summary>
    public static bool tan;
    Rigidbody2D rig;
    //是否被人物拿着
    bool nazhe;

    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!nazhe)
        {
            return;
        }
        //拿着的时候箱子不动
        rig.velocity = Vector2.zero;
        if (tan)
        {
            //和炸弹一样按人物朝向扔出：右 (3,5)，左 (-3,5)
            Transform wanjia = transform.parent;
            transform.SetParent(null);
            rig.gravityScale = 1;
            rig.velocity = wanjia.localScale.x >= 0 ? new Vector2(3, 5) : new Vector2(-3, 5);
            nazhe = false;
            tan = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player" && !nazhe)
        {
            transform.SetParent(collision.collider.transform);
            rig.velocity = Vector2.zero;
            rig.gravityScale = 0;
            nazhe = true;
        }
    }
}
