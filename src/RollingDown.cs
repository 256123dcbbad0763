/*
 * Runs a side-scrolling cart game. Two ground segments tween left and are sent back to the right
 * in a loop; each time one is sent back, it either sends a bird or shows a random obstacle. The
 * player jumps or ducks using the buttons or the arrow keys. canClick blocks further input until
 * each move's tween chain sets it again. The game ends well when counter passes 20 and badly when
 * lifeHUD reports zero lives.
 */
using DG.Tweening;
using UnityEngine;
using SelbeRio.Visual;
using SelbeRio.GameUtil;
using SelbeRio.Events;
using SelbeRio.Sound;
using SelbeRio.Interface;

public class RollingDown : MainGameScript {

	public GameObject bigBg;
	public GameObject movingWithBg;
	public GameObject cart;
	public GameObject peopleInCart;
	public GameObject effect;
	/// <summary>
	/// Goes up once for each obstacle shown and each bird sent, and down on each non-fatal hit
	/// while it is positive, so hits delay the good ending.
	/// </summary>
	public int counter;

	public GameObject downBtn, upBtn;

	public GameObject[] birds = new GameObject[2];
	public GameObject[] grounds = new GameObject[2];
	public GameObject[] obstacle = new GameObject[2];
	public GameObject[] wheels = new GameObject[4];

	public AudioClip bg;
	public AudioClip jumpFX;
	public AudioClip slideFX;
	public AudioClip badFX;
	public AudioClip crowFX;

	public LifeHUD lifeHUD;

	/// <summary>
	/// Cleared when a jump or duck starts and set again by katt or katt1, so only one move runs at
	/// a time.
	/// </summary>
	private bool canClick = true;
	private bool isEnd;

	private SoundManager sManager;
	private SoundClip jumpFXClip,badFXClip,crowFXClip,slideFXClip,bgClip;

	void Start() {
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();
		bgClip = sManager.addSound (bg, "BACKGROUND");
		jumpFXClip = sManager.addSound (jumpFX, "SFX");
		badFXClip = sManager.addSound (badFX, "SFX");
		crowFXClip = sManager.addSound (crowFX, "SFX");
		slideFXClip = sManager.addSound (slideFX, "SFX");

		sManager.getLayerByName ("BACKGROUND").Volume = 0.05f;
		sManager.Play (bgClip).loop = true;

		// Scrolls the backdrop to x -1.56 at constant speed over 120 seconds.
		bigBg.transform.DOMove(new Vector3(-1.56f, bigBg.transform.position.y, 0),120).SetEase(Ease.Linear);

		downBtn.AddComponent<MouseEventSystem>().MouseEvent += goDown;
		upBtn.AddComponent<MouseEventSystem>().MouseEvent += jumpUp;

		doGame ();
	}

	/// <summary>
	/// Pauses the wheel spin tweens, lifts the cart to y -0.28 and tilts it 6 degrees. The up-arrow
	/// path in Update tilts it 8 degrees instead.
	/// </summary>
	private void jumpUp(GameObject target, MouseEventType type){
		if (type == MouseEventType.MOUSE_UP && canClick && !isEnd) {
			for (int i = 0; i < wheels.Length; i++) {
				wheels [i].transform.DOPause ();
			}

			canClick = false;
			cart.transform.DOMove (new Vector3 (cart.transform.position.x, -0.28f, 0), 0.2f).SetEase (Ease.Linear);
			cart.transform.DORotate (new Vector3 (0, 0, 6), 0.2f).SetEase (Ease.Linear);
			sManager.Play(jumpFXClip);
			// Invoke looks the method up by its string name, so renaming fallDown quietly stops
			// the landing.
			Invoke ("fallDown", 1.4f);
		}
	}

	private void goDown(GameObject target, MouseEventType type){
		if (type == MouseEventType.MOUSE_UP && canClick && !isEnd) {
			canClick = false;
			// Lowers the riders by one unit. goUp raises them by the same unit 1.6 seconds later.
			peopleInCart.transform.DOMove (new Vector3 (peopleInCart.transform.position.x, peopleInCart.transform.position.y - 1, 0), 0.1f).SetEase (Ease.Linear);
			sManager.Play(slideFXClip);
			Invoke ("goUp", 1.6f);
		}
	}

