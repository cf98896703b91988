/*
 * While the static statics flag is set (方块开始点 sets it when its ray hits), spawns a fangkuai at
 * this position every 3 s.
 */
using UnityEngine;

public class 投掷方块 : MonoBehaviour
{
    public GameObject fangkuai;
    public float tiemcontrol;
    public static bool statics;//判断是否能够开始执行代码
 
    private int i;
    void Start()
    {

    }

    void Update()
    {
        if (statics)
        {
            tiemcontrol += Time.deltaTime;
            if (tiemcontrol >= 3)
            {
                i++;
                // Rotation alternates: the first spawn (i is 1) uses 0, the second -180, and so
                // on.
                if (i%2==0)
                {
                    Instantiate(fangkuai, transform.position, Quaternion.Euler(0, 0, -180));
                }
                else
                {
                    Instantiate(fangkuai, transform.position, Quaternion.Euler(0, 0, 0));
                }

                tiemcontrol = 0;
            }
        }
    }
}
