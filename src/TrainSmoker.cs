/*
 * Runs a timed scrolling level: Start sets up sounds, tweens Level and bgToMove leftward, and
 * hooks trigger events on every bird collider under Level. A mouse button or Space emits smoke for
 * two seconds at a strength read from the intensity bar; birds touched while smoke exists fly off
 * and are counted. When the Level tween completes, ten or more hits give a good end and fewer a
 * bad one.
 */
using UnityEngine;
using DG.Tweening;
using SelbeRio.Events;
using SelbeRio.Visual;
using SelbeRio.Sound;
using SelbeRio.Interface;
using SelbeRio.GameUtil;

public class TrainSmoker : MainGameScript {
	public GameObject Level;
	public TweenCallbackHelper hand;	
	public TweenCallbackHelper chimney;
	public PolygonCollider2D[] birds;
	public GameObject smokeCollider;

	/// <summary>
	/// Ten icons, one per bird hit; HandleTriggerEntered guards the index with counter &lt; 10.
	/// </summary>
	public GameObject[] killedBirds = new GameObject[10];

	public ParticleSystem smoke;

	public GameObject intensityBar;

	public bool smoking;

	[ReadOnly]
	public float realSmokeMinIntensity = 0.3f;
	[ReadOnly]
	public float realSmokeMaxIntensity = 5;
	public float smokeIntensity;

	public AudioClip bg;
	public AudioClip birdFX;
	public AudioClip trainFX;
	public AudioClip trainbgFX;

	public GameObject bgToMove;

	private float startSmoke;

	private SoundManager sManager;
	private SoundClip birdFXClip;
	private SoundClip trainFXClip;
	private SoundClip trainBgFXClip;
	private SoundClip bgClip;

	private int counter;
	private bool endLevel;

	// Use this for initialization
	void  Start () {
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();
		bgClip = sManager.addSound (bg, "BACKGROUND");
		birdFXClip = sManager.addSound (birdFX, "SFX");
		trainFXClip = sManager.addSound (trainFX, "SFX");
		trainBgFXClip = sManager.addSound (trainbgFX, "SFX");
		sManager.getLayerByName ("BACKGROUND").Volume = 0.05f;
		sManager.Play (bgClip).loop = true;				
		sManager.Play (trainBgFXClip).loop = true;

		this.birds = this.Level.GetComponentsInChildren<PolygonCollider2D> ();

		ParticleSystem.EmissionModule emission = smoke.emission;
		emission.enabled = false;

		this.hand.TweenEventString += HandleTweenEventString;
		this.chimney.TweenEventString += HandleTweenEventString;

		// This tween sets the length of the round: after 105 seconds doneLevel judges the score.
		this.Level.transform.DOMove(new Vector3(-293.4f, this.Level.transform.position.y, 0), 105f).SetEase(Ease.Linear).OnComplete(doneLevel);
		this.bgToMove.transform.DOMove (new Vector3(-6.45f, this.bgToMove.transform.position.y, 0), 80f).SetEase(Ease.Linear);

		foreach (PolygonCollider2D body  in this.birds) {
			body.gameObject.AddComponent<ColliderEventSystem> ().TriggerEntered+= HandleTriggerEntered;
		}

		this.smoke.gameObject.SetActive (false);
	}

	void HandleTriggerEntered (SelbeRio.Events.ColliderEventSystem trigger, UnityEngine.Collider2D other)
	{				
		Debug.Log (this.smoke.particleCount);
		// particleCount lets smoke still in the air hit birds after smoking ends, since emission
		// only drops its rate to 0.
		if (this.smoke.particleCount > 0 || this.smoking) {			
			trigger.GetComponent<ChickenBird> ().Fly ();

			this.sManager.Play (birdFXClip);

			if (this.counter < 10) {
				this.killedBirds [counter].GetComponent<_2dxFX_Negative> ().enabled = false;
			}

			this.counter++;

			// Disabling the collider stops one bird from being counted twice.
			trigger.GetComponent<Collider2D> ().enabled = false;

			Debug.Log (trigger + "-" + other);
		} else {
			Debug.Log (trigger.gameObject.transform.parent.name + "not hit! " + this.smoking + " - " + this.smoke.particleCount);
		}
	}

	void HandleTweenEventString (string argument)
	{		
		if (argument == "hand_alex_down") {			
			// smokeIntensity only changes when the hand tween reports this event, so until then
			// the previous value applies; a bar scaled to 0.5 in y gives 50.
			this.smokeIntensity = this.intensityBar.transform.localScale.y * 100;
		}
	}

	public void doneLevel() {
		this.endLevel = true;
		DOTween.Kill (this.bgToMove.transform);
		this.intensityBar.GetComponent<DOTweenAnimation> ().DOKill ();
		if (this.counter > 9) {
			Debug.Log ("endGame good");
			this.die (STATUS.GOOD);
		} else {
			Debug.Log ("endGame bad");
			this.die (STATUS.BAD);
		}		
	}

	void Update() {
		if (!this.endLevel) {
			if (this.smoking) {
				ParticleSystem.EmissionModule emission = this.smoke.emission;			
				emission.rateOverTime = 0;
				emission.enabled = true;
				emission.rateOverTime = 250;

				// Maps 0 to 100 onto min to max: with the defaults, 50 gives 50 × 4.7 / 100 + 0.3
				// = 2.65.
				float realSmokeIntensity = this.smokeIntensity * (this.realSmokeMaxIntensity - this.realSmokeMinIntensity) / 100 + this.realSmokeMinIntensity;
				ParticleSystem.MainModule main = this.smoke.main;
				main.startSpeedMultiplier = realSmokeIntensity;

				ParticleSystem.Particle[] particles = new ParticleSystem.Particle[this.smoke.particleCount];

				this.smoke.GetParticles (particles);			

			// The collider scales to 70% of that value, 1.855 for 2.65.
			this.smokeCollider.transform.localScale = new Vector3 (realSmokeIntensity - realSmokeIntensity * 0.3f, realSmokeIntensity - realSmokeIntensity * 0.3f);
			
			float x = realSmokeIntensity * 3.07f / 5;
			float y = realSmokeIntensity * 4.13f / 5;

			x += 1.97f;
			y += 2.27f;

				// Each puff lasts two seconds from the press that set startSmoke.
				if (Time.time - this.startSmoke >= 2) {
					this.smoking = false;
					this.hand.GetComponent<Animator> ().Play ("up_hand", 0);
					this.chimney.GetComponent<Animator> ().Play ("ascunde_fum_triunghi", 0);
				}
			} else {
				ParticleSystem.EmissionModule emission = this.smoke.emission;
				// Setting only the rate stops new particles while those already emitted finish.
				emission.rateOverTime = 0;
			}

			if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1) || Input.GetMouseButtonDown (2) || Input.GetKeyDown (KeyCode.Space)) {
				// A press during a puff is ignored, so it cannot extend the two seconds.
				if (!this.smoking) {
				Debug.Log ("Start smoking!");

				this.sManager.Play (trainFXClip);

					this.smoke.gameObject.SetActive (true);
					this.smoking = true;
					this.startSmoke = Time.time;
				this.hand.GetComponent<Animator> ().Play ("down_hand", 0);
				this.chimney.GetComponent<Animator> ().Play ("scoate_fum_triunghi", 0);
				}		
			}		
		}
	}
}
