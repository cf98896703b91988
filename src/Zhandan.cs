using UnityEngine;

public class Zhandan : MonoBehaviour
{
    private PlayerController player_Controller;
    // Start is called before the first frame update
    void Start()
    {
        player_Controller = FindObjectOfType<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// On Player contact this sets Button_DaoJu to 2 and sets zhadanNum to 3, replacing any count
    /// left.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            ButtonSet.Button_DaoJu = 2;
            ButtonSet.zhadanNum = 3;
            Destroy(this.gameObject);
        }
    }
}
