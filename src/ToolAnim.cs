/*
 * Wraps the Animator on this object: Play starts targetClipName on layer 0, Reset drops every
 * AnimationComplete listener and returns to idleClipName, and animComplete raises
 * AnimationComplete with this GameObject.
 */
using UnityEngine;

public class ToolAnim : MonoBehaviour {	
	public int index;
	public string targetClipName;
	public string idleClipName;

	private Animator anim;

	public event UnityEngine.Events.UnityAction<GameObject> AnimationComplete;

	void Awake () {
		this.anim = this.GetComponent<Animator> ();
	}

	public void Play () {
		this.anim.Play (this.targetClipName, 0);
	}

	public void Reset() {
		this.AnimationComplete = null;
		this.anim.Play (idleClipName, 0);
	}

	public void animComplete() {
		if (this.AnimationComplete != null) {
			this.AnimationComplete (this.gameObject);
		}	
	}
}
