using UnityEngine;

public class BackToIdleGame2 : MonoBehaviour {


	public Animator animator;
	// Use this for initialization
	void Start () {
		
	}

	public void backToIdle(){

		animator.Play ("idle_nano", 0);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
