/*
 * A hammer that travels along its local down axis and pauses on trigger contact. After an
 * odd-numbered contact it waits three seconds and then rises at 4 units per second. After an
 * even-numbered one it waits three seconds and then drops again at 8. Update calls move first,
 * which runs the pause countdown while kaiqi is set.
 */
using UnityEngine;

public class ziHeavyhammer : MonoBehaviour
{
    // Start is called before the first frame update
    GameObject fu;
    bool nomove;
    
    int fangx=1;
    float speed = 8f;
    float CreatTime = 3f;
    bool kaiqi;
    bool d;
    int i;
    void Start()
    {
        // Needs a parent transform; on an object without one this line throws.
        fu= transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        move();
        
        if (!nomove)
        {
            
            transform.Translate(Vector3.down * Time.deltaTime * speed  *fangx);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
      
        // i counts contacts and its parity picks the phase; both branches set the same flags, so
        // the phases differ only inside move.
        i++;
        if (i%2==1)
            {
            nomove =true;
            kaiqi =true;
        }
        if (i% 2 == 0)
        {
            nomove = true;
            kaiqi = true;
        }
    }
    public  void move()
    {
        if (kaiqi)
        {
            if (i % 2 == 1)
            {
                // Example: after the first contact i is 1; three seconds later fangx is -1 and
                // speed 4, so the hammer rises at 4 units per second.
                CreatTime -= Time.deltaTime;
                if (CreatTime <= 0)
                {

                    CreatTime = 3f;
                    fangx = -1;
                    speed = 4;
                    nomove = false;
                    kaiqi = false;

                }
            }
            if (i%2==0)
            {
                CreatTime -= Time.deltaTime;
                if (CreatTime <= 0)
                {

                    CreatTime = 3f;
                    nomove = false;
                    kaiqi = false;
                    speed = 8;
                    fangx = 1;
                    // Resetting i to 0 makes the next contact odd again, so the drop-and-rise
                    // cycle repeats.
                    i = 0;
                }
            }
        }

    }
}
