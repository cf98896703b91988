using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Coin counter; the total is static, so it is shared by every instance and survives scene reloads.
/// </summary>
public class 金币数 : MonoBehaviour
{ 

    public Text jinbi;
    public static float num;//监听金币数



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {


    
    }
    private void FixedUpdate()
    {
       
        // The label is refreshed every physics step rather than only when the total changes.
        jinbi.text = num.ToString();//金币绑定


    }
    public void Addnum()
    {
        // Each pickup adds 100, so three pickups show 300.
        num = (num + 100);
    }

}
