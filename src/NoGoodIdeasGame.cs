/*
 * Runs a listen-and-pick game in which each question plays a voice clip and shows four pictures,
 * one of which matches it. putQ deals a question. frameClick selects a picture with an outline and
 * plays its name, and okBtnClick checks that selection against correctName, costing a life on a
 * wrong pick. After questionsToAsk correct answers the game ends with die(STATUS.GOOD); losing the
 * last life ends it with die(STATUS.BAD).
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.GameUtil;
using SelbeRio.Visual;
using System;
using SelbeRio.Events;
using SelbeRio.Common;
using SelbeRio.Sound;
using SelbeRio.Interface;

public class NoGoodIdeasGame : MainGameScript {

	public AudioClip[] hangok_to_ask = new AudioClip[27];
	public AudioClip[] hangok_to_say = new AudioClip[27];

	/// <summary>
	/// Question clips, indexed by picture index.
	/// </summary>
	private SoundClip[] minden_to_ask = new SoundClip[27];
	/// <summary>
	/// Clips that say a picture's name, indexed by picture index.
	/// </summary>
	private SoundClip[] minden_to_say = new SoundClip[27];

	public GameObject[] pictureFrames;

	public GameObject okBtn;
	public GameObject replayBtn;

	[ReadOnly]
	public int asked = 0;

	[ReadOnly]
	public int questionsToAsk = 5;

	private Randomizer qRandom;
	private const int NAME_PART_TO_ASK = 1;
	private const int NAME_PART_TO_SAY = 0;

	[ReadOnly]
	public string correctName;

	[ReadOnly]
	public bool canClick = false;


	[ReadOnly]
	public _2dxFX_Outline selectedOutline;

	public AudioClip bg;
	public AudioClip goodFX;
	public AudioClip badFX;

	public LifeHUD lifeHUD;

	public GameObject effect;

	SoundManager sManager;
	SoundClip goodFXClip;
	SoundClip badFXClip;
	SoundClip bgClip;
	AudibleSound curSound;
	AudibleSound curSound1;
	int curSoundNr;
	bool canClickOnOK = false;

	/// <summary>
	/// Pictures already rejected for this question, so a repeated wrong pick costs no second life.
	/// </summary>
	private List<GameObject> clickedAlready = new List<GameObject> ();














	void Start () {

		Debug.Log ("Starting Cap 6 Game 1");

		SoundManager.reset ();
		sManager = SoundManager.getInstance ();

		bgClip = sManager.addSound (bg, "BACKGROUND");
		goodFXClip = sManager.addSound (goodFX, "SFX");
		badFXClip = sManager.addSound (badFX, "SFX");

		SoundLayer backgroundLayer = sManager.getLayerByName ("BACKGROUND");
		backgroundLayer.Volume = 0.05f;

		AudibleSound as1 = sManager.Play (bgClip);
		as1.loop = true;

		for (int i = 0; i < 27; i++) {
			minden_to_ask [i] = sManager.addSound (hangok_to_ask [i], "VOICE");
			minden_to_say [i] = sManager.addSound (hangok_to_say [i], "VOICE");
		}


		qRandom = new Randomizer (1, 27);

		foreach (var frame in pictureFrames) {
			frame.GetOrAddComponent<MouseEventSystem>().MouseEvent += frameClick;
		}

		okBtn.AddComponent<MouseEventSystem> ().MouseEvent += okBtnClick;
		replayBtn.AddComponent<MouseEventSystem> ().MouseEvent += doReplay;

		putQ ();

	}

	void doReplay (GameObject target, MouseEventType type){
		if (type == MouseEventType.MouseClick) {
			if (canClick) {
				// The replayed clip is picked by curSoundNr, set in putQ.
				playWord (correctName, NAME_PART_TO_ASK);
			}
		}
	}

	void okBtnClick(GameObject target, MouseEventType type){
		if (type == MouseEventType.MouseClick) {
			if (canClickOnOK) {
				if (!clickedAlready.Contains (selectedOutline.gameObject)) {

					if (selectedOutline.gameObject.GetComponentInChildren<ObjectSequence> ().CurrentChild.gameObject.name == correctName) {

						Debug.Log ("good click!");
						// Both flags are cleared so no clicks land during the 1.5 s before the
						// next question.
						canClickOnOK = false;
						canClick = false;
						sManager.Play (goodFXClip);

						GameObject go = Instantiate (effect);
						go.transform.position = selectedOutline.gameObject.transform.position;

						Invoke ("reloadGame", 1.5f);

					} else {
						clickedAlready.Add (selectedOutline.gameObject);
						int life = lifeHUD.decreaseLifes ();

						if (life == 0) {

							Debug.Log ("end game bad!");
							die (STATUS.BAD);

						} else {

							Debug.Log ("bad click");
							sManager.Play (badFXClip);
						}
					}
				}
			}
		}
	}

	void reloadGame(){
		// asked is counted in putQ, so with questionsToAsk at 5 the fifth correct answer ends the
		// game.
		if (asked < questionsToAsk) {
			putQ ();
		} else {
			Debug.Log ("end game good");
			canClick = false;
			die (STATUS.GOOD);
		}

	}

	void frameClick(GameObject target, MouseEventType type){
		if (type == MouseEventType.MouseClick) {
			if (canClick) {

				// Any click first removes the current outline, and clicking the selected frame
				// again only deselects it. Unity's overloaded null check treats the destroyed
				// outline as null afterwards.
				if (selectedOutline != null) { // deselect current
					
					Debug.Log ("deselect");

					GameObject currentOutlineObj = selectedOutline.gameObject;
					GameObject.DestroyImmediate (selectedOutline);
					canClickOnOK = false;

					if (currentOutlineObj == target) {
						return;
					}

				}

				if (curSound1 != null) {
					curSound1.Stop ();
				}
				// The frame's picture index picks its name clip.
				int nr = (int)target.GetComponentInChildren<ObjectSequence> ().CurrentChildIndex;
				curSound1 = sManager.Play (minden_to_say[nr]); 

				selectedOutline = target.AddComponent<_2dxFX_Outline> ();
				selectedOutline._ColorX = new Color (44f / 255f, 191f / 255f, 61f / 255f);
				selectedOutline._OutLineSpread = 0f;
				canClickOnOK = true;
			}
		}
	}

    private void putQ()
    {
		if (selectedOutline != null) { // szedjük le az előző outlineot

			GameObject.DestroyImmediate (selectedOutline);
			selectedOutline = null;
		}

		clickedAlready = new List<GameObject> ();
        asked++;
        Randomizer randomizer = new Randomizer(1, 26);

	
        List<int> namesIndexes = new List<int>();

		int i = qRandom.getRandom ();

        // Question number i maps to picture index i-1, which is both the correct picture and the
        // question clip.
        int mainName = i-1;
		curSoundNr = i - 1;

        Debug.Log(mainName);

		namesIndexes.Add(mainName);
		randomizer.randomRule.addBlock (qRandom.randomRule.getLastBlock ());

		// Three more picture indexes drawn as distractors from a separate randomizer.
		for (int j = 1; j < 4; j++)
		{
			namesIndexes.Add(randomizer.getRandom() - 1);
		}

		// Shuffles so the answer lands on a random frame.
		ArrayUtils.randomizeList(ref namesIndexes);

        // Exactly four frames get pictures, so pictureFrames needs at least four.
        for (int j = 0; j < 4; j++)
        {
			
			ObjectSequence os = pictureFrames [j].GetComponentInChildren<ObjectSequence> ();
			os.CurrentChildIndex = (uint)namesIndexes [j];

			// correctName comes from the frame showing mainName, and okBtnClick later compares
			// against it by name.
			if (namesIndexes [j] == mainName) {
				correctName = os.CurrentChild.gameObject.name;
			}

        }

		playWord (correctName, NAME_PART_TO_ASK);

	
        canClick = true;


    }

	private void playWord(string wordPair, int index){
		// The split part only feeds the log; the clip comes from curSoundNr. With index 1 the name
		// must contain an underscore.
		String[] s = wordPair.Split ('_');

		Debug.Log ("Need to play sound:" + s [index]);

		if (curSound != null) {
			curSound.Stop ();
		}

		curSound = sManager.Play (minden_to_ask[curSoundNr]);
	}
}
