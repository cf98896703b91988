using UnityEngine;

/// <summary>
/// Landing pad: marks the end point reached and shows yaogan.
/// </summary>
public class 登陆_特殊pass : MonoBehaviour
{
    public GameObject yaogan;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Player")
        {
            // Static flag read each frame by 特殊关卡脚本 to keep joy visible.
            特殊关卡脚本.zhongdian = true;
            yaogan.SetActive(true);
        }
        
    }
}
