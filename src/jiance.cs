/*
 * Judges where the slider stopped. Once huakuai sets the static isStop, the next Update casts two
 * 0.02-unit rays from either side of this object against the ground mask. A hit on either ray
 * counts as success, and no hit counts as failure. Both outcomes set SliderOpen.jie so player
 * movement comes back, show a result in zhuangtai that xiaoshiText clears a second later, and
 * clear isStop so each stop is judged once.
 */
using UnityEngine;
using UnityEngine.UI;

public class jiance : MonoBehaviour
{
    public static bool isStop;

    public bool isduile;
    public GameObject waikuang;
    public float a;
    public SliderOpen slider;

    public static bool start2;
    public LayerMask ground;
    public Text zhuangtai;

    Rigidbody2D rigi;

    public huakuai huakuai;
    void Start()
    {
        var playerGo = GameObject.FindGameObjectWithTag("Player");
        rigi = playerGo.GetComponent<Rigidbody2D>();


    }

    void OpenSuccess()
    {

        slider.enabled = false;
    }

    void xiaoshiText()
    {
        zhuangtai.text = "";

    }
    void Update()
    {
        
        {
            RaycastHit2D hit = Raycast(new Vector2(0.23f, 0), Vector2.right, 0.02f, ground);
            RaycastHit2D hit2 = Raycast(new Vector2(-0.23f, 0), Vector2.left,0.02f, ground);
            if (isStop)
            {
                if (hit || hit2)
                {
                    SliderOpen.jie = true;
                    Debug.Log("射线检测成功");
                    zhuangtai.text = "开启成功";
                    Invoke("xiaoshiText", 1f);
                    isStop = false;
                    // On success, SliderOpen is disabled 0.1 s later and IsIng stays true, so K
                    // cannot start another run.
                    Invoke("OpenSuccess", 0.1f);

                  
                }
                else if((!hit && !hit2))
                {
                    
                    SliderOpen.jie = true;
                    // Failure resets the statics ismove and IsIng and disables the slider
                    // component, so SliderOpen can start a new run; it also knocks the player left
                    // at speed 10.
                    huakuai.ismove = false;
                    
                    zhuangtai.text = "开启失败";
                    isStop = false;
                    SliderOpen.IsIng = false;
                    huakuai.enabled = false;
                    Invoke("xiaoshiText", 1f);
                    rigi.velocity = Vector3.left * 10;
                   
                }
            }
           
        }

     
      
       
    }

    RaycastHit2D Raycast(Vector2 offset, Vector2 rayDiraction, float length, LayerMask layer)
    {
        Vector2 pos = transform.position;
        RaycastHit2D hit = Physics2D.Raycast(pos + offset, rayDiraction, length, layer);


        Color color = hit ? Color.red : Color.green;
        Debug.DrawRay(pos + offset, rayDiraction * length, color);

        return hit;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag =="hua")
        {
            isduile = true;
            Invoke("gai", 1);
        }
        else
        {
            isduile = false;
 
        }
    }
}
