using UnityEngine;

public class 齿轮追逐 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // It moves left at 5 units per second only while 追组开始.zuizhu is true.
        if (追组开始.zuizhu)
        {
            gameObject.transform.Translate(Time.deltaTime * 5 * Vector3.left);
        }
    }
}
