/*
 * Runs the two-stage game in one MonoBehaviour, driven by Unity Invoke timers and mouse callbacks.
 * Start sets up sound, hides the stage-two pieces, starts the blink timer and deals stage one.
 * checkFirstFace advances currFace through the three top slots and records each solved family in
 * upFamilyOrder. After the third match, level2doGame rewires input, builds the shuffled face row
 * from memberNr and calls lvl2NextStep. showMember counts picks until the family total is met,
 * numberChoice lowers the number tiles, checkFamilyNumber checks the count, and reloadGame
 * advances currFace and curFamily together.
 */
using UnityEngine;
using System.Collections.Generic;
using SelbeRio.Interface;
using SelbeRio.GameUtil;
using DG.Tweening;
using SelbeRio.Events;
using UnityEngine.EventSystems;
using SelbeRio.Visual;
using SelbeRio.Common;
using SelbeRio.Sound;

/// <summary>
/// Two-stage game. Stage one matches each blinking top face to one of three bottom faces, slot by
/// slot. Stage two walks the solved families in slot order: pick that family's members from a
/// scrolling row, then tap the tile with their count. A wrong pick costs a life, die(STATUS.BAD) ends the
/// game when lives run out, and die(STATUS.GOOD) ends it after all three families.
/// </summary>
public class FaceMatchNew : MainGameScript {

	/// <summary>
	/// Prefabs instantiated as one-shot effects: clickEffect on a matched bottom face, smallEffect
	/// where a family figure appears, bigEffect on a correct count.
	/// </summary>
	public GameObject bigEffect, smallEffect, clickEffect;
	/// <summary>
	/// Gates the stage-one bottom faces, the stage-two face row and both scroll arrows. It is
	/// cleared while a scroll tween runs and once a family's members are all picked.
	/// </summary>
	bool canClick = true;
	/// <summary>
	/// Supplies the frame index for each top face in stage one; index 0, 1 and 2 select the red,
	/// brown and yellow family.
	/// </summary>
	Randomizer faceFrameRandLvl1 = new Randomizer(0,2);
	/// <summary>
	/// Faces already accepted as correct; reset for each stage-two family in lvl2NextStep so a face
	/// cannot be counted twice.
	/// </summary>
	private List<GameObject> clickedAlready = new List<GameObject>();
	/// <summary>
	/// Wrongly tapped objects, kept so the same wrong tap cannot cost a second life. Reset per
	/// question in startBlink and per family in reloadGame.
	/// </summary>
	private List<GameObject> clickedAlreadyBad = new List<GameObject>();
	[ReadOnly]
	public List<int> memberNr = new List<int>();
	/// <summary>
	/// Set by numberChoice once all members are picked, and cleared on a correct count; only then
	/// does checkFamilyNumber act.
	/// </summary>
	bool canClickOnNr;
	/// <summary>
	/// Slot under play: 0 to 2 in stage one, reset to 0 for stage two, where it indexes memberNr
	/// and upFamilyOrder.
	/// </summary>
	int currFace;
	Randomizer memberNrRand;
	/// <summary>
	/// Running pick counts per family, compared with memberNr[currFace] in showMember.
	/// </summary>
	int redNr;
	int brownNr;
	int yellowNr;
	/// <summary>
	/// Number tiles whose ObjectSequence frame index is the number they show; easy mode wires only
	/// the first four.
	/// </summary>
	public GameObject[] smallNr = new GameObject[9];
	public GameObject[] smallbackBoard = new GameObject[9];
	public GameObject[] bigNr = new GameObject[3];
	public GameObject[] bigbackBoard = new GameObject[3];
	public GameObject[] facesUpLvl1 = new GameObject[3];
	public GameObject[] facesDownLvl1 = new GameObject[3];
	public GameObject[] allColorPeoples = new GameObject[3]; 
	public GameObject[] redPeople = new GameObject[10];
	public GameObject[] brownPeople = new GameObject[10];
	public GameObject[] yellowPeople = new GameObject[10];
	public GameObject leftArrow, rightArrow;
	/// <summary>
	/// Arrow x per slot, close to the family figure positions -6.06, 0.44 and 6.41 used in
	/// checkFirstFace.
	/// </summary>
	float[] arrowPosX = {-5.82f,0.45f,6.47f};
	public GameObject arrow;
	/// <summary>
	/// Stage-two slot for the arrow, the big number and its board; it always moves in step with
	/// currFace in reloadGame.
	/// </summary>
	int curFamily;
	/// <summary>
	/// Families finished in stage two; reaching 3 wins.
	/// </summary>
	int rounds;

