/*
 * Shows one maze level at a time. Start sets up looping background sound and the SFX clip, then
 * activates levels[currentLevelIndex] and listens for its character's LevelDone. Each completion
 * takes the next index from lvlRand; the fourth forces index 9 again and the fifth ends with a
 * good status.
 */
using UnityEngine;
using SelbeRio.Sound;
using SelbeRio.Interface;
using SelbeRio.GameUtil;

public class LabirintLevelManager : MainGameScript {
	public AudioClip bg;
	public AudioClip goodFX;

	public GameObject[] levels;
	public int currentLevelIndex = 9;
	private Randomizer lvlRand = new Randomizer(0, 8, false);
	[ReadOnly]
	public TopDownCharacterControler currentCharacter;

	private SoundManager sManager;
	private SoundClip bgClip;

	private int counter;

	// Use this for initialization
	void Start () {
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();
		bgClip = sManager.addSound (bg, "BACKGROUND");
		sManager.getLayerByName ("BACKGROUND").Volume = 0.05f;
		sManager.Play(bgClip).loop = true;

		sManager.addSound (goodFX, "SFX");

		renderLevel ();
	}

	void renderLevel() {
		foreach (GameObject gMObj in levels) {
			gMObj.SetActive (false);
		}

		levels [currentLevelIndex].SetActive (true);

		currentCharacter = levels [currentLevelIndex].GetComponentInChildren<TopDownCharacterControler> ();
		currentCharacter.LevelDone += levelDone;
	}

	private void levelDone() {
		// Unsubscribing first keeps the handler from being attached twice if renderLevel picks the
		// same level again.
		currentCharacter.LevelDone -= levelDone;
		currentLevelIndex = lvlRand.getRandom ();

		counter++;

		if (counter == 4) {
			currentLevelIndex = 9;
			renderLevel ();
		} else if (counter == 5) {
			Debug.Log ("End game good!");
			die (STATUS.GOOD);
		} else {
			renderLevel ();
		}
	}
}
