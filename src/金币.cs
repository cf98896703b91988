using UnityEngine;

public class 金币 : MonoBehaviour
{
    public GameObject shu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// On touching the Player this adds 1 to 金币数.num and 1 to GameUI.collectNum, plays clip 5 and
    /// spawns shu one unit above.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            Destroy(this.gameObject);
            // The popup copy is removed 0.5 s later; an Invoke on this coin would end with the coin.
            Destroy(Instantiate(shu, transform.position + new Vector3(0, 1, 0), transform.rotation), 0.5f);
            FindObjectOfType<Music>().Play_Music(5);
            金币数.num = 金币数.num+1;
            GameUI.collectNum = GameUI.collectNum + 1;
        }
    }
}
