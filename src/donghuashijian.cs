using UnityEngine;

public class donghuashijian : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// go and star both freeze the animator, and neither of them resumes it.
    /// </summary>
    public void go()
    {
        Debug.Log("暂停！");

        animator.speed = 0f;
    }

    public void star()
    {
        Debug.Log("暂停！");
        animator.speed = 0f;
    }
}