	/// <summary>
	/// Left x of the stage-two face row; faces are spaced 4.41 apart from here, and moveFacesToLeft
	/// uses it as the left stop.
	/// </summary>
	float firstPosX = -6.71f;
	float posY = -4f;
	/// <summary>
	/// Frame index of every stage-two face, shuffled before the faces are built so families are
	/// mixed along the row.
	/// </summary>
	List<int> allframes = new List<int>();
	/// <summary>
	/// The instantiated stage-two faces, kept in row order so the first and last entries bound
	/// scrolling.
	/// </summary>
	List<GameObject> allFaces = new List<GameObject>(); 
	/// <summary>
	/// Family of each top slot in solve order: 0 red, 1 brown, 2 yellow.
	/// </summary>
	List<int> upFamilyOrder = new List<int>();

	/// <summary>
	/// Template cloned once per stage-two face.
	/// </summary>
	public GameObject facesDownLvl2;
	public LifeHUD lifeHUD;

 	public AudioClip bg, goodFX, badFX, clickFX;
	private SoundManager sManager = null;
	private SoundClip goodFXClip;
	private SoundClip badFXClip;
	private SoundClip clickFXClip;
	private SoundClip bgClip;

	// Use this for initialization
	void Start () {
		
		// Clears earlier sounds before the singleton is fetched and this game's clips are
		// registered.
		SoundManager.reset();
		sManager = SoundManager.getInstance();

		bgClip = sManager.addSound(bg, "BACKGROUND");
		goodFXClip = sManager.addSound(goodFX, "SFX");
		badFXClip = sManager.addSound(badFX, "SFX");
		clickFXClip = sManager.addSound(clickFX, "SFX");

		sManager.getLayerByName("BACKGROUND").Volume = .05f;
		sManager.Play(bgClip).loop = true;

		leftArrow.SetActive(false);
		rightArrow.SetActive(false);
		arrow.SetActive(false);

		// Family figures, big numbers and their boards stay hidden until the matching steps show
		// them.
		for(int i = 0; i < 3; i++)
		{
			allColorPeoples[i].SetActive(false);
			bigNr[i].SetActive(false);
			bigbackBoard[i].SetActive(false);
		}

		// The blink timer is started before the faces are dealt; blink1 reads currFace, which is 0
		// here.
		startBlink();

		doGame();
	}

	// Start Blink Animation
	private void startBlink()
	{
		// A new question starts with no wrong taps recorded, so earlier wrong faces can be tapped
		// again.
		clickedAlreadyBad = new List<GameObject> ();
		// Every 0.8s blink1 clears the negative effect on the current top face, and blink2
		// restores it 0.4s later, so the face flips every 0.4s.
		InvokeRepeating("blink1", 0,0.8f);
	}

	// execute blink1
	void blink1(){
		facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;
		Invoke("blink2",0.4f);
	}

	// execute blink2
	void blink2(){
		facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = true;
	}

	// execute level1
	void doGame(){

		for(int i = 0 ; i < 3; i++)		//add eventSystem to every face
		{
			// Stage-one taps go to checkFirstFace; level2doGame unsubscribes them.
			facesDownLvl1[i].AddComponent<MouseEventSystem>().MouseEvent += checkFirstFace;
		}

		List<int> tempList = new List<int>();
		for(int i = 0 ; i < 3; i++)		//set face which will be copied
		{
			int ran = faceFrameRandLvl1.getRandom();
			tempList.Add(ran);
			facesUpLvl1[i].SetActive(true);
			facesUpLvl1[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)ran;
			// All top faces start without the negative effect; only the current one blinks.
			facesUpLvl1[i].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;
		}
		// The bottom row gets the same three frame indices as the top in shuffled order, so each
		// top face has a matching bottom face.
		ArrayUtils.randomizeList<int> (ref tempList);
		for(int i = 0 ; i < 3; i++)		//set all the other faces				
		{
			facesDownLvl1[i].SetActive(true);
			facesDownLvl1[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)tempList[i];
		}
	}

