/*
 * Runs an addition game with wood pieces. doGame shows a first and a second term as numbers and
 * pieces. The player moves pieces from a pile of ten into a total whose shown number follows
 * counter. check compares that number with the sum. A right answer animates the pieces, and after
 * four right answers the game ends with die(STATUS.GOOD); running out of lives ends it with
 * die(STATUS.BAD). A number n is shown as child n-1 of an ObjectSequence.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using SelbeRio.GameUtil;
using SelbeRio.Visual;
using SelbeRio.Interface;
using SelbeRio.Events;
using SelbeRio.Common;
using SelbeRio.Sound;

public class WoodPieceCalc:MainGameScript {

	public GameObject[] firstTermWood = new GameObject[9];
	public GameObject[] secondTermWood = new GameObject[2];
	public GameObject[] totalTermWood = new GameObject[10];
	/// <summary>
	/// Pile pieces; each pairs by array position with the totalTermWood slot it moves to.
	/// </summary>
	public GameObject[] allWoodPieces = new GameObject[10];
	public GameObject[] sine = new GameObject[2];
	/// <summary>
	/// Pieces shown one per popUp call after a right answer; ten slots allow totals up to 10.
	/// </summary>
	public GameObject[] sineWood = new GameObject[10];
	public GameObject effectBig;
	public GameObject effectSmall;
	public GameObject checkBtn;
	public GameObject firstTerm;
	public GameObject secondTerm;
	public GameObject totalTerm;
	public SpriteRenderer white;
	public GameObject effectReference;

	public AudioClip bg;
	public AudioClip goodFX;
	public AudioClip badFX;
	public AudioClip clickFX;

	public LifeHUD lifeHUD;

	/// <summary>
	/// Any piece move sets this and each check clears it, so the answer must change before it can
	/// be checked again.
	/// </summary>
	bool canClick;
	/// <summary>
	/// Pile and total pieces respond only while this is set; it is false during the success
	/// animation and the fade.
	/// </summary>
	bool canClickOnWood = true;

	Randomizer firstTermRand;

	List<GameObject> activeBigWood = new List<GameObject> ();
	List<GameObject> activeSmallWood = new List<GameObject> ();

	int firstTermNr;
	int total;
	/// <summary>
	/// Pieces currently in the total, which is also the number shown.
	/// </summary>
	int counter;
	/// <summary>
	/// Next sineWood slot for popUp.
	/// </summary>
	int woodCounter;
	/// <summary>
	/// Right answers; reaching 4 ends the game.
	/// </summary>
	int rounds;

	SoundManager sManager;
	SoundClip goodFXClip;
	SoundClip badFXClip;
	SoundClip clickFXClip;
	SoundClip bgClip;


	void Start () {
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();

		bgClip = sManager.addSound (bg, "BACKGROUND");
		goodFXClip = sManager.addSound (goodFX, "SFX");
		badFXClip = sManager.addSound (badFX, "SFX");
		clickFXClip = sManager.addSound (clickFX, "SFX");

		SoundLayer backgroundLayer = sManager.getLayerByName ("BACKGROUND");
		backgroundLayer.Volume = 0.05f;

		AudibleSound as1 = sManager.Play (bgClip);
		as1.loop = true;

		for (int i = 0; i < 10; i++) {
			allWoodPieces [i].AddComponent<MouseEventSystem> ().MouseEvent += showThePiece;
			totalTermWood [i].AddComponent<MouseEventSystem> ().MouseEvent += hideThePiece;
		}

		// Difficulty 0 uses the range 1 to 4, otherwise 3 to 9; firstTermWood's nine pieces cover
		// first terms up to 9.
		if (DificultyLevel.SelectedDifficulty == 0) {
			firstTermRand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom>(1,4);
		} else {
			firstTermRand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom> (3, 9);
		}

		checkBtn.AddComponent<MouseEventSystem> ().MouseEvent += check;

		doGame ();

	}

	void doGame(){

		activeBigWood = new List<GameObject> ();
		activeSmallWood = new List<GameObject> ();

		// Every piece starts back in the pile, with the total empty and hidden.
		for (int i = 0; i < 10; i++) {
			allWoodPieces [i].SetActive (true);
			activeBigWood.Add (allWoodPieces [i]);

			totalTermWood [i].SetActive (false);
			sineWood [i].SetActive (false);
			if (i < 9) {
				firstTermWood [i].SetActive (false);
			}
		}

		for (int i = 0; i < 2; i++) {
			// Resets the strips to their start width before the next success animation.
			sine [i].transform.localScale = new Vector3 (1, 1, 0);
			sine [i].SetActive (false);
			secondTermWood [i].SetActive (false);
		}

		totalTerm.SetActive (false);

		firstTermNr = firstTermRand.getRandom ();

		firstTerm.GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)(firstTermNr - 1);
		for (int i = 0; i < firstTermNr; i++) {
			firstTermWood [i].SetActive (true);
		}

		Randomizer r = new Randomizer (1, 2);
		int secondTermNr = 0;

		// With the first term at its top value the second is fixed at 1. On the harder setting
		// that gives 9 + 1 = 10, the number of pile pieces.
		if (DificultyLevel.SelectedDifficulty == 0) {
			if (firstTermNr == 4) {
				secondTermNr = 1;
			} else {
				secondTermNr = r.getRandom (true);
			}
		} else {
			if (firstTermNr == 9) {
				secondTermNr = 1;
			} else {
				secondTermNr = r.getRandom (true);
			}
		}
	

		secondTerm.GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)(secondTermNr-1);
		for (int i = 0; i < secondTermNr; i++) {
			secondTermWood [i].SetActive (true);
		}

		total = firstTermNr + secondTermNr;

		Debug.Log (firstTermNr+" + "+secondTermNr+" = "+total);

	}

	void check(GameObject target, MouseEventType type){
		if (type == MouseEventType.MouseClick) {
			if (canClick) {

				canClick = false;

				// The answer is right when the shown number equals the sum. With 3 + 2, five moved
				// pieces set the index to 4, which is 5 - 1.
				if ((int)totalTerm.GetComponent<ObjectSequence> ().CurrentChildIndex == total-1) {
					Debug.Log ("ok");


					sManager.Play(goodFXClip);

					GameObject go = Instantiate(effectSmall);
					go.transform.position = totalTerm.transform.position;

					GameObject go1 = Instantiate(effectBig);
					go1.transform.position =  effectReference.transform.position;

					canClickOnWood = false;

					for (int i = 0; i < 2; i++) {
						sine [i].SetActive (true);
					}

					// One popUp per unit of the sum, 0.1 s apart; for a total of 5 they run at 0,
					// 0.1, 0.2, 0.3 and 0.4 s.
					for (int i = 0; i < total; i ++) { 
						Invoke ("popUp", 0.1f * i);
					}

					// Both strips widen by 3.15 per unit over 0.1 s per unit, in step with popUp;
					// the second strip's completion starts nextStep.
					sine[0].transform.DOScale(new Vector3(3.15f*total,1,0) , 0.1f*total).SetEase(Ease.Linear);
					sine[1].transform.DOScale(new Vector3(3.15f*total, 1,0), 0.1f*total).SetEase(Ease.Linear).OnComplete(nextStep);

				} else {

					// After a wrong answer canClick stays false until a piece is moved.
					int life = lifeHUD.decreaseLifes ();

					if (life == 0) {

						Debug.Log ("end game bad!");
						sManager.StopAll ();
						die(STATUS.BAD);

					} else {

						Debug.Log ("bad click");
						sManager.Play(badFXClip);
					}
				}
			}
		}
	}

	void nextStep(){
		// Pauses 2 s after the animation before the next round.
		Invoke ("reloadGame", 2f);
	}

	void reloadGame(){

		rounds++;

		if (rounds == 4) {
			Debug.Log ("end game good");
			canClick = false;
			canClickOnWood = false;
			die(STATUS.GOOD);
		} else {
			// These are reset here because doGame leaves them unchanged.
			woodCounter = 0;
			counter = 0;

			white.gameObject.SetActive (true);
			// doGame resets the board while the white overlay covers it, and feherDone re-enables
			// the pieces once the overlay fades out.
			white.DOFade (1, 0.6f).OnComplete (doGame);
			white.DOFade (0, 0.6f).SetDelay(0.6f).OnComplete (feherDone);
		}

	}

	void feherDone(){
		white.gameObject.SetActive (false);
		canClickOnWood = true;
	}

	void popUp(){
		sineWood [woodCounter].SetActive (true);
		woodCounter++;
	}

	void showThePiece(GameObject target, MouseEventType type){

		if (type == MouseEventType.MouseClick) {

			if (canClickOnWood) {
				
				canClick = true;

				sManager.Play(clickFXClip);

				// Moves the piece to the total: the pile piece hides and the total slot at the
				// same array position shows. The display uses counter before its increment, so the
				// first piece sets index 0, which shows the number 1.
				activeBigWood.Remove (target);
				target.SetActive (false);

				int index = System.Array.IndexOf (allWoodPieces, target);
				activeSmallWood.Add (totalTermWood [index]);

				activeSmallWood [activeSmallWood.Count - 1].SetActive (true);

				totalTerm.SetActive (true);
				totalTerm.GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)counter;
				counter++;

			}
		}
	}

	void hideThePiece(GameObject target, MouseEventType type){
		
		if (type == MouseEventType.MouseClick) {

			if (canClickOnWood) {
				
				canClick = true;
				sManager.Play(clickFXClip);

				activeSmallWood.Remove (target);
				target.SetActive (false);

				int index = System.Array.IndexOf (totalTermWood, target);
				activeBigWood.Add (allWoodPieces [index]);

				activeBigWood [activeBigWood.Count - 1].SetActive (true);

				// At zero the total is hidden instead, since counter-1 would wrap when cast to
				// uint.
				counter--;
				if (counter > 0) {
					totalTerm.GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)(counter-1);
				} else {
					
					totalTerm.SetActive (false);
				}
			}
		}
	}

	void Update () {
	
	}

}
