/*
 * Fly sets flying and plays the Animator's second clip on layer 0; each physics step then raises
 * the parent by 0.1 until this object's world y reaches 15.
 */
using UnityEngine;

public class ChickenBird : MonoBehaviour {
	public bool flying;

	private Animator anim;

	void Start () {
		this.anim = this.gameObject.GetComponent<Animator> ();
	}

	public void Fly() {
		this.flying = true;
		this.anim.Play(this.anim.runtimeAnimatorController.animationClips[1].name, 0);
	}

	void FixedUpdate () {
		if (this.transform.position.y < 15 && this.flying) {
			Vector3 pos = this.transform.parent.localPosition;
			pos.y += 0.1f;
			this.transform.parent.localPosition = pos;

			if (this.transform.position.y >= 15) {
				this.flying = false;
			}
		}
	}
}