	//level1: callback on correct selection
	void checkFirstFace(GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_DOWN)
		{
			// A face already matched, or already tapped wrongly for this question, is ignored.
			if(canClick && !clickedAlready.Contains(target) && !clickedAlreadyBad.Contains(target))
			{
				// A match compares ObjectSequence frame indices, not objects.
				if(target.GetComponent<ObjectSequence>().CurrentChildIndex == facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex)
				{	//correct
					Debug.Log("ok");
					clickedAlready.Add (target);
					sManager.Play(goodFXClip);

					// CancelInvoke stops the blink repetition and any pending blink2. The next
					// line then leaves the solved face non-negative before it is hidden.
					CancelInvoke();
					facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;

					GameObject clickEff = Instantiate (clickEffect);	//effect on click
					clickEff.transform.position = target.transform.position;

					facesUpLvl1[currFace].SetActive(false);

					GameObject smallEff = Instantiate (smallEffect);	//small effect on person apperance
					// The slot picks the x for the figure (-6.06, 0.44 or 6.41) and the top face's
					// frame index picks the figure. For example, slot 1 with frame 2 shows the
					// yellow figure at x 0.44 and appends 2 to upFamilyOrder.
					if(currFace == 0)
					{
						if(facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 0)
						{
							allColorPeoples[0].transform.position = new Vector3(-6.06f,1.1f,0f);
							allColorPeoples[0].SetActive(true);
							smallEff.transform.position = allColorPeoples[0].transform.position;
							upFamilyOrder.Add(0);	//red
						}
						else if(facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 1)
						{
							allColorPeoples[1].transform.position = new Vector3(-6.06f,1.1f,0f);
							allColorPeoples[1].SetActive(true);
							smallEff.transform.position = allColorPeoples[1].transform.position;
							upFamilyOrder.Add(1);	//brown
						}
						else
						{
							allColorPeoples[2].transform.position = new Vector3(-6.06f,1.1f,0f);
							allColorPeoples[2].SetActive(true);
							smallEff.transform.position = allColorPeoples[2].transform.position;
							upFamilyOrder.Add(2);	//yellow
						}
					}
					else if(currFace == 1)
					{
						if(facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 0)
						{
							allColorPeoples[0].transform.position = new Vector3(0.44f,1.1f,0f);
							allColorPeoples[0].SetActive(true);
							smallEff.transform.position = allColorPeoples[0].transform.position;
							upFamilyOrder.Add(0);
						}
						else if(facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 1)
						{
							allColorPeoples[1].transform.position = new Vector3(0.44f,1.1f,0f);
							allColorPeoples[1].SetActive(true);
							smallEff.transform.position = allColorPeoples[1].transform.position;
							upFamilyOrder.Add(1);
						}
						else
						{
							allColorPeoples[2].transform.position = new Vector3(0.44f,1.1f,0f);
							allColorPeoples[2].SetActive(true);
							smallEff.transform.position = allColorPeoples[2].transform.position;
							upFamilyOrder.Add(2);
						}
					}
					else
					{
						if(facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 0)
						{
							allColorPeoples[0].transform.position = new Vector3(6.41f,1.1f,0f);
							allColorPeoples[0].SetActive(true);
							smallEff.transform.position = allColorPeoples[0].transform.position;
							upFamilyOrder.Add(0);
						}
						else if(facesUpLvl1[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 1)
						{
							allColorPeoples[1].transform.position = new Vector3(6.41f,1.1f,0f);
							allColorPeoples[1].SetActive(true);
							smallEff.transform.position = allColorPeoples[1].transform.position;
							upFamilyOrder.Add(1);
						}
						else
						{
							allColorPeoples[2].transform.position = new Vector3(6.41f,1.1f,0f);
							allColorPeoples[2].SetActive(true);
							smallEff.transform.position = allColorPeoples[2].transform.position;
							upFamilyOrder.Add(2);
						}
					}

					currFace ++;
					// After the third match canClick stays false until lvl2NextStep, so stray taps
					// on stage-one faces do nothing.
					if(currFace == 3)		//end of level1
					{
						Debug.Log ("endLevel");
						canClick = false;
						level2doGame();
					}
					else
					{
						startBlink();	//next question
					}
				}
				else
				{	//incorrect
					clickedAlreadyBad.Add (target);

					if(lifeHUD.decreaseLifes() == 0)
					{
						Debug.Log("end game bad!");
						die(STATUS.BAD);
					}
					else
					{
						Debug.Log("bad click");
						sManager.Play(badFXClip);
					}
				}
			}
		}
	}

