using UnityEngine;

public class 加分 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The popup lives for one second and rises 2 units per second, so it travels 2 units in
        // total.
        Invoke("des", 1f);
    }
    void des()
    {
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector3.up * 2 * Time.deltaTime) ;
    }
}
