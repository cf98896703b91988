/*
 * Starts a timing challenge when the Player touches this object and presses K while no run is
 * active (IsIng false). It shows a status text, enables the huakuai slider, sets its static isStop
 * so K can later stop it, and freezes player movement. The statics IsIng and jie are shared with
 * jiance, which sets jie when a run ends; Update then re-enables movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderOpen : MonoBehaviour
{
    public bool condition1;

    public static bool IsIng;
    public Playmove playermove;

    public Text zhuangtai;

    public static bool jie;

    public huakuai huakuai;
    void Start()
    {
        huakuai.enabled=false;
      
    }

    void Update()
    {
        if (jie)
        {
            playermove.enabled = true;
        }

        if (condition1 && Input.GetKeyDown(KeyCode.K)&&IsIng==false)
        {
            Debug.Log("开启宝箱");
            zhuangtai.text = "启动ing.......";
            huakuai.isStop = true;
            huakuai.enabled=true;

            jie = false;
            playermove.enabled = false;
            IsIng = true;


        }

        if(IsIng)
        {
            if(Input.GetKeyDown(KeyCode.B))
            {
                var a = GameObject.FindGameObjectWithTag("滑块");
                
            }
        }


    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            condition1 = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            condition1 = false;
        }
    }
}
