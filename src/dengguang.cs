using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dengguang : MonoBehaviour
{
    public GameObject h;
    public GameObject l;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(hlss());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Swaps h and l for one second each, ten times. So it runs 20 s and ends with l active.
    /// </summary>
    IEnumerator hlss()
    {
        for (int i = 0; i < 10; i++)
        {
            h.SetActive(true);
            l.SetActive(false);
            yield return new WaitForSeconds(1);
            l.SetActive(true);
            h.SetActive(false);
            yield return new WaitForSeconds(1);
        }
    }
}
