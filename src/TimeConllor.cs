using System.Transactions;
using UnityEngine;

public class TimeConllor : MonoBehaviour
{
    public float timecontrol;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Sets the global time scale every frame, so other scripts changing Time.timeScale are
        // overridden.
        Time.timeScale = timecontrol;
    }

}
