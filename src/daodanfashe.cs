/*
 * Fires copies of the zi prefab from half a unit below this object while the player is inside a
 * horizontal band around it. The shots are timed by a countdown that restarts at a random whole
 * number of seconds after each one.
 */
using UnityEngine;

public class daodanfashe : MonoBehaviour
{
    public GameObject player;
    public GameObject zi;
    private float CreatTime=3;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }
    private void sleep()
    {
        CreatTime-= Time.deltaTime;
        if (CreatTime <= 0)
        {
            // Random.Range with int arguments returns 3 to 9, so each later shot comes 3 to 9
            // seconds after the last; only the first uses the initial 3.
            CreatTime = Random.Range(3,10);
            Instantiate(zi, new Vector3(transform.position.x , transform.position.y- 0.5f, transform.position.z), gameObject.transform.rotation);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
       float distance= transform.position.x - player.transform.position.x;
        // distance is this x minus the player's x, so firing runs while the player is anywhere
        // from just under 5 units left to 3 units right; outside that band the countdown pauses.
        if (distance <5&&distance>=-3)
        {
            Debug.Log("faseh");
            sleep();
        }
        
    }
}
