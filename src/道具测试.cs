using UnityEngine;
using UnityEngine.UI;
using LitJson;

//测试道具
public class 道具测试 : MonoBehaviour
{
    public Image img;
    public Sprite image;
    public GameObject fu;
    private static string zt;//道具状态  logo1  1喷气背包 2炸弹 3金币
    private GameObject imgObject;
    public float daojuChoose;//道具选择
   
    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            // daojuChoose is a float matched with 1 and 2. 1 sets Button_DaoJu to 4, 2 sets it to
            // 5, and other values leave it unchanged.
            switch (daojuChoose)
            {
                case 1:
                    ButtonSet.Button_DaoJu = 4;
                    break;
                case 2:
                    ButtonSet.Button_DaoJu = 5;
                    break;
                case 3:
                    break;
                default:
                    break;
            }
            // fu and img.sprite are updated for every daojuChoose, even when Button_DaoJu is left
            // alone.
            fu.SetActive(true);
            img.sprite = image;
            Destroy(this.gameObject);
        }
    }
}
