/*
 * When an object tagged Player enters this trigger, a coroutine fires the animator's "gd" trigger
 * and calls SaveGame.Savemoney. It then waits 0.6 seconds and loads the scene whose build index
 * follows the active one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UnityEngine.UI.GridLayoutGroup;

public class StartGame : MonoBehaviour
{
    public GameObject guodu;
    public Animator animation;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //进入第一关
        if (collision.tag == "Player")
        {
            StartCoroutine(guo());
        }
    }
    IEnumerator guo()
    {
        Debug.Log("kaishi");
        animation.SetTrigger("gd");
        SaveGame.Savemoney();
        // The wait lets the "gd" animation run before the current scene is replaced.
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
