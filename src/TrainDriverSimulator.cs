/*
 * Runs rounds of a counting game: each round askQ sets coalTarget and waterTarget to random
 * indices, the player toggles showels and buckets by clicking, and each check button compares its
 * selection with its target. A match moves the selected tools one by one to a target position,
 * plays their ToolAnim and hides them; a mismatch clears the selection and costs a life when the
 * bad effect ends. Once both kinds are done, checkLevel starts another round or ends with a good
 * status.
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.Visual;
using SelbeRio.Events;
using SelbeRio.GameUtil;
using SelbeRio.Sound;
using SelbeRio.Interface;
using DG.Tweening;

public class TrainDriverSimulator : MainGameScript {
	private const int TO_ASK = 3;

	[Header("UNITY SETUP")]
	public ObjectSequence coalTarget;
	public ObjectSequence waterTarget;

	public GameObject[] allBuckets;
	public GameObject[] allShowels;

	/// <summary>
	/// Awake fills these from allBuckets and allShowels, and Start and askQ index showels by
	/// buckets.Length, so both must be the same length.
	/// </summary>
	public GameObject[] buckets;
	public GameObject[] showels;	

	public Vector3 bucketTargetPosition;
	public Vector3 showelTargetPosition;

	public GameObject showelCheckButton;
	public GameObject waterCheckButton;
	public ParticleSystemCleaner badFXPrefab;

	/// <summary>
	/// Compared with asked, which askQ raises as each round starts, so a value of 4 plays four
	/// rounds.
	/// </summary>
	public int questionsToAsk = 4;

	[Header("STATE")]
	[ReadOnly]
	public bool coalDone;
	[ReadOnly]
	public bool waterDone;
	[ReadOnly]
	public int asked;

	/// <summary>
	/// Cleared while a check, its tool animations or its bad effect run, so the two check buttons
	/// and the tool clicks never overlap.
	/// </summary>
	[ReadOnly]
	public bool canClick = true;

	public AudioClip bg;
	public AudioClip goodFX;
	public AudioClip badFX;
	public AudioClip clickFX;

	public LifeHUD lifeHUD;

	/// <summary>
	/// Set false once that kind of tool is done for the round, blocking further selection until
	/// askQ.
	/// </summary>
	private bool canClickOnWater = true;
	private bool canClickOnCoal = true;

	private Randomizer coalTargetRandom;
	private Randomizer waterTargetRandom;

	private List<GameObject> selectedShowels;
	public List<GameObject> selectedBuckets;

	/// <summary>
	/// One field serves both kinds of tool; this holds because only one tool moves at a time and
	/// canClick stays false during the whole chain.
	/// </summary>
	private Vector3 originalPosition;

	private SoundManager sManager;
	private SoundClip goodFXClip;
	private SoundClip badFXClip;
	private SoundClip clickFXClip;
	private SoundClip bgClip;
		
	void Awake() {		
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();
		bgClip = sManager.addSound (bg, "BACKGROUND");
		goodFXClip = sManager.addSound (goodFX, "SFX");
		badFXClip = sManager.addSound (badFX, "SFX");
		clickFXClip = sManager.addSound (clickFX, "SFX");
		sManager.getLayerByName ("BACKGROUND").Volume = 0.05f;
		sManager.Play (bgClip).loop = true;

		// At difficulty 0 only the first five tools of each kind play and indices 5 to 9 are
		// hidden, so allBuckets and allShowels need ten entries.
		if (DificultyLevel.SelectedDifficulty == 0) {
			buckets = new GameObject[5];
			showels = new GameObject[5];

			for (int i = 0; i < 10; i++) {
				if (i < 5) {
					buckets [i] = allBuckets [i];
					showels [i] = allShowels [i];
				} else {
					allBuckets [i].SetActive (false);
					allShowels [i].SetActive (false);
				}
			}

			coalTargetRandom = new Randomizer(1, 5, false);
			waterTargetRandom = new Randomizer(1, 5, false);
		} else {
			buckets = allBuckets;
			showels = allShowels;
			
			coalTargetRandom = new Randomizer(1, 10, false);
			waterTargetRandom = new Randomizer(1, 10, false);
		}
	}

	// Use this for initialization
	void Start () {
		for (int i = 0; i < this.buckets.Length; i++) {			
			this.buckets [i].GetOrAddComponent<MouseEventSystem> ().MouseEvent += bucketClick;
			this.showels [i].GetOrAddComponent<MouseEventSystem> ().MouseEvent += showelClick;			
		}

		this.askQ ();

		this.showelCheckButton.GetOrAddComponent<MouseEventSystem>().MouseEvent += checkShowels;
		this.waterCheckButton.GetOrAddComponent<MouseEventSystem>().MouseEvent += checkBuckets;
	}

	void checkShowels(UnityEngine.GameObject target, MouseEventType type)
	{
		// Accepted only on mouse up, with something selected, and while the button is fully
		// opaque; finishing the showels dims it to 0.5 until askQ restores it.
		if (type == MouseEventType.MOUSE_UP && this.canClick &&  this.selectedShowels.Count > 0 && target.GetComponent<SpriteRenderer> ().color.a == 1) {
			this.canClick = false;			
			// The required count is the index askQ set plus one, e.g. a drawn 3 gives index 2 and
			// needs three showels.
			if (this.selectedShowels.Count == coalTarget.CurrentChildIndex + 1) {
				this.sManager.Play (goodFXClip);
				this.procShowelAnim (0);
			} else {
				// togleShowel removes from selectedShowels, so the loop walks a copy; enumerating
				// the list itself while it changes would throw.
				GameObject[] copy = new GameObject[this.selectedShowels.Count];
				this.selectedShowels.CopyTo (copy);
				foreach (GameObject showel in copy) {
					this.togleShowel (showel);
				}

				// canClick stays false until this effect finishes and procBadClick runs.
				GameObject.Instantiate (this.badFXPrefab).ParticleSystemDone += this.procBadClick;
				
				this.sManager.Play (badFXClip);
			}
		}
	}

	void procBadClick (SelbeRio.Events.ParticleSystemEvent target)
	{
		// When decreaseLifes returns 0 all sounds stop and the game ends with a bad status; any
		// other value re-enables clicks.
		if (this.lifeHUD.decreaseLifes () == 0) {
			Debug.Log ("end game bad!");

			this.sManager.StopAll ();

			this.die (STATUS.BAD);
		} else {
			Debug.Log ("bad click done!");

			this.canClick = true;
		}
	}

	void checkBuckets(UnityEngine.GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_UP && this.canClick &&  this.selectedBuckets.Count > 0 && target.GetComponent<SpriteRenderer> ().color.a == 1) {
			this.canClick = false;
			if (this.selectedBuckets.Count == waterTarget.CurrentChildIndex + 1) {
				this.sManager.Play (goodFXClip);
				this.procBucketAnim (0);
			} else {
				GameObject[] copy = new GameObject[this.selectedBuckets.Count];
				this.selectedBuckets.CopyTo (copy);
				foreach (GameObject bucket in copy) {
					this.togleBucket (bucket);
				}

				GameObject.Instantiate (this.badFXPrefab).ParticleSystemDone += this.procBadClick;

				this.sManager.Play (badFXClip);
			}
		}
	}

	void bucketClick(GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_UP && this.canClick && this.canClickOnWater) {
			this.togleBucket (target);

			this.sManager.Play (clickFXClip);
		}
	}

	void showelClick (GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_UP && this.canClick && this.canClickOnCoal) {
			this.togleShowel (target);

			this.sManager.Play (clickFXClip);
		}
	}

	/// <summary>
	/// Processes the selected buckets one at a time: each is deselected (leaving the list), tweened
	/// to bucketTargetPosition in one second, then its ToolAnim plays and bucketAnimComplete hides
	/// it and calls back here with index 0. An empty list means all are done, so water is marked
	/// finished and its button dimmed.
	/// </summary>
	void procBucketAnim(int bucketIndex)
	{
		if (this.selectedBuckets.Count == 0) {
			this.waterDone = true;
			this.canClickOnWater = false;

			Debug.Log ("Anim complete!");

			SpriteRenderer renderer = this.waterCheckButton.GetComponent<SpriteRenderer>();
			Color nexColor = renderer.color;
			nexColor.a = 0.5f;			
			renderer.color = nexColor;
			this.canClick = true;


			this.checkLevel ();
		} else {
			GameObject cTarget = this.selectedBuckets [bucketIndex];
			this.originalPosition = cTarget.transform.position;
			this.togleBucket (cTarget);			
			
			cTarget.transform.DOMove (this.bucketTargetPosition, 1).SetEase (Ease.Linear).OnComplete (() => {
				this.doBucketToolAnim (cTarget);
			});
		}
	}

	/// <summary>
	/// Same chain as procBucketAnim for showels; coalDone is set last here, just before checkLevel.
	/// </summary>
	void procShowelAnim(int showelIndex) {
		if (this.selectedShowels.Count == 0) {
			Debug.Log ("Anim complete!");

			this.canClickOnCoal = false;

			SpriteRenderer renderer = this.showelCheckButton.GetComponent<SpriteRenderer>();
			Color nexColor = renderer.color;
			nexColor.a = 0.5f;			
			renderer.color = nexColor;			
			this.canClick = true;

			this.coalDone = true;
			this.checkLevel ();
		} else {
			GameObject cTarget = this.selectedShowels [showelIndex];
			this.originalPosition = cTarget.transform.position;		
			this.togleShowel (cTarget);
			
			cTarget.transform.DOMove (this.showelTargetPosition, 1).SetEase (Ease.Linear).OnComplete (() => {
				this.doShowelToolAnim (cTarget);
			});
		}
	}

	void checkLevel ()
	{
		if (this.waterDone && this.coalDone) {
			if (this.asked >= questionsToAsk) {
				Debug.Log ("end game good!");
				this.canClick = false;
				this.die (STATUS.GOOD);
			} else {
				this.askQ ();
			}

			return;
		} 
	}

	private void doBucketToolAnim (GameObject cBucket)
	{
		ToolAnim toolAnim = cBucket.GetComponent<ToolAnim> ();
		toolAnim.Play();
		// askQ's ToolAnim.Reset clears these listeners every round, so one tool does not collect
		// handlers across rounds.
		toolAnim.AnimationComplete += this.bucketAnimComplete;
	}

	private void doShowelToolAnim (GameObject cShowel)
	{
		ToolAnim toolAnim = cShowel.GetComponent<ToolAnim> ();
		toolAnim.Play();
		toolAnim.AnimationComplete += this.showelAnimComplete;
	}

	void showelAnimComplete(GameObject target)
	{
		target.SetActive (false);
		// Restores the spot saved in procShowelAnim before the tween, so the tool reappears there
		// next round.
		target.transform.position = this.originalPosition;

		this.procShowelAnim (0);
	}

	void bucketAnimComplete(GameObject target)
	{
		target.SetActive (false);
		target.transform.position = this.originalPosition;

		this.procBucketAnim (0);
	}

	void togleBucket(GameObject target)
	{
		// Selection is shown by a _2dxFX_ColorRGB component with a fixed colour offset;
		// deselecting destroys that component.
		if (this.selectedBuckets.Contains (target)) {
			this.selectedBuckets.Remove (target);
			GameObject.Destroy (target.GetComponent<_2dxFX_ColorRGB> ());
		} else {
			this.selectedBuckets.Add (target);
			_2dxFX_ColorRGB colGb = target.GetOrAddComponent<_2dxFX_ColorRGB> ();
			colGb._ColorR = -0.38f;
			colGb._ColorG = 0.551f;
			colGb._ColorB = -0.38f;
		}
	}

	void togleShowel(GameObject target) {
		if (this.selectedShowels.Contains (target)) {
			this.selectedShowels.Remove (target);
			GameObject.Destroy (target.GetComponent<_2dxFX_ColorRGB> ());
			// Showels carry the tint on their first child too, so each needs at least one child.
			GameObject.Destroy (target.transform.GetChild (0).gameObject.GetComponent<_2dxFX_ColorRGB> ());
		} else {
			this.selectedShowels.Add (target);
			_2dxFX_ColorRGB colGb = target.GetOrAddComponent<_2dxFX_ColorRGB> ();
			colGb._ColorR = -0.38f;
			colGb._ColorG = 0.551f;
			colGb._ColorB = -0.38f;
			colGb = target.transform.GetChild (0).gameObject.GetOrAddComponent<_2dxFX_ColorRGB> ();
			colGb._ColorR = -0.38f;
			colGb._ColorG = 0.551f;
			colGb._ColorB = -0.38f;
		}
	}

	void askQ()
	{
		this.waterDone = false;
		this.coalDone = false;
		this.canClickOnCoal = true;
		this.canClickOnWater = true;
		this.asked++;

		for (int i = 0; i < this.buckets.Length; i++) {
			this.buckets [i].SetActive (true);
			this.showels [i].SetActive (true);

			// Reset also clears any AnimationComplete handlers left from the previous round.
			this.buckets [i].GetComponent<ToolAnim> ().Reset();
			this.showels [i].GetComponent<ToolAnim> ().Reset();
		}

		SpriteRenderer renderer = this.waterCheckButton.GetComponent<SpriteRenderer>();
		Color nexColor = renderer.color;
		nexColor.a = 1;			
		renderer.color = nexColor;

		renderer = this.showelCheckButton.GetComponent<SpriteRenderer>();
		nexColor = renderer.color;
		nexColor.a = 1;			
		renderer.color = nexColor;

		this.selectedBuckets = new List<GameObject>();
		this.selectedShowels = new List<GameObject>();

		// The drawn value minus 1 becomes the index, so the drawn value itself is how many tools
		// the player must select.
		this.coalTarget.CurrentChildIndex = (uint)(this.coalTargetRandom.getRandom () - 1);
		this.waterTarget.CurrentChildIndex = (uint)(this.waterTargetRandom.getRandom () - 1);
	}



	// Update is called once per frame
	void Update () {
		
	}
}
