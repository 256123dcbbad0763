using UnityEngine;

public class OutOfZone : MonoBehaviour {
    public bool canCheck = true;

	// Use this for initialization
	void Start () {
		
	}
	
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name == "sageata" && canCheck) {
            GameObject.Find ("SCRIPT").GetComponent<SperietoareShooter> ().badShoot ();
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
