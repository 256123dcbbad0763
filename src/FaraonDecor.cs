/*
 * Runs a dress-up screen: five side buttons each slide out a panel of small choices, and clicking
 * a choice shows the matching frame on one large piece. Start fills two lists that run parallel to
 * buttons, so one category index taken from the clicked button selects both its panel and its
 * large piece. openOrCloseTheSide moves one panel at a time and locks the other buttons.
 * showObject applies a choice only while a panel is out, and done ends the game once any choice
 * has been applied.
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.Events;
using SelbeRio.Common;
using SelbeRio.Visual;
using SelbeRio.Interface;
using UnityEngine.UI;
using SelbeRio.Sound;
using DG.Tweening;

public class FaraonDecor : MainGameScript {
	public GameObject [] buttons = new GameObject[5];
	public GameObject [] eyeSmall = new GameObject[5];
	public GameObject [] hairSmall = new GameObject[5];
	public GameObject [] lantSmall = new GameObject[5];
	public GameObject [] hatSmall = new GameObject[5];
	public GameObject [] beardSmall = new GameObject[5];

	public GameObject eyeBig;
	public GameObject hairBig;
	public GameObject lantBig;
	public GameObject hatBig;
	public GameObject beardBig;

	public GameObject bg;

	public GameObject effect;
	public GameObject effectPos;

	public GameObject okButton;

	public AudioClip bgS;
	public AudioClip goodFX;
	public AudioClip clickFX;

	/// <summary>
	/// Cleared by done, so that after the game ends neither panels nor choices react.
	/// </summary>
	bool canClick = true;
	/// <summary>
	/// Set by the first applied choice; until then done ignores the OK button.
	/// </summary>
	bool canClickOnDone;
	/// <summary>
	/// True while a panel is slid out. Opening needs it false and closing needs it true, so at most
	/// one panel is out at a time.
	/// </summary>
	bool isOut;
	/// <summary>
	/// allSmall and allPieces are filled in Start in the order eye, hair, lant, hat, beard. That
	/// order must match buttons, because one index taken from buttons is used in all three.
	/// </summary>
	List<GameObject []> allSmall = new List<GameObject[]>();
	List<GameObject> allPieces = new List<GameObject>();

	/// <summary>
	/// Holds the button whose panel is out. back replaces it with an empty list once the closing
	/// slide finishes.
	/// </summary>
	List<GameObject> nowOpen;

	/// <summary>
	/// Index in buttons of the last clicked button; showObject reuses it to pick the panel and the
	/// large piece.
	/// </summary>
	int curIndex;
	int curFr;

	private SoundManager sManager;
	private SoundClip goodFXClip;
	private SoundClip clickFXClip;
	private SoundClip bgClip;

	void Start(){
		SoundManager.reset ();
		sManager = SoundManager.getInstance ();
		bgClip = sManager.addSound(bgS, "BACKGROUND");
		goodFXClip = sManager.addSound(goodFX, "SFX");
		clickFXClip = sManager.addSound(clickFX, "SFX");
		sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
		sManager.Play(bgClip).loop = true;

		allSmall.Add (eyeSmall);
		allSmall.Add (hairSmall);
		allSmall.Add (lantSmall);
		allSmall.Add (hatSmall);
		allSmall.Add (beardSmall);

		allPieces.Add (eyeBig);
		allPieces.Add (hairBig);
		allPieces.Add (lantBig);
		allPieces.Add (hatBig);
		allPieces.Add (beardBig);

		// Each button and each small choice gets its own mouse listener component. The handlers
		// filter for MouseUp themselves.
		for(int i = 0; i<buttons.Length; i++){
			buttons[i].AddComponent<MouseEventSystem>().MouseEvent += openOrCloseTheSide;
		}

		for(int j = 0; j<allSmall.Count; j++){
			for(int i = 0; i<allSmall[j].Length; i++){
				allSmall[j][i].AddComponent<MouseEventSystem>().MouseEvent += showObject;
			}
		}

		okButton.AddComponent<MouseEventSystem>().MouseEvent += done;

		doGame ();
	}

	void done(GameObject target, MouseEventType type){
		if(type == MouseEventType.MouseUp && canClickOnDone){
			Debug.Log("endGame");
			canClick = false;
			canClickOnDone = false;
			die(STATUS.GOOD);
		}
	}

	void showObject(GameObject target, MouseEventType type){
		// Example: clicking the third item of the open panel gives curFr 2, which becomes the
		// frame shown on the large piece.
		curFr = System.Array.IndexOf(allSmall[curIndex], target); //this is the array where we checked the correct animation frame
		if(type == MouseEventType.MouseUp && canClick && isOut){
			allPieces[curIndex].SetActive(true);
			allPieces[curIndex].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)curFr;
			// Any applied choice unlocks the OK button. Choices can still be replaced afterwards,
			// and each replacement sets a new frame.
			canClickOnDone = true;
			GameObject effectInst = Instantiate(effect);
			effectInst.transform.position = effectPos.transform.position;
			sManager.Play(goodFXClip);
		}
	}

	void doGame(){
		nowOpen = new List<GameObject>();
	}

	void openOrCloseTheSide(GameObject target, MouseEventType type){
		if(type == MouseEventType.MouseUp && canClick){			
			// curIndex updates on every MouseUp. While a panel is out, only its own button keeps
			// an enabled collider, so the index stays on that category.
			curIndex = System.Array.IndexOf(buttons, target);
			sManager.Play(clickFXClip);
			if(!isOut && !nowOpen.Contains(target)){
				// The button, the background and the panel's items all slide 4.47 units right over
				// 0.2 seconds. Closing moves them the same distance left, back to where they
				// started.
				target.transform.DOMove(new Vector3(target.transform.position.x + 4.47f, target.transform.position.y, 0), 0.2f);
				bg.transform.DOMove(new Vector3(bg.transform.position.x + 4.47f, bg.transform.position.y, 0), 0.2f);
				for(int i = 0; i<allSmall[curIndex].Length; i++){
					allSmall[curIndex][i].transform.DOMove(new Vector3(allSmall[curIndex][i].transform.position.x + 4.47f, allSmall[curIndex][i].transform.position.y, 0), 0.2f);
				}
				isOut = true;

				// Each branch disables every collider except the clicked button's, assuming
				// buttons is ordered eye, hair, lant, hat, beard; for example, hat_button disables
				// indices 0 to 2 and 4. Any other name falls to the last branch, which leaves only
				// index 4 enabled.
				if(target.name == "eye_button"){
					for(int i = 1; i<buttons.Length; i++){
						buttons[i].GetComponent<BoxCollider2D>().enabled = false;
					}
				}else if(target.name == "hair_button"){
					buttons[0].GetComponent<BoxCollider2D>().enabled = false;
					for(int i = 2; i<buttons.Length; i++){
						buttons[i].GetComponent<BoxCollider2D>().enabled = false;
					}
				}else if(target.name == "lant_button"){
					buttons[0].GetComponent<BoxCollider2D>().enabled = false;
					buttons[1].GetComponent<BoxCollider2D>().enabled = false;
					for(int i = 3; i<buttons.Length; i++){
						buttons[i].GetComponent<BoxCollider2D>().enabled = false;
					}
				}else if(target.name == "hat_button"){
					for(int i = 0; i<3; i++){
						buttons[i].GetComponent<BoxCollider2D>().enabled = false;
					}
					buttons[4].GetComponent<BoxCollider2D>().enabled = false;
				}else{
					for(int i = 0; i<4; i++){
						buttons[i].GetComponent<BoxCollider2D>().enabled = false;
					}
				}

				nowOpen.Add(target);
			}else if(isOut && nowOpen.Contains(target)){
				target.transform.DOMove(new Vector3(target.transform.position.x - 4.47f, target.transform.position.y, 0), 0.2f);
				bg.transform.DOMove(new Vector3(bg.transform.position.x - 4.47f, bg.transform.position.y, 0), 0.2f);
				for(int i = 0; i<allSmall[curIndex].Length; i++){
					// OnComplete is attached to every item's tween, so back runs once per item.
					// Each run only resets nowOpen, so the repeated calls give the same result.
					allSmall[curIndex][i].transform.DOMove(new Vector3(allSmall[curIndex][i].transform.position.x - 4.47f, allSmall[curIndex][i].transform.position.y, 0), 0.2f).OnComplete(back);
				}

				// Re-enables every collider, including those the opening branch disabled.
				for(int i = 0; i<buttons.Length; i++){
					buttons[i].GetComponent<BoxCollider2D>().enabled = true;
				}

				isOut = false;
			}						
		}
	}

	void back(){
		nowOpen = new List<GameObject>();
	}

	void Update () {
		
	}
}
