/*
 * Starts a level from a door in the level-select scene. Each door object is named chapter-stage,
 * such as 2-3. Entering its trigger reads the name and shows the An_B prompt if SetLevel.level1
 * and level2 unlock that stage. Leaving the trigger hides the prompt. Clicking B while the prompt
 * is active loads that stage's scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class men : MonoBehaviour
{
    public GameObject An_B;
    public int a1;
    public int a2;
    public Button B;
    /// <summary>
    /// This is set only in OnTriggerEnter2D, and the click handler reads it, so a trigger entry
    /// must happen before a click.
    /// </summary>
    string[] limit;
    // Start is called before the first frame update
    void Start()
    {

        B.onClick.AddListener(() => {
            if (An_B.active){
                Debug.Log("要载入了");
                // For chapters 1 to 3, chapter c and stage s load build index 3*(c-1)+s+1. For
                // example, 2-1 loads 5 and 3-3 loads 10, which is the matching saved level number
                // plus 1.
                if (limit[0].Equals("1"))
                {
                    switch (limit[1])
                    {
                        case "1":
                            SceneManager.LoadScene(2);
                            break;
                        case "2":
                                SceneManager.LoadScene(3);
                                break;

                        case "3":
                            SceneManager.LoadScene(4);
                            break;
                        default:
                            break;
                    }
                }
                if (limit[0].Equals("2"))
                {
                    switch (limit[1])
                    {
                        case "1":
                            SceneManager.LoadScene(5);
                            break;
                        case "2":
                            SceneManager.LoadScene(6);
                            break;

                        case "3":
                            SceneManager.LoadScene(7);
                            break;
                        default:
                            break;
                    }
                }
                if (limit[0].Equals("3"))
                {
                    switch (limit[1])
                    {
                        case "1":
                            SceneManager.LoadScene(8);
                            break;
                        case "2":
                            SceneManager.LoadScene(9);
                            break;

                        case "3":

                            SceneManager.LoadScene(10);
                            break;
                        default:
                            break;
                    }
                }
                if (limit[0].Equals("4"))
                {
                    // Chapter 4 loads scene 11 whatever the stage is.
                    SceneManager.LoadScene(11);
                }

            }
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The name must have two parts joined by '-'; otherwise limit[1] is out of range.
        limit = this.gameObject.name.Split('-');
        Debug.Log("获取到当前位置是"+limit[0]+"  "+limit[1]);
        // SetLevel.Start must have set the statics first, because int.Parse throws on null.
        a1 = int.Parse(SetLevel.level1);//读取到唯一一次存档，当前数据对应小人的level 这里基本就是传入小人位置值
        a2 = int.Parse(SetLevel.level2);
        // A door is unlocked if its chapter comes before the saved chapter, or if it is the same
        // chapter with a stage no higher than the saved stage. With level1 3 and level2 1, doors
        // 2-3 and 3-1 open but 3-2 does not.
        if (int.Parse(limit[0])<a1)
        {
            An_B.SetActive(true);
        }
        else if(int.Parse(limit[0])==a1&& int.Parse(limit[1]) <= a2)
        {
            An_B.SetActive(true);
        }
        
    }
    private void OnTriggerExit2D(Collider2D collision)
    {

        
        An_B.SetActive(false);
    }

}
