/*
 * Makes a trigger area climbable. While a "Player" collider is inside, the linked player script is
 * disabled and Update moves the player object directly. Space moves up and S moves down at
 * updownFore per second, and the joystick moves it sideways at rightLeftForce per second. Climbing
 * sets gravityScale to 0, and leaving re-enables the script and sets gravityScale back to 1.
 */
using UnityEngine;

public class tizi : MonoBehaviour
{
    public player playrun;
    public GameObject player;
    Rigidbody2D rigi;
    public bool startPa;
    public float direct;
    public Joystick joystick;
    public bool pen;
    [Header("下的力")]
    public float updownFore = 5;
    [Header("左右的力")]
    public float rightLeftForce = 3;
    // Start is called before the first frame update
    void Start()
    {
        rigi = player.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        direct = joystick.Horizontal;
        if (startPa)
        {
            if (Input.GetKey(KeyCode.Space))
            {
                rigi.gravityScale = 0;
                player.transform.position += new Vector3(0, updownFore, 0) * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.S))
            {
                Debug.Log("asdsadadsad");
                rigi.gravityScale = 0;
                player.transform.position += new Vector3(0, -updownFore, 0) * Time.deltaTime;
            }
            // Sideways speed ignores the amount of tilt: any negative joystick value moves left at
            // the full rightLeftForce.
            if (direct < 0)
            {
                player.transform.position += new Vector3(-rightLeftForce, 0, 0) * Time.deltaTime;
            }
            if (direct > 0)
            {
                player.transform.position += new Vector3(rightLeftForce, 0, 0) * Time.deltaTime;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            playrun.enabled = false;
            startPa = true;
            pen = true;

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            pen = false;
            startPa = false;
            playrun.enabled = true;
            rigi.gravityScale = 1;
        }
    }
}
