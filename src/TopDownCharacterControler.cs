/*
 * Moves a 2D rigidbody toward the mouse: each frame it faces the cursor and drives forward at
 * speed, halting within 0.3 units and resuming beyond 0.6. Touching a collider named turn or
 * castle spawns goodEffect, plays the good sound and freezes the character; LevelDone is raised
 * once that effect reports ParticleSystemDone.
 */
using UnityEngine;
using SelbeRio.Visual;
using SelbeRio.Sound;
using SelbeRio.Events;

public class TopDownCharacterControler : MonoBehaviour {
	public ParticleSystemCleaner goodEffect;
	public AudioClip goodFX;

	public float speed = 1.2f;

	private Rigidbody2D body;
	private Camera cam;

	private Animator anim;

	private bool stoped;
	private bool done;

	public event UnityEngine.Events.UnityAction LevelDone;

	// Use this for initialization
	void Start () {
		this.anim = 	this.GetComponentInChildren<Animator> ();
		this.cam = Camera.main;
		this.body = 	this.GetComponent<Rigidbody2D> ();
	}

	// Update is called once per frame
	void Update () {
		if (this.done) {
			return;
		}

		Vector3 mPos = cam.ScreenToWorldPoint (Input.mousePosition);
		mPos.z = 0;

		float dist = Vector3.Distance (this.transform.position, mPos);
		// Stopping below 0.3 but resuming only beyond 0.6 leaves a gap, so a cursor resting near
		// the character does not toggle it every frame.
		if (dist < 0.3f && !this.stoped) {
			this.stoped = true;
			this.body.velocity = Vector2.zero;
			this.anim.speed = 0;
			this.body.Sleep ();
		} 


		if (!this.stoped) {
			this.anim.speed = 1;
			this.LookAtCoord (mPos);
			// TransformVector(Vector3.up) is the local up axis in world space, which LookAtCoord
			// has just turned toward the cursor.
			this.body.velocity = this.gameObject.transform.TransformVector(Vector3.up) * speed;
		} else {
			if (dist > 0.6f) {
				this.stoped = false;
			}

			this.body.WakeUp ();			
		}
	}

	public void LookAtObject(GameObject obj){
		this.LookAtCoord (obj.transform.position);
	}
	public void LookAtCoord(Vector3 targetCoord){
		Vector3 dir = targetCoord - this.transform.position;
		dir.Normalize ();
		float rot_z = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		// Atan2 measures from the +x axis while the sprite faces local up, hence minus 90: a
		// target straight above gives 90 - 90 = 0.
		body.rotation = rot_z - 90;
	}

	public void OnCollisionEnter2D(Collision2D col) {		
		if (col.collider.name == "turn" || col.collider.name == "castle") {
			GameObject particleEffect  = GameObject.Instantiate(this.goodEffect.gameObject, col.collider.transform.position, new Quaternion());
			particleEffect.GetComponent<ParticleSystemCleaner> ().ParticleSystemDone += HandleParticleSystemDone;
			
			SoundManager.getInstance ().getLayerByName ("SFX").getSoundByName ("good").Play();
			this.anim.speed = 0;
			this.body.Sleep ();

			// done makes Update return at once, so the mouse no longer steers the character.
			this.done = true;
		}
	}

	void HandleParticleSystemDone (SelbeRio.Events.ParticleSystemEvent target)
	{
		Debug.Log ("level is done!");

		if (this.LevelDone != null) {
			this.LevelDone ();
		}

	}
}