	private void doGame(){
		for (int i = 0; i < obstacle.Length; i++) {
			obstacle [i].SetActive (false);
		}

		// grounds[0] arrives in 3.5 s and grounds[1] in 6.9 s, which staggers them. After that,
		// both recycle through toTheEnd on the same 6.9 s cycle.
		grounds [0].transform.DOMove (new Vector3 (-19.4f, -2.45f, 0), 3.5f).SetEase(Ease.Linear).OnComplete(()=>{ 
			toTheEnd (grounds [0]);
		});

		grounds [1].transform.DOMove (new Vector3 (-19.4f, -2.45f, 0), 6.9f).SetEase(Ease.Linear)
			  .OnComplete(()=>{ 
			toTheEnd (grounds [1]);
		});

		// Picks a random child index for the ObjectSequence that scrolls with the background.
		Randomizer rand = new Randomizer (0, 5, false);
		int randNr = rand.getRandom ();
		movingWithBg.GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)randNr;
	}

	/// <summary>
	/// Called by WheelBehavior when a wheel touches a rock or a hole. Spawns the effect at that
	/// spot and takes one life.
	/// </summary>
	public void hitObstacle(GameObject obstacle){
		GameObject curEffect = Instantiate (effect);
		curEffect.transform.position = obstacle.transform.position;

		if(lifeHUD.decreaseLifes() == 0)
		{
			Debug.Log ("end game bad!");
			isEnd = true;
			canClick = false;
			// Turning off colliders and killing tweens freezes the scene, so no further hits or
			// ending checks occur.
			for (int i = 0; i < wheels.Length; i++) {
				wheels [i].GetComponent<CircleCollider2D> ().enabled = false;
				wheels [i].transform.DOKill ();
			}

			for (int i = 0; i < birds.Length; i++) {
				birds [i].transform.DOKill ();
			}
			peopleInCart.GetComponent<PolygonCollider2D> ().enabled = false;

			grounds [0].transform.DOKill ();
			grounds [1].transform.DOKill ();
			die (STATUS.BAD);
		}
		else
		{
			Debug.Log ("bad click");
			sManager.Play (badFXClip);
			// These names must match the ones WheelBehavior filters on. A hole tilts the cart -6
			// degrees after 0.1 s and levels it at 0.26 s. A rock tilts it 3 degrees at once and
			// levels it at 0.16 s.
			if (obstacle.name == "hole") {
				cart.transform.DORotate (new Vector3(0,0,-6),0.15f).SetEase(Ease.Linear).SetDelay(0.1f);
				cart.transform.DORotate (new Vector3(0,0,0),0.15f).SetEase(Ease.Linear).SetDelay(0.26f);
			} else if (obstacle.name == "rock") {
				cart.transform.DORotate (new Vector3(0,0,3),0.15f).SetEase(Ease.Linear);
				cart.transform.DORotate (new Vector3(0,0,0),0.15f).SetEase(Ease.Linear).SetDelay(0.16f);
			}

			if (counter > 0) {
				counter--;
			}
		}
	}

	/// <summary>
	/// Jumps the segment to (18.45, -8.05) and tweens it back again. The OnComplete call back into
	/// this method repeats the loop until DOKill stops it.
	/// </summary>
	private void toTheEnd(GameObject curGround){
		curGround.transform.position = new Vector3 (18.45f, -8.05f, 0);

		curGround.transform.DOMove (new Vector3 (-19.4f, -2.45f, 0), 6.9f).SetEase(Ease.Linear).OnComplete(()=>{ 
			toTheEnd (curGround);
		});

		// The segment named "ground" schedules a bird 4 seconds later. The other segment rerolls
		// the backdrop child and the obstacle.
		if (curGround.name == "ground") {
			Invoke ("sendBird", 4f);
		} else {
			Randomizer rand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom> (0, 5, false);
			int randNr = rand.getRandom ();
			movingWithBg.GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)randNr;

			Randomizer rand1 = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom> (0, 1, false);
			int randObstacle = rand1.getRandom ();

			for (int i = 0; i < obstacle.Length; i++) {
				obstacle [i].SetActive (false);
			}
			// Hides every obstacle, then shows the chosen one.
			obstacle [randObstacle].SetActive (true);
			// The collider is turned back on here because WheelBehavior turns it off on contact.
			obstacle [randObstacle].GetComponent<PolygonCollider2D> ().enabled = true;

			counter++;
		}
	}

	private void sendBird(){
		Randomizer rand1 = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom> (0, 1, false);
		int randNr = rand1.getRandom();
		// Flies the chosen bird to x -10 in 3.5 s, then backBird returns it to x 10 at the same
		// height.
		birds [randNr].transform.DOMove (new Vector3 (-10f, birds [randNr].transform.position.y, 0), 3.5f).SetEase(Ease.Linear).OnComplete (() => {
			backBird(birds[randNr]);
		});
		birds [randNr].GetComponent<PolygonCollider2D> ().enabled = true;
		sManager.Play (crowFXClip);
		counter++;
	}

	private void backBird(GameObject curBird){
		curBird.transform.position = new Vector3 (10f, curBird.transform.position.y, 0);
	}

	private void goUp(){
		// Lifts the riders back one unit, then katt allows input again.
		peopleInCart.transform.DOMove (new Vector3 (peopleInCart.transform.position.x, peopleInCart.transform.position.y + 1, 0), 0.1f).SetEase (Ease.Linear).OnComplete(katt);
	}

	private void katt(){
		canClick = true;
	}

	/// <summary>
	/// Ends a jump. Restarts the paused wheel spins and snaps the cart level.
	/// </summary>
	private void katt1(){
		canClick = true;

		for (int i = 0; i < wheels.Length; i++) {
			wheels [i].transform.DOPlay ();
		}

		cart.transform.DORotate (new Vector3 (0, 0, 0), 0.001f).SetEase (Ease.Linear);
	}

	private void fallDown(){
		// Drops the cart to y -1.58 with a -3 degree tilt over 0.2 s, then katt1 finishes the
		// jump.
		cart.transform.DOMove (new Vector3 (cart.transform.position.x, -1.58f, 0), 0.2f).SetEase (Ease.Linear).OnComplete(katt1);
		cart.transform.DORotate (new Vector3 (0, 0, -3), 0.2f).SetEase (Ease.Linear);
	}

	/// <summary>
	/// The arrow keys repeat the button actions. The ending check runs only while canClick is true,
	/// so it waits until the current move ends.
	/// </summary>
	void Update() {
		if (canClick && !isEnd) {
			if (Input.GetKeyDown (KeyCode.DownArrow)) {
				canClick = false;
				peopleInCart.transform.DOMove (new Vector3 (peopleInCart.transform.position.x, peopleInCart.transform.position.y - 1, 0), 0.1f).SetEase (Ease.Linear);
				sManager.Play (slideFXClip);
				Invoke ("goUp", 1.6f);
				
			} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
				for (int i = 0; i < wheels.Length; i++) {
					wheels [i].transform.DOPause ();
				}

				canClick = false;
				cart.transform.DOMove (new Vector3 (cart.transform.position.x, -0.28f, 0), 0.2f).SetEase (Ease.Linear);
				cart.transform.DORotate (new Vector3 (0, 0, 8), 0.2f).SetEase (Ease.Linear);
				sManager.Play (jumpFXClip);
				Invoke ("fallDown", 1.4f);
			}

			// Ends the game once counter reaches 21, going through the same shutdown as the fatal
			// branch of hitObstacle.
			if (counter > 20) {
				Debug.Log ("End game good!!!");
				isEnd = true;
				canClick = false;
				for (int i = 0; i < wheels.Length; i++) {
					wheels [i].GetComponent<CircleCollider2D> ().enabled = false;
					wheels [i].transform.DOKill ();
				}
					
				for (int i = 0; i < birds.Length; i++) {
					birds [i].transform.DOKill ();
				}
				peopleInCart.GetComponent<PolygonCollider2D> ().enabled = false;

				grounds [0].transform.DOKill ();
				grounds [1].transform.DOKill ();
				die (STATUS.GOOD);
			}
		}
	}
}
