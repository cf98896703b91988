using UnityEngine;

public class Penqi : MonoBehaviour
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
    /// On Player contact this sets PlayerController.Penqi_cd to 10 and ButtonSet.Button_DaoJu to 1,
    /// then removes the pickup.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            PlayerController.Penqi_cd = 10;
            ButtonSet.Button_DaoJu = 1;
            Destroy(this.gameObject);
        }
    }
}
