using UnityEngine;

public class Boom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // With no looping and a Callback stop action, OnParticleSystemStopped fires once and
        // destroys this object.
        ParticleSystem.MainModule system  = this.GetComponent<ParticleSystem>().main;
        system.loop = false;
        system.stopAction = ParticleSystemStopAction.Callback;
    }

    public void OnParticleSystemStopped()
    {
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
