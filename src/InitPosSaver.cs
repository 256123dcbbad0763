using UnityEngine;
using DG.Tweening;

public class InitPosSaver : MonoBehaviour {

    private Vector3 position;
    bool hasPos = false;

	// Use this for initialization
	void Start () {
        hasPos = true;
        position = transform.position;
	}

    public void resetMe()
    {
        if (!hasPos)
            return;
        gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        transform.position = position;


    }
	
	// Update is called once per frame
	void Update () {
	}
}
