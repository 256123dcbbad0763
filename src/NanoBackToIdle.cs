using UnityEngine;

public class NanoBackToIdle : MonoBehaviour
{
    public Animator animator;

    public Ghicitoare reference;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Sets layer 0 back to idle_nano, the state Ghicitoare starts in.
    /// </summary>
    public void backToIdle()
    {
        animator.Play("idle_nano", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
