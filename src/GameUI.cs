/*
 * Copies the static collectNum and tip into two Text fields every frame, so any script that writes
 * those statics updates the display.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public Text collectSoce;
    public Text Tiptext;
    public static float collectNum;
    public static string tip;
    void Start()
    {
       
    }

    void Update()
    {
        collectSoce.text = "收集品数量："+collectNum;
        Tiptext.text = tip;

    }
}
