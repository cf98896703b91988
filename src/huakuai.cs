/*
 * Moves a slider block left and right and reverses it on colliders tagged dang. Pressing K while
 * the static isStop is true sets the static ismove, which holds DirValue at 0. It also sets
 * jiance.isStop so jiance checks where the block stopped; jiance clears ismove after a failed
 * stop.
 */
using UnityEngine;

public class huakuai : MonoBehaviour
{
    public bool direction = true;
    public float DirValue;
    public float speed;
    public static bool ismove;
    public static bool isStop;

    void Start()
    {
        
    }

    void Update()
    {
        value();
        transform.Translate(Vector3.right * DirValue * speed * Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.K)&& isStop==true)
        {
            ismove = true;
            Debug.Log("ting  xia");
            jiance.isStop = true;
        }
 
      
    }

    void value()
    {

        // When ismove is true, both branches below are skipped, so DirValue stays 0.
        if (ismove == true)
        {
            DirValue = 0;
        }

        if (direction &&ismove==false)
        {
            DirValue = -1;
        }
        else if(direction == false && ismove == false)
            DirValue = 1;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "dang")
        {
            if (direction == true )
            {
                direction = false;
            }
            else
            {
                direction = true;
            }
        }

        if(collision.collider.name=="指定地点")
        {
            Debug.Log("aaa");
        }
    }
}
