/*
 * Reads the saved level when the scene starts and splits it into a chapter and a stage, with three
 * stages per chapter. It shows them in xiaokuang's Text-1 and Text-2 and stores them in the static
 * level1 and level2, which men reads. It also lifts the label of each door up to the saved level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetLevel : MonoBehaviour
{
    public GameObject[] door;
    public GameObject xiaokuang;
    public int level;
    private int money;
    private int level_1, level_2;

    public static string level1,level2;
    SaveData savedata;
    // Start is called before the first frame update
    void Start()
    {
        savedata= SaveGame.LoadGame();

        level = savedata.level;
        money = savedata.money;
        Debug.Log("读取到的level和money数为"+level+"  ");
        
        // Level 6 gives chapter 2, stage 3. Level 7 gives 7/3+1 = 3 and 7%3 = 1, which is chapter
        // 3, stage 1.
        if ((level % 3).ToString() == "0" )
        {
            
            GameObject.Find(xiaokuang.name).transform.Find("Canvas").transform.Find("Text-1").GetComponent<Text>().text = (level / 3).ToString();
            GameObject.Find(xiaokuang.name).transform.Find("Canvas").transform.Find("Text-2").GetComponent<Text>().text = "3";
            level1 =(level / 3).ToString();
            level2 = "3";
        }
        else
        {
            GameObject.Find(xiaokuang.name).transform.Find("Canvas").transform.Find("Text-1").GetComponent<Text>().text = (level / 3 + 1).ToString();
            GameObject.Find(xiaokuang.name).transform.Find("Canvas").transform.Find("Text-2").GetComponent<Text>().text = (level % 3).ToString();
            
            level2 = (level % 3).ToString();
            level1 = (level / 3 + 1).ToString();
        }
        
        for (int i = 0; i < door.Length; i++)
        {
            // Only the first `level` doors are changed: level 4 moves the Text of door[0] through
            // door[3] up by one unit.
            if (i<=level-1)
            {
               GameObject.Find(door[i].name).transform.Find("Canvas").transform.Find("Text").position += new Vector3(0, 1f, 0);
            }    
        }

        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
