/*
 * A thrown bomb that counts down, pushes rigidbodies within radius on targetLayer away from
 * itself, spawns boom at its position and removes itself.
 */
using UnityEngine;

public class 炸弹 : MonoBehaviour
{
    public GameObject boom;
    public LayerMask targetLayer;
    public float bombForce;
    public static int Force;
    public float times = 3;

    [Header("Check")]

    public float radius;
    // Start is called before the first frame update
    void Start()
    {
        // Force 1 throws to the right, 2 to the upper left; any other value leaves the velocity as
        // is.
        Rigidbody2D rig = this.gameObject.GetComponent<Rigidbody2D>();
        //                 右 
        if (Force == 1)
            rig.velocity = new Vector2(3, 5);

        //                左上 
        if (Force == 2)
            rig.velocity = new Vector2(-3, 5);
    }

    public void setdir(int dir)
    {
        
    }
    //绘制一个炸弹的范围k
    public void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, radius);
    }
    // Update is called once per frame
    void Update()
    {
        times = times - Time.deltaTime;
        // The cast truncates toward zero, so the bomb fires once times drops below 1: starting
        // from 3, it explodes after about 2 seconds.
        if ((int)times <= 0)
        {
            Explosion();
            Instantiate(boom,transform.position,transform.rotation);
            Destroy(gameObject);
        }
    }

    public void Explosion()
    {
        //2D判定方法只能在x y平面里
        Collider2D[] coll = Physics2D.OverlapCircleAll(transform.position, radius, targetLayer);

        // -dir points from bomb to target and is not normalised, so farther targets get a larger
        // push: a target 1 unit to the right gets (1,1) times bombForce.
        foreach (Collider2D targetObject in coll)
        {
            //求方向
            Vector3 dir = transform.position - targetObject.transform.position;

            //目标没有刚体时销毁炸弹
            if (targetObject .GetComponent<Rigidbody2D>() == null)
            {
                // Destroy takes effect at the end of the frame, so the loop still pushes the
                // remaining targets.
                Destroy(gameObject);
            }
            else targetObject.GetComponent<Rigidbody2D>().AddForce((-dir + Vector3.up) * bombForce, ForceMode2D.Impulse);

        }
    }
}
