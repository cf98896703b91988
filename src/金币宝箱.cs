using UnityEngine;

public class 金币宝箱 : MonoBehaviour
{
    public GameObject baos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Freezes the animator on its current frame, then spawns four baos at the same spot.
    /// </summary>
    private void end()
    {
        GetComponent<Animator>().speed = 0f;
        Instantiate(baos, transform.position, transform.rotation);
        Instantiate(baos, transform.position, transform.rotation);
        Instantiate(baos, transform.position, transform.rotation);
        Instantiate(baos, transform.position, transform.rotation);
    }
}
