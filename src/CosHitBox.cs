/*
 * Forwards every 2D trigger entry on this object to hitCos on the CosGoingUp component of the
 * object named SCRIPT, which is looked up in Start.
 */
using UnityEngine;
public class CosHitBox : MonoBehaviour
{

    CosGoingUp mainReference;

    void Start()
    {
        mainReference = GameObject.Find("SCRIPT").GetComponent<CosGoingUp>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        mainReference.hitCos();
    }

    void Update()
    {

    }
}