	//level2: init
	private void level2doGame()
	{
		// currFace is 3 after stage one and is reused from 0 to index memberNr and upFamilyOrder.
		currFace = 0;
		leftArrow.SetActive(true);
		rightArrow.SetActive(true);
		leftArrow.AddComponent<MouseEventSystem>().MouseEvent += moveFacesToLeft;	//arrows click detectors
		rightArrow.AddComponent<MouseEventSystem>().MouseEvent += moveFacesToRight;
		for(int i = 0; i < 3; i++)
		{
			facesDownLvl1[i].GetComponent<MouseEventSystem>().MouseEvent -= checkFirstFace;	//remove level1 face detectors
			facesDownLvl1[i].SetActive(false);
		}
		// Difficulty 0 draws counts from the 1-to-3 Randomizer, otherwise from the 1-to-9
		// Randomizer.
		if (DificultyLevel.SelectedDifficulty == 0) {		//set dificulty of the puzzle
			memberNrRand = new Randomizer(1,3);	//easier
		}
		else
		{
			memberNrRand = new Randomizer(1,9);	//harder
		}
		for(int i = 0; i < 3; i++)
		{
			int ran = memberNrRand.getRandom();
			memberNr.Add(ran);
		}

		// The row holds one face per required member, so its length is the sum of the three
		// counts.
		int totalSum = memberNr[0] + memberNr[1] + memberNr[2];

		// Frame ranges per family: 0 to 8 red, 9 to 17 brown, 18 to 26 yellow. showMember decodes
		// the family from the same bounds.
		Randomizer randLev1 = new Randomizer(0,8);
		Randomizer randLev2 = new Randomizer(9,17);
		Randomizer randLev3 = new Randomizer(18,26);

		// Adds memberNr[0] frames from slot 0's family, then slot 1 and slot 2 follow the same
		// way.
		for(int k = 0; k < memberNr[0]; k++)
		{
			if(upFamilyOrder[0] == 0)	//rand for red family
			{
				int ran = randLev1.getRandom ();
				allframes.Add (ran);
			}
			else if(upFamilyOrder[0] == 1)	//rand for brown family
			{
				int ran = randLev2.getRandom ();
				allframes.Add (ran);
			}
			else if(upFamilyOrder[0] == 2)	//rand for yellow family
			{
				int ran = randLev3.getRandom ();
				allframes.Add (ran);
			}
		}
		for(int k = 0; k < memberNr[1]; k++)
		{
			if(upFamilyOrder[1] == 0)
			{
				int ran = randLev1.getRandom ();
				allframes.Add (ran);
			}
			else if(upFamilyOrder[1] == 1)
			{
				int ran = randLev2.getRandom ();
				allframes.Add (ran);
			}
			else if(upFamilyOrder[1] == 2)
			{
				int ran = randLev3.getRandom ();
				allframes.Add (ran);
			}
		}
		for(int k = 0; k < memberNr[2]; k++)
		{
			if(upFamilyOrder[2] == 0)
			{
				int ran = randLev1.getRandom ();
				allframes.Add (ran);
			}
			else if(upFamilyOrder[2] == 1)
			{
				int ran = randLev2.getRandom ();
				allframes.Add (ran);
			}
			else if(upFamilyOrder[2] == 2)
			{
				int ran = randLev3.getRandom ();
				allframes.Add (ran);
			}
		}
		ArrayUtils.randomizeList<int>(ref allframes);

		for(int i = 0; i < totalSum; i++)			//create faces on screen
		{
			GameObject temp = Instantiate (facesDownLvl2);
			// Face i sits at -6.71 + 4.41*i; for example i = 3 gives x 6.52.
			temp.transform.position = new Vector3(firstPosX+4.41f*i,posY,0);
			temp.GetComponent<ObjectSequence>().CurrentChildIndex = (uint)allframes[i];
			temp.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;
			allFaces.Add (temp);
		}
		for(int i = 0; i < allFaces.Count; i++)		//allow face selection from puzzle
		{
			allFaces[i].AddComponent<MouseEventSystem>().MouseEvent += showMember;
		}
		// The number tiles are subscribed here once; numberChoice later removes and re-adds the
		// handler, so each tile keeps a single subscription.
		if (DificultyLevel.SelectedDifficulty == 0) {	//allow family select for number
			for(int i = 0; i < 4; i++)
			{
				smallNr[i].GetOrAddComponent<MouseEventSystem>().MouseEvent += checkFamilyNumber;
			}
		}
		else
		{
			for(int i = 0; i < smallNr.Length; i++)
			{
				smallNr[i].GetOrAddComponent<MouseEventSystem>().MouseEvent += checkFamilyNumber;
			}
		}
		lvl2NextStep();
	}

