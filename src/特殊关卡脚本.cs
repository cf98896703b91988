using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows joy while game is active or once the end point is reached.
/// </summary>
public class 特殊关卡脚本 : MonoBehaviour
{
    public GameObject game;
    public GameObject joy;
    public static bool zhongdian;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads activeSelf through the obsolete active property.
        if(game.active == true)
        {
            joy.SetActive(true);
         }
        else if (zhongdian == true)
        {
            joy.SetActive(true);
        }
        else
        {
            joy.SetActive(false);
        }
       
        
    }
}
