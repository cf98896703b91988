/*
 * A menu script. Press and release on this object set and clear player.jumponclick, xuan cycles a
 * 5-unit lift through gq, and StartPass loads the scene "lizi".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class buttonces : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject[] gq;
    public int i = 0;
    public void OnPointerDown(PointerEventData eventData)
    {
        player.jumponclick = true;

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        player.jumponclick = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        i = 0;
    }
    /// <summary>
    /// Lowers the entry raised last time, raises the next one, and wraps to 0 past the end. With 3
    /// entries the lift goes gq[0], gq[1], gq[2], gq[0].
    /// </summary>
    public void xuan()
    {

        if (i > 0)
        {
            gq[i - 1].transform.position -= new Vector3(0, 5, 0);
        }
        if (i > gq.Length - 1)
        {
            i = 0;
        }

        gq[i].transform.position += new Vector3(0, 5, 0);
        i++;

    }
    public void StartPass()
    {

        SceneManager.LoadScene("lizi");
        Debug.Log("yes");

    }
    // Update is called once per frame
    void Update()
    {
    }
}
