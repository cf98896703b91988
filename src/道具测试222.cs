using UnityEngine;
using UnityEngine.UI;
//实现人物碰撞什物品后出现对应的物品图片。
public class 道具测试222 : MonoBehaviour
{
    public Image img;
    public Sprite image;//、这个是图片
    public GameObject fu;//这个是放置图片的画布
    static string zt;

    GameObject imgObject;


    /// <summary>
    /// 1, 2 and 3 pick the item; any other value shows the picture but sets no item.
    /// </summary>
    public float daojuChoose = 0;//这个参数决定了这个物体是什么物品
    private void Awake()
    {

    }// Start is called before the first frame update
    void Start()
    {
        

    }


    public void desimg()
    {

        fu.SetActive(false);
       
   
    }
    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        //如果碰撞到人物显示图片移除物体

        if (collision.collider.tag == "Player")
        {
            // The canvas is activated again below, so removing either line changes nothing.
            fu.SetActive(true);

            //根据物体的不同调用不同的接口
            switch (daojuChoose)
            {
                case 1:
                    // The stored codes don't follow daojuChoose: 1 gives 1, 2 gives 5, 3 gives 2.
                    ButtonSet.Button_DaoJu = 1;//运气药水
                    break;
                case 2:
                    ButtonSet.Button_DaoJu = 5;//狂暴药水
                    break;
                case 3:
                    ButtonSet.Button_DaoJu = 2;//复活药水
                    break;
            }
            fu.SetActive(true);
            img.sprite = image;
            // The pickup destroys itself, so each pickup works only once.
            Destroy(gameObject);
           
        }
    }

}
