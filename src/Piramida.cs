/*
 * Runs a twelve-brick pyramid game. Each round plays a letter sound, blinks the next brick, and
 * shows six picture buttons, one of which carries a frame from the current letter's range. The
 * player taps a button to hear that picture's name, and only after the clip finishes can check
 * compare the picture's frame with corrPicFrNr. A match colors the brick, places the picture on it
 * and, after a delay and a white fade, lets reloadGame advance brickCounter and doGame build the
 * next round; a miss costs a life. Four letters chosen in Start are used in turn as brickCounter
 * reaches 5, 9 and 11.
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.Sound;
using SelbeRio.GameUtil;
using SelbeRio.Common;
using SelbeRio.Visual;
using DG.Tweening;
using SelbeRio.Events;
using SelbeRio.Interface;

public class Piramida : MainGameScript{
	public GameObject effect;
	public GameObject [] piramidPieces = new GameObject[12];
	public GameObject [] picOnPiramidPieces = new GameObject[12];
	public GameObject [] sideLetters = new GameObject[4];
	public GameObject [] buttons = new GameObject[6];
	public GameObject [] picOnButtons = new GameObject[6];
	public GameObject [] lastLvlButtons = new GameObject[6];
	/// <summary>
	/// Index of the brick being built, from 0 to 11. At 11 the lastLvlButtons set replaces buttons,
	/// and reaching 12 ends the game.
	/// </summary>
	public int brickCounter;
	/// <summary>
	/// Index into letterFrames. reloadGame raises it at bricks 5, 9 and 11, so the rounds split 5,
	/// 4, 2 and 1 across the four letters.
	/// </summary>
	public int piramidLevelCounter;
	public SpriteRenderer white;
	public GameObject checkBtn;
	public AudioClip bg;
	public AudioClip goodFX;
	public AudioClip badFX;
	bool canClick = true; // a click a flogra allapotokon
	bool canClickOnCheck;

	/// <summary>
	/// Supplies the letter numbers stored in letterFrames. These start at 1, so every use subtracts
	/// one to index mindenLetters or a side-letter frame.
	/// </summary>
	Randomizer letterRand = new Randomizer(1, 10, false);
	int letterFrNr; //letters frame Nr.
	List<int> letterFrames = new List<int>();

	/// <summary>
	/// One Randomizer per letter, each picking the correct picture frame from that letter's block
	/// of frame numbers. picRand1 serves letter 1, picRand2 letter 2, and so on; the blocks do not
	/// follow letter order.
	/// </summary>
	Randomizer picRand1 = new Randomizer (0, 6, false);
	Randomizer picRand2 = new Randomizer (7, 13, false);
	Randomizer picRand3 = new Randomizer (36, 43, false);
	Randomizer picRand4 = new Randomizer (67, 73, false);
	Randomizer picRand5 = new Randomizer (21, 27, false);
	Randomizer picRand6 = new Randomizer (14, 20, false);
	Randomizer picRand7 = new Randomizer (28, 35, false);
	Randomizer picRand8 = new Randomizer (51, 58, false);
	Randomizer picRand9 = new Randomizer (59, 66, false);
	Randomizer picRand10 =new Randomizer (44, 50, false);
	int corrPicFrNr; //correct image frame Nr.

	/// <summary>
	/// Five distractor frames per round, which fill picOnButtons slots 1 to 5.
	/// </summary>
	List<int> badNr;

	GameObject curSelected;

	private SoundManager sManager;
	private SoundClip goodFXClip;
	private SoundClip badFXClip;
	private SoundClip bgClip;
	public AudioClip[] hangok = new AudioClip[74];
	public AudioClip[] letterHangok = new AudioClip[10];

	private AudibleSound curSound;
	private int soundNr;

	/// <summary>
	/// Parallel to hangok: a picture's frame number indexes its voice clip here, so hangok needs
	/// one clip for each frame from 0 to 73.
	/// </summary>
	private SoundClip[] minden = new SoundClip[74];
	private SoundClip[] mindenLetters = new SoundClip[10];
	public GameObject reloadSoundBtn;

	public LifeHUD lifeHUD;

	void Start(){
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();
		bgClip = sManager.addSound(bg, "BACKGROUND");
		goodFXClip = sManager.addSound(goodFX, "SFX");
		badFXClip = sManager.addSound(badFX, "SFX");
		sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
		sManager.Play(bgClip).loop = true;

		reloadSoundBtn.AddComponent<MouseEventSystem>().MouseEvent += soundReplay; //reloadSoundBtn is not a button, but we need it like a button

		for(int i = 0; i<hangok.Length; i++){
			minden[i] = sManager.addSound(hangok[i], "VOICE");
		}
		for(int i = 0; i<letterHangok.Length; i++){
			mindenLetters[i] = sManager.addSound(letterHangok[i], "VOICE");
		}

		for(int i=0; i<piramidPieces.Length;i++){
			piramidPieces[i].SetActive(false);
			picOnPiramidPieces[i].SetActive(false);
		}

		for(int i = 0; i<buttons.Length; i++){
			buttons[i].AddComponent<MouseEventSystem>().MouseEvent += playNameOrCheck;
			lastLvlButtons[i].AddComponent<MouseEventSystem>().MouseEvent += playNameOrCheck;

			lastLvlButtons[i].SetActive(false);
		}
		//letterek randomizalas
		for(int i=0; i<4; i++){
			// Four draws, one per side letter and pyramid level.
			letterFrNr = letterRand.getRandom (false);
			letterFrames.Add (letterFrNr);
		}

		//check
		checkBtn.AddComponent<MouseEventSystem>().MouseEvent += check;

		doGame ();
	}

	//play sound again when click on the letter that's in the middle.
	//only the frame that's in the middle has to play the sound.
	void soundReplay(GameObject target, MouseEventType type){
		if(type == MouseEventType.MouseUp && canClick){
			if(curSound != null){
				curSound.Stop();
			}
			// Replays the current level's letter; for example, letterFrames[level] of 3 plays
			// mindenLetters[2]. Stopping the previous clip first keeps two voices from
			// overlapping.
			curSound = sManager.Play (mindenLetters [letterFrames[piramidLevelCounter]-1]);
		}
	}

	void check(GameObject target, MouseEventType type){
		if(type == MouseEventType.MouseUp && canClickOnCheck){
			// Check is disabled at once and reopens only when katt runs after another name is
			// heard, so each listening allows one guess.
			canClickOnCheck = false;
			int index = 0;
			// At brick 11 the visible buttons are lastLvlButtons, so curSelected is looked up
			// there. Both sets index into picOnButtons because they were shuffled in the same
			// order.
			if(brickCounter == 11){
				index = System.Array.IndexOf(lastLvlButtons, curSelected);
			}else{
				index = System.Array.IndexOf(buttons, curSelected);
			}			
			Debug.Log(picOnButtons[index].GetComponent<ObjectSequence>().CurrentChildIndex);	
			
			if(picOnButtons[index].GetComponent<ObjectSequence>().CurrentChildIndex == corrPicFrNr){
				// Stops the brick blink and any pending katt before the round moves on.
				CancelInvoke();
				Debug.Log("ok");
				sManager.Play(goodFXClip);
				piramidPieces[brickCounter].SetActive(true);
				// Shows the brick in color; during the blink it was only switched on and off.
				piramidPieces[brickCounter].GetComponent<_2dxFX_GrayScale>().enabled = false;
				picOnPiramidPieces[brickCounter].SetActive(true);				
				picOnPiramidPieces[brickCounter].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)corrPicFrNr;
				GameObject effectInst = Instantiate(effect);				
				effectInst.transform.position = picOnPiramidPieces[brickCounter].transform.position;
				Invoke("reloadGame", 1.5f);
			}else {
				// The game ends when decreaseLifes returns 0. Otherwise the player may pick again,
				// but must hear a name first, since canClickOnCheck stays false.
				if(lifeHUD.decreaseLifes() == 0){
					Debug.Log("end game bad!");
					die(STATUS.BAD);
				}else{
					Debug.Log("bad click");
					sManager.Play(badFXClip);
				}
			}				
		}
	}

	void playNameOrCheck(GameObject target, MouseEventType type){		
		if(type == MouseEventType.MouseUp && canClick){
			// Clears the highlight on both button sets, so only the tapped button stays tinted.
			for(int i = 0; i<buttons.Length;i++){
				buttons[i].GetComponent<_2dxFX_ColorRGB>().enabled = false;
			}
			for(int i = 0; i<lastLvlButtons.Length;i++){
				lastLvlButtons[i].GetComponent<_2dxFX_ColorRGB>().enabled = false;
			}
			target.GetComponent<_2dxFX_ColorRGB>().enabled = true;
			curSelected = target.gameObject;
			
			int index = 0;
			if(brickCounter == 11){
				index = System.Array.IndexOf(lastLvlButtons, curSelected);
			}else{
				index = System.Array.IndexOf(buttons, curSelected);
			}			
			// The picture's frame number doubles as the index of its voice clip in minden.
			soundNr = (int)picOnButtons[index].GetComponent<ObjectSequence>().CurrentChildIndex;		

			if(curSound != null){
				curSound.Stop();
			}
			curSound = sManager.Play (minden [soundNr]);
			// katt runs once the clip's length has passed, so check opens only after the whole
			// name has been heard.
			Invoke ("katt", curSound.Sound.Length);		
		}
	}

	void katt(){
		canClickOnCheck = true;	
	}

	void reloadGame(){
		brickCounter++;
		// Example: after the fifth correct brick, brickCounter becomes 5 and play moves to the
		// second letter; bricks 9 and 11 start the third and fourth letters.
		if(brickCounter == 5 || brickCounter == 9 || brickCounter == 11){
			piramidLevelCounter++;
		}  

		if(brickCounter == 12){
			Debug.Log("END GAME GOOD!!!");
			canClick = false;
			canClickOnCheck = false;
			die(STATUS.GOOD);
		}else{
			white.gameObject.SetActive(true);
			// The fade to white takes 0.6 seconds, and doGame rebuilds the board while the screen
			// is fully covered. The second fade waits 0.6 seconds, then reveals the new board.
			white.DOFade(1, 0.6f).OnComplete(doGame);
			white.DOFade(0, 0.6f).SetDelay(0.6f);
		}	
	}

	void doGame(){		
		for(int i = 0; i<buttons.Length; i++){
			buttons[i].GetComponent<_2dxFX_ColorRGB>().enabled = false;
		}
		// The last brick uses the lastLvlButtons set. Once swapped in, the regular buttons stay
		// hidden for the rest of the game.
		if(brickCounter == 11){
			for(int i = 0; i<buttons.Length; i++){
				buttons[i].SetActive(false);
				lastLvlButtons[i].SetActive(true);
			}
			for(int i = 0; i<lastLvlButtons.Length; i++){
				lastLvlButtons[i].GetComponent<_2dxFX_ColorRGB>().enabled = false;
			}
		}
		
		badNr = new List<int>();
		int d = 0;
		// Used with getRandom(true) as a coin flip between the two distractor ranges below.
		Randomizer randNrForBad = new Randomizer (0, 1, false);
		Debug.Log(letterFrames[piramidLevelCounter]);
		// Each branch picks the correct frame from the letter's own block and draws five
		// distractors from ranges that leave that block out. For example, letter 2 takes its
		// answer from the 7 to 13 block and each distractor from 0 to 6 or 14 to 73. The blocks
		// for letters 1 and 4 sit at the ends, so one distractor range covers them.
		if(letterFrames[piramidLevelCounter] == 1){			
			corrPicFrNr = picRand1.getRandom(false);
			Randomizer rand = new Randomizer(7, 73, false);
			for(int i = 0; i<5; i++){
				d = rand.getRandom(false);
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 2){
			corrPicFrNr = picRand2.getRandom(false);
			Randomizer rand = new Randomizer (0, 6, false);
			Randomizer rand2 = new Randomizer (14, 73, false);			
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 3){	
			corrPicFrNr = picRand3.getRandom(false);
			Randomizer rand = new Randomizer(44, 73, false);
			Randomizer rand2 = new Randomizer(0, 35, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 4){	
			corrPicFrNr = picRand4.getRandom(false);	
			Randomizer rand = new Randomizer(0, 66, false);
			for(int i = 0; i<5; i++){
				d = rand.getRandom(false);
				badNr.Add(d);
			}	
		}else if(letterFrames[piramidLevelCounter] == 5){	
			corrPicFrNr = picRand5.getRandom(false);
			Randomizer rand = new Randomizer(0, 20, false);
			Randomizer rand2 = new Randomizer(28, 73, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 6){
			corrPicFrNr = picRand6.getRandom(false);
			Randomizer rand = new Randomizer(0, 13, false);
			Randomizer rand2 = new Randomizer(21, 73, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 7){		
			corrPicFrNr = picRand7.getRandom(false);
			Randomizer rand = new Randomizer(0, 27, false);
			Randomizer rand2 = new Randomizer(36, 73, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 8){				
			corrPicFrNr = picRand8.getRandom(false);
			Randomizer rand = new Randomizer(0, 50, false);
			Randomizer rand2 = new Randomizer(59, 73, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if(letterFrames[piramidLevelCounter] == 9){				
			corrPicFrNr = picRand9.getRandom(false);
			Randomizer rand = new Randomizer(0, 58, false);
			Randomizer rand2 = new Randomizer(67, 73, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}else if (letterFrames[piramidLevelCounter] == 10){		
			corrPicFrNr = picRand10.getRandom(false);
			Randomizer rand = new Randomizer(0, 43, false);
			Randomizer rand2 = new Randomizer(51, 73, false);
			for(int i = 0; i<5; i++){
				int d0 = randNrForBad.getRandom(true);
				if(d0 == 0){
					d = rand.getRandom(false);
				}else{
					d = rand2.getRandom(false);
				}
				badNr.Add(d);
			}
		}
		
		//matching the random frame numbers with the sideLetters
		for(int i = 0; i<sideLetters.Length; i++){			
			// Shows the four chosen letters on the sides; letter values 1 to 10 become frames 0 to
			// 9.
			sideLetters[i].gameObject.GetComponent<ObjectSequence>().CurrentChildIndex = (uint)letterFrames[i]-1;
		}
		ArrayUtils.randomize (ref buttons);
		ArrayUtils.randomizeSameOrder (ref picOnButtons); //to get the buttons and the pictures the same position.
		ArrayUtils.randomizeSameOrder (ref lastLvlButtons); //to get the buttons and the pictures the same position.

		//set the pictures in the board
		picOnButtons[0].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)corrPicFrNr;
		// Slot 0 now holds the correct frame, and because the array was just shuffled, that
		// picture sits on a random button. Slots 1 to 5 take badNr entries 0 to 4.
		for(int i = 1; i<picOnButtons.Length;i++){
			picOnButtons[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)badNr[i-1];
		}
		
		//also play the sound
		piramidPieces[brickCounter].SetActive(true);
		canClick = true;
		// Plays the letter for the new round; soundReplay repeats it on demand.
		sManager.Play(mindenLetters [letterFrames [piramidLevelCounter]-1]);
		// Makes the new brick blink: every 0.8 seconds blink1 hides it and blink2 shows it again
		// 0.4 seconds later, until CancelInvoke in check stops the cycle.
		InvokeRepeating("blink1", 0.0f, 0.8f);
	}

	void blink1(){
		piramidPieces[brickCounter].SetActive(false);
		Invoke("blink2", 0.4f);				
	}

	void blink2(){
		piramidPieces[brickCounter].SetActive(true);
	}

	void Update () {
	}
}
