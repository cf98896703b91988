/*
 * Plays an escape-pod exit. Entering the pod's trigger disables Player_1 and lets Update walk the
 * player right at 1.5 units per second until their x is within 0.1 of the pod. Once they are
 * aligned, close raises the door's gravity each frame until the door sits within 0.1 of the pod's
 * height. fashe then zeroes both gravities, lifts pod and player together and shows the particle
 * object.
 */
using UnityEngine;

public class PassSpace : MonoBehaviour
{
    public Player_1 player;
    public float doorFore = 3;
    public float skyFore = 3.2f;
    Rigidbody2D rigi;
    Rigidbody2D rigi3;
    GameObject play;
    Transform playtran;
    bool isWalking = false;
    bool pass = false;
    GameObject door;
    bool closeEnd = false;
    bool pen = false;
    public GameObject lizi;
    // Start is called before the first frame update
    void Start()
    {
        // The door and the player are looked up by the names TSC and 3, so both objects must exist
        // under those names.
        door = GameObject.Find("TSC");
        play = GameObject.Find("3");

        rigi = door.GetComponent<Rigidbody2D>();
        playtran = play.GetComponent<Transform>();
        rigi3 = playtran.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        playerIn();
        if (isWalking == true && pen == true)
        {
            playtran.position += new Vector3(1.5f, 0, 0) * Time.deltaTime;
        }
        // This depends only on x alignment, not on the trigger having fired.
        if (isWalking == false)//人物结束
        {

            close();
            pass = true;

            Debug.Log("一直执行还是？？");
        }



        fashe();

    }

    void fashe()
    {
        if (pass == true && closeEnd == true && isWalking == false)
        {
            rigi.gravityScale = 0;
            rigi3.gravityScale = 0;
            this.transform.position += skyFore * new Vector3(0, 1, 0) * Time.deltaTime;
            // Moving the player by the same step keeps them aligned with the pod, so isWalking
            // stays false during the lift.
            play.transform.position += skyFore * new Vector3(0, 1, 0) * Time.deltaTime;
            lizi.SetActive(true);
        }


    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Debug.Log("开启逃生舱");
            pen = true;
            player.enabled = false;
            playerIn();
        }
    }
    void close()
    {

        if (transform.position.y - 0.1 < door.transform.position.y && door.transform.position.y < transform.position.y + 0.1)
        {
            closeEnd = true;
        }
        rigi.gravityScale = doorFore;
        Debug.Log("12121221212");

    }

    void playerIn()
    {
        Debug.Log("人物走动");
        if (transform.position.x - 0.1 < playtran.transform.position.x && playtran.transform.position.x < transform.position.x + 0.1)
        {
            isWalking = false;
        }
        else
        {
            isWalking = true;
        }

    }
}
