using UnityEngine;

public class 宝箱_金币 : MonoBehaviour
{
    public GameObject shu;

    void Start()
    {
        // A single push on spawn, 50 right and 150 up.
        GetComponent<Rigidbody2D>().AddForce(new Vector3(50,150, 0));
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            Destroy(this.gameObject);
            // The popup copy is removed 0.5 s later; an Invoke on this coin would end with the coin.
            Destroy(Instantiate(shu, transform.position + new Vector3(0, 1, 0), transform.rotation), 0.5f);
            // This adds 10 to 金币数.num but only 1 to GameUI.collectNum.
            金币数.num = 金币数.num + 10;
            Debug.Log("jiashi");
            GameUI.collectNum = GameUI.collectNum + 1;
        }
    }

}
