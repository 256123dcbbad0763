/*
 * Runs a three-level card-matching game. doGame deals the level chosen by counter. flip reveals
 * cards and plays each card's voice clip. check compares every two revealed cards after a short
 * delay, and flipBack or reloadGame follows from its result. Pairs are picture indexes n and n+1
 * with n even, so a match is decided from the indexes alone. canClick is the shared lock: flip
 * clears it on each second card, and check, flipBack or the end of the fade set it again. After
 * the third cleared level the game ends with die(STATUS.GOOD).
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.GameUtil;
using DG.Tweening;
using System;
using SelbeRio.Visual;
using SelbeRio.Common;
using SelbeRio.Events;
using SelbeRio.Interface;
using SelbeRio.Sound;

public class MemoryGame : MainGameScript {

	/// <summary>
	/// Level roots indexed by counter; doGame shows only lvls[counter].
	/// </summary>
	public GameObject[] lvls = new GameObject[3];
	public Animator animator;
	public SpriteRenderer white;
	public bool canClick = true;

	public GameObject[] lvl1Back = new GameObject[4];
	public GameObject[] lvl1Front = new GameObject[4];

	public GameObject[] lvl2Back = new GameObject[6];
	public GameObject[] lvl2Front = new GameObject[6];

	public GameObject[] lvl3Back = new GameObject[8];
	public GameObject[] lvl3Front = new GameObject[8];

	public GameObject effect;

	public AudioClip bg;
	public AudioClip goodFX;
	public AudioClip[] hangok = new AudioClip[40];

	int counter;
	/// <summary>
	/// Even picture indexes, each the first half of a pair whose partner is the next odd index.
	/// doGame removes the chosen ones, so no pair repeats across levels.
	/// </summary>
	List<int> frNumbers = new List<int>{0, 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38};
	/// <summary>
	/// Picture indexes dealt for the current level, both halves of each pair, in shuffled order.
	/// </summary>
	List<int> curFrs;
	int flipCount;
	/// <summary>
	/// Front cards revealed since the last check, in click order.
	/// </summary>
	List<GameObject> curPictures;
	int completedPairsCount;
	/// <summary>
	/// Cleared levels; reaching 3 ends the game.
	/// </summary>
	int rounds;

	SoundManager sManager;
	SoundClip goodFXClip;
	SoundClip bgClip;
	/// <summary>
	/// Voice clips indexed by picture index, so picture n plays hangok[n].
	/// </summary>
	SoundClip[] minden = new SoundClip[40];
	AudibleSound curSound;
	int soundNr;

	// Use this for initialization
	void Start () {
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();

		bgClip = sManager.addSound (bg, "BACKGROUND");
		goodFXClip = sManager.addSound (goodFX, "SFX");

		SoundLayer backgroundLayer = sManager.getLayerByName ("BACKGROUND");
		backgroundLayer.Volume = 0.05f;

		AudibleSound as1 = sManager.Play (bgClip);
		as1.loop = true;

		for(int i = 0; i < hangok.Length; i++){
			minden[i] = sManager.addSound (hangok[i], "VOICE");
		}

		for (int i = 0; i < 4; i++) {
			lvl1Back [i].AddComponent<MouseEventSystem> ().MouseEvent += flip;
		}
		for (int i = 0; i < 6; i++) {
			lvl2Back [i].AddComponent<MouseEventSystem> ().MouseEvent += flip;
		}
		for (int i = 0; i < 8; i++) {
			lvl3Back [i].AddComponent<MouseEventSystem> ().MouseEvent += flip;
		}
			
		doGame ();

	}

	void doGame(){

		curFrs = new List<int>();
		curPictures = new List<GameObject> ();

		for (int i = 0; i < lvls.Length; i++) {
			lvls [i].SetActive (false);
		}

		lvls [counter].SetActive (true);

		// Shuffling before taking the first few gives each level random pairs. For level 0, if the
		// shuffled pool starts {14, 6, ...}, curFrs becomes {14, 6}, then {14, 6, 15, 7} once the
		// partners are added.
		ArrayUtils.randomizeList (ref frNumbers);

		if (counter == 0) {

			for (int i = 0; i < 4; i++) {
				lvl1Back [i].SetActive (true);
			}
			for (int i = 0; i < 2; i++) {
				curFrs.Add (frNumbers [i]);
			}
		}else if (counter == 1) {

			for (int i = 0; i < 6; i++) {
				lvl2Back [i].SetActive (true);
			}
			for (int i = 0; i < 3; i++) {
				curFrs.Add (frNumbers [i]);
			}
		}else  {

			for (int i = 0; i < 8; i++) {
				lvl3Back [i].SetActive (true);
			}
			for (int i = 0; i < 4; i++) {
				curFrs.Add (frNumbers [i]);
			}
		}

		// Drops the chosen pairs from the pool so later levels draw from what remains.
		for (int i = 0; i < curFrs.Count; i++) {
			if (frNumbers.Contains (curFrs [i])) {
				frNumbers.Remove (curFrs [i]);
			}
		}

		List<int> copyList = new List<int> ();
		for (int i = 0; i < curFrs.Count; i++) {
			int j = curFrs [i]+1;
			copyList.Add (j);
		}

		for (int i = 0; i < copyList.Count; i++) {
			curFrs.Add (copyList [i]);
		}

		// Shuffles positions; the number of indexes equals the front card count (4, 6 or 8), so
		// each card gets exactly one.
		ArrayUtils.randomizeList (ref curFrs);

		if (counter == 0) {
			for (int i = 0; i < lvl1Front.Length; i++) {
				lvl1Front [i].GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)curFrs [i];
			}
		}else if (counter == 1) {
			for (int i = 0; i < lvl2Front.Length; i++) {
				lvl2Front [i].GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)curFrs [i];
			}
		}else  {
			for (int i = 0; i < lvl3Front.Length; i++) {
				lvl3Front [i].GetComponent<ObjectSequence> ().CurrentChildIndex = (uint)curFrs [i];
			}
		}
	}

	/// <summary>
	/// Click handler for back cards; the clicked back card's array position gives the front card
	/// under it.
	/// </summary>
	void flip(GameObject target, MouseEventType type){
		if (type == MouseEventType.MouseClick) {
			if (canClick) {
				int index = 0;

				if (counter == 0) {
					
					index = Array.IndexOf (lvl1Back, target);

					curPictures.Add (lvl1Front [index]);
					soundNr = (int)lvl1Front [index].GetComponent<ObjectSequence> ().CurrentChildIndex;

				} else if (counter == 1) {
					
					index = Array.IndexOf (lvl2Back, target);

					curPictures.Add (lvl2Front [index]);
					soundNr = (int)lvl2Front [index].GetComponent<ObjectSequence> ().CurrentChildIndex;

				} else {
					
					index = Array.IndexOf (lvl3Back, target);

					curPictures.Add (lvl3Front [index]);
					soundNr = (int)lvl3Front [index].GetComponent<ObjectSequence> ().CurrentChildIndex;

				}


				// Stops the previous voice so only one plays at a time.
				if (curSound != null) {
					curSound.Stop ();
				}
				curSound = sManager.Play (minden [soundNr]);


				// Hiding the back card reveals the front card beneath it.
				target.SetActive (false);

				flipCount++;
				// The second card locks input; check runs after 0.5 s so both cards stay visible
				// meanwhile.
				if (flipCount == 2) {
					Debug.Log ("check");
					canClick = false;
					Invoke ("check", 0.5f);
				}
			}
		}

	}

	void check(){
		flipCount = 0;

		// An even index matches the next one and an odd index matches the previous one. So 14 with
		// 15 or 15 with 14 is a match, but 15 with 16 is not. 0 is even, so the subtraction never
		// runs on 0.
		if (curPictures[0].GetComponent<ObjectSequence>().CurrentChildIndex % 2 == 0 && curPictures[1].GetComponent<ObjectSequence>().CurrentChildIndex == curPictures[0].GetComponent<ObjectSequence>().CurrentChildIndex+1 ||
			curPictures[0].GetComponent<ObjectSequence>().CurrentChildIndex % 2 != 0 && curPictures[1].GetComponent<ObjectSequence>().CurrentChildIndex == curPictures[0].GetComponent<ObjectSequence>().CurrentChildIndex-1) {
			
			Debug.Log ("ok");

			sManager.Play (goodFXClip);

			for (int i = 0; i < curPictures.Count; i++) {
				GameObject go = Instantiate (effect);
				go.transform.position = curPictures [i].transform.position;
			}

			curPictures = new List<GameObject> ();

			completedPairsCount++;

			// The level is done when all its pairs (2, 3 or 4) are found; canClick stays false
			// through the animation and fade.
			if (counter == 0 && completedPairsCount == 2 ||
				counter == 1 && completedPairsCount == 3 ||
				counter == 2 && completedPairsCount == 4) {

				Debug.Log ("done level");

				animator.Play ("good_nano", 0);
				Invoke ("reloadGame", 1.5f);
			} else {
				canClick = true;
			}

		}else {
			Debug.Log ("nem ok");
			// canClick stays false until flipBack turns the two cards face down again.
			Invoke ("flipBack", 0.5f);


		}


	}

	/// <summary>
	/// Re-shows the back card over each revealed front card by matching array positions, then
	/// unlocks input.
	/// </summary>
	void flipBack(){

		int index = 0;

		for (int i = 0; i < curPictures.Count; i++) {

			if (counter == 0) {

				index = Array.IndexOf (lvl1Front, curPictures [i]);

				lvl1Back [index].SetActive (true);

			} else if (counter == 1) {

				index = Array.IndexOf (lvl2Front, curPictures [i]);

				lvl2Back [index].SetActive (true);

			} else {

				index = Array.IndexOf (lvl3Front, curPictures [i]);

				lvl3Back [index].SetActive (true);

			}
		}

		canClick = true;
		curPictures = new List<GameObject> ();

	}

	void reloadGame(){

		// rounds counts cleared levels and counter selects the next one; they advance together, so
		// the third clear ends the game.
		rounds++;


		if (rounds == 3) {

			Debug.Log ("end game good");
			canClick = false;
			die(STATUS.GOOD);

		} else {
			counter++;
			



			white.gameObject.SetActive (true);
			// The white overlay fades in and doGame swaps the level while the screen is covered.
			// The overlay then fades out after a 0.6 s delay, and feherDone unlocks input.
			white.DOFade (1, 0.6f).OnComplete (doGame);
			white.DOFade (0, 0.6f).SetDelay (0.6f).OnComplete (feherDone);

			completedPairsCount = 0;

		}

	}

	void feherDone(){
		white.gameObject.SetActive (false);
		canClick = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
