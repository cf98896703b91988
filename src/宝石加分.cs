using UnityEngine;

public class 宝石加分 : MonoBehaviour
{
    public float dis;
    public bool run;
    // Start is called before the first frame update
    void Start()
    {
        run = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(run==true)
            transform.Translate(Vector3.up * 2 * Time.deltaTime);
        // Invoke is queued every frame, so run turns false dis seconds after the first frame and
        // later calls repeat that.
        Invoke("stop", dis);
    }

    private void stop()
    {
        run = false;
    }
}