	//level2: common for every step
	void lvl2NextStep()
	{
		// Places the arrow over the current family and starts its bounce. canClick is re-enabled
		// for face picks and scrolling.
		arrow.transform.position = new Vector3(arrowPosX[curFamily],arrow.transform.position.y,0);	//rotating arrow on desired family
		InvokeRepeating("arrowMove",0f,0.61f);
		arrow.SetActive(true);
		clickedAlready = new List<GameObject> ();		//allow click on puzzle faces
		canClick = true;
	}

	//level2: callback for face select on puzzle and redirect based on family type
	private void showMember(GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_DOWN)
		{
			if(canClick && !clickedAlreadyBad.Contains(target) && !clickedAlready.Contains(target))
			{
				// For a red face, the frame index is used as is; other families subtract their
				// base of 9 or 18, and 1 is added to index the figure arrays. Frame 12 shows
				// brownPeople[4].
				int index = (int)target.GetComponent<ObjectSequence>().CurrentChildIndex;
				
				sManager.Play(clickFXClip);
				// A face is correct only when its frame range matches the family of the current
				// slot. A face of another family goes to the wrong-tap branch.
				if(target.GetComponent<ObjectSequence>().CurrentChildIndex < 9 && upFamilyOrder[currFace] == 0)
				{	//check if red
					redPeople[index+1].SetActive(true);
					target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = true;
					clickedAlready.Add (target);
					redNr++;
					Debug.Log ("redNr: "+redNr);
					Debug.Log ("memberNr[currFace]: "+memberNr[currFace]);
					// When the count reaches memberNr[currFace], face picks stop and the number
					// tiles come down 0.2s later.
					if(redNr == memberNr[currFace])
					{
						Debug.Log ("done people");
						canClick = false;
						Invoke("numberChoice",0.2f);		//move family frame down for number click
					}
				}
				else if(target.GetComponent<ObjectSequence>().CurrentChildIndex < 18 && target.GetComponent<ObjectSequence>().CurrentChildIndex > 8 && upFamilyOrder[currFace] == 1)
				{	//check if brown
					brownPeople[index-9+1].SetActive(true);
					target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = true;
					clickedAlready.Add (target);
					brownNr++;
					Debug.Log ("brownNr: "+brownNr);
					Debug.Log ("memberNr[currFace]: "+memberNr[currFace]);
					if(brownNr == memberNr[currFace])
					{
						Debug.Log ("done people");
						canClick = false;
						Invoke("numberChoice",0.2f);		//move family frame down for number click
					}
				}
				else if(target.GetComponent<ObjectSequence>().CurrentChildIndex > 17 && upFamilyOrder[currFace] == 2)
				{	//check if yellow
					yellowPeople[index-18+1].SetActive(true);
					target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = true;
					clickedAlready.Add (target);
					yellowNr++;
					Debug.Log (yellowNr);
					Debug.Log ("yellowNr: "+yellowNr);
					Debug.Log ("memberNr[currFace]: "+memberNr[currFace]);
					if(yellowNr == memberNr[currFace])
					{
						Debug.Log ("done people");
						canClick = false;
						Invoke("numberChoice",0.2f);		//move family frame down for number click
					}
				}
				else
				{	//incorrect click on puzzle face
					Debug.Log ("nem ok");

					clickedAlreadyBad.Add (target);

					if(lifeHUD.decreaseLifes() == 0)
					{
						Debug.Log("end game bad!");
						die(STATUS.BAD);
					}
					else
					{
						Debug.Log("bad click");
						sManager.Play(badFXClip);
					}
				}
			}
		}
	}

	//level2: allow click on number (family)
	private void numberChoice()
	{
		// Each number tile and its board tweens 1.36 down over 0.2s; checkFamilyNumber moves them
		// back up by the same amount.
		canClickOnNr = true;
		if (DificultyLevel.SelectedDifficulty == 0) {	//relocate family with related numbers, easier
			for(int i = 0; i < 4; i++)
			{
				smallbackBoard[i].transform.DOMove(new Vector3(smallbackBoard[i].transform.position.x,smallbackBoard[i].transform.position.y-1.36f,0),0.2f);
				smallNr[i].transform.DOMove(new Vector3(smallNr[i].transform.position.x,smallNr[i].transform.position.y-1.36f,0),0.2f);
				
				// Removing before adding keeps a single checkFamilyNumber handler per tile across
				// families.
				smallNr[i].GetOrAddComponent<MouseEventSystem>().MouseEvent -= checkFamilyNumber;
				smallNr[i].GetOrAddComponent<MouseEventSystem>().MouseEvent += checkFamilyNumber;
			}
		}
		else
		{									//harder
			for(int i = 0; i < smallNr.Length; i++)
			{
				smallbackBoard[i].transform.DOMove(new Vector3(smallbackBoard[i].transform.position.x,smallbackBoard[i].transform.position.y-1.36f,0),0.2f);
				smallNr[i].transform.DOMove(new Vector3(smallNr[i].transform.position.x,smallNr[i].transform.position.y-1.36f,0),0.2f);
				
				smallNr[i].GetOrAddComponent<MouseEventSystem>().MouseEvent -= checkFamilyNumber;
				smallNr[i].GetOrAddComponent<MouseEventSystem>().MouseEvent += checkFamilyNumber;
			}
		}
	}

	//level2: animation for family arrow
	void arrowMove()
	{
		// Each 0.61s cycle moves the arrow to y 3.5 over 0.3s, then arrowMove1 moves it back to
		// 3.65.
		arrow.transform.DOMove(new Vector3(arrowPosX[curFamily],3.5f,0),0.3f);
		Invoke("arrowMove1",.3f);
	}
	
	//execute arrowMove
	void arrowMove1()
	{
		arrow.transform.DOMove(new Vector3(arrowPosX[curFamily],3.65f,0),0.3f);
	}


	//level2: callback for possibility to click on person (family)
	private void checkFamilyNumber(GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_DOWN)
		{
			if(canClickOnNr && !clickedAlreadyBad.Contains(target))
			{
				// The tapped tile's frame index must equal the required count for the current
				// slot.
				if(target.GetComponent<ObjectSequence>().CurrentChildIndex == memberNr[currFace])
				{	//correct
					Debug.Log ("ok");
					sManager.Play(goodFXClip);
					// Stops the arrow bounce repetition before the next family restarts it.
					CancelInvoke();
					canClickOnNr = false;

					bigbackBoard[curFamily].SetActive(true);
					bigNr[curFamily].SetActive(true);
					// Copies the chosen number onto the big number in this family's slot.
					bigNr[curFamily].GetComponent<ObjectSequence>().CurrentChildIndex = target.GetComponent<ObjectSequence>().CurrentChildIndex;

					GameObject bigEff = Instantiate (bigEffect);	//big effect on correct
					bigEff.transform.position = allColorPeoples[upFamilyOrder[currFace]].transform.position;
				
					if (DificultyLevel.SelectedDifficulty == 0) {	//smaller numbers from related family
						for(int i = 0; i < 4; i++)
						{
							smallbackBoard[i].transform.DOMove(new Vector3(smallbackBoard[i].transform.position.x,smallbackBoard[i].transform.position.y+1.36f,0),0.2f);
							smallNr[i].transform.DOMove(new Vector3(smallNr[i].transform.position.x,smallNr[i].transform.position.y+1.36f,0),0.2f);
						}
					}
					else
					{
						for(int i = 0; i < smallNr.Length; i++)
						{
							smallbackBoard[i].transform.DOMove(new Vector3(smallbackBoard[i].transform.position.x,smallbackBoard[i].transform.position.y+1.36f,0),0.2f);
							smallNr[i].transform.DOMove(new Vector3(smallNr[i].transform.position.x,smallNr[i].transform.position.y+1.36f,0),0.2f);
						}
					}
					
					// After 1s reloadGame moves to the next family or ends the game.
					Invoke("reloadGame",1f);

				}
				else
				{	//incorrect
					Debug.Log ("nem ok");

					// The wrong tile is blocked for the rest of this family; a life is lost, and
					// die(STATUS.BAD) follows when decreaseLifes returns 0.
					clickedAlreadyBad.Add (target);
					
					if(lifeHUD.decreaseLifes() == 0)
					{
						Debug.Log("end game bad!");
						die(STATUS.BAD);
					}
					else
					{
						Debug.Log("bad click");
						sManager.Play(badFXClip);
					}
				}
			}
			
		}
	}

	//init next step of leve2
	private void reloadGame()
	{
		rounds++;
		// The third correct count ends the game, then pending invokes stop and all taps are
		// disabled.
		if(rounds == 3)
		{
			Debug.Log ("end Game good");
			die(STATUS.GOOD);
			CancelInvoke();
			canClick = false;
			canClickOnNr = false;
		}
		else
		{
			// Both slot indices advance, and the wrong-tap list is cleared so tiles blocked for
			// the last family can be used again.
			currFace++;
			curFamily++;
			clickedAlreadyBad = new List<GameObject> ();
			lvl2NextStep();
		}

	}

	//left arrow callback
	private void moveFacesToLeft(GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_DOWN)
		{	
			if(canClick)
			{
				// Moves the row right by one spacing only while its first face lies left of
				// firstPosX, that is, after an earlier right scroll.
				if(allFaces[0].transform.position.x < firstPosX)	//limit for right limit, not to go out of the range;
				{
					canClick = false;
					for(int i = 0; i < allFaces.Count; i++)
					{
						allFaces[i].transform.DOMove(new Vector3(allFaces[i].transform.position.x+4.41f,allFaces[i].transform.position.y,0),.2f).SetEase(Ease.Linear);
					}
						// The 0.2s tween finishes before klikk re-enables input at 0.3s, so taps
						// during a scroll are ignored.
						Invoke("klikk",.3f);
				}
			}

		}
	}

	//right arrow callback
	private void moveFacesToRight(GameObject target, MouseEventType type)
	{
		if (type == MouseEventType.MOUSE_DOWN)
		{	
			if(canClick)
			{
				// Moves the row left only while the last face is right of x 7. With five faces the
				// last starts at 10.93, so one scroll brings it to 6.52, and scrolling stops
				// there.
				if(allFaces[allFaces.Count-1].transform.position.x > 7f)	//limit for left limit, not to go out of the range;
				{
					canClick = false;
					for(int i = 0; i < allFaces.Count; i++)
					{
						allFaces[i].transform.DOMove(new Vector3(allFaces[i].transform.position.x-4.41f,allFaces[i].transform.position.y,0),.2f).SetEase(Ease.Linear);
					}
						Invoke("klikk",.3f);
				}
			}
		}
	}

	//action when animation of arrows finish
	private void klikk()
	{
		// Re-enables face picks and scrolling after a scroll tween.
		canClick = true;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
