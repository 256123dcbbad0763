//UTF-8
//WheelFinder.cs

using UnityEngine;
using System.Collections.Generic;
using SelbeRio.Visual;
using SelbeRio.GameUtil;
using SelbeRio.Common;
using UnityEngine.UI;
using DG.Tweening;

using SelbeRio.Sound;
using SelbeRio.Interface;
using SelbeRio.Events;

/// <summary>
///  WheelFinder
/// </summary>
public class WheelFinder : MainGameScript {
    //MAIN METHODS AND CLASSES

    #region METODE
    #region START=ON
    //#################################################################
    //	VARIABLE DECLARATIONS:  ModeleVariabileThePlace                               
    //#################################################################
    public GameObject[] checkButton = new GameObject[4];

    /// <summary>
    /// The first row of large wheels. They are never clicked; after every swap, deselect copies
    /// each frame index from the small wheel at the same row and slot.
    /// </summary>
    public GameObject[] bigWheels1 = new GameObject[4];

    public GameObject[] bigWheels2 = new GameObject[4];

    public GameObject[] bigWheels3 = new GameObject[4];

    public GameObject[] bigWheels4 = new GameObject[4];

    /// <summary>
    /// The first row of small, clickable wheels. Each element needs an ObjectSequence and a
    /// WheelInitPos. Any child that has a _2dxFX_HSV component is used as the selection highlight.
    /// </summary>
    public GameObject[] smallWheels1 = new GameObject[4];

    public GameObject[] smallWheels2 = new GameObject[4];

    public GameObject[] smallWheels3 = new GameObject[4];

    public GameObject[] smallWheels4 = new GameObject[4];

    /// <summary>
    /// Only index 1 is used in this class, and only to hide it when the easiest difficulty drops
    /// the third row.
    /// </summary>
    public GameObject[] deDeselectat = new GameObject[2];

    /// <summary>
    /// A prefab that is instantiated once for each row confirmed as correct. It is placed beside
    /// that row's first large wheel.
    /// </summary>
    public GameObject effect;

    /// <summary>
    /// Holds the rows in play, in the same order as allSmallWheels. On the easiest difficulty it
    /// has three entries (rows 1, 2 and 4), so a list index is not the same as the number in a
    /// field name.
    /// </summary>
    List<GameObject[]> allBigWheels = new List<GameObject[]>();

    List<GameObject[]> allSmallWheels = new List<GameObject[]>();

    /// <summary>
    /// Counts confirmed rows. A row can add to it only once, because its check handler is removed
    /// when it succeeds. Reaching 3 on the easiest difficulty, or 4 otherwise, ends the game with a
    /// good status.
    /// </summary>
    public int counter = 0;
    public AudioClip bg;
    public AudioClip goodFX;
    public AudioClip badFX;
    public AudioClip clickFX;
    /// <summary>
    /// Called once per row in doGame to pick the frame index that the row will have to match.
    /// </summary>
    Randomizer wheelFrRand = new Randomizer(0, 4, false);
    /// <summary>
    /// Holds one frame index per small wheel. Each drawn frame is added once for every slot in its
    /// row, then the list is shuffled.
    /// </summary>
    List<int> currFrames;
    public LifeHUD lifeHUD;
    /// <summary>
    /// Cleared while a swap tween runs and after a win, so selector and checkFinalForm ignore
    /// clicks during those times.
    /// </summary>
    private bool canClick = true;
    /// <summary>
    /// Holds the check buttons that already failed since the last swap. A repeated click on one of
    /// them does nothing and costs no life until the board changes.
    /// </summary>
    private List<GameObject> clickedAlready;
    /// <summary>
    /// Holds the pending swap pair. Both are reset to null in deselect once the swap is finished.
    /// </summary>
    private GameObject firstSelected;
    private GameObject secondSelected;
    #region SOUNDS
    /// <summary>
    /// The sound manager is reset before the clips below are registered. The background layer is
    /// turned down and its clip loops, while the effect clips play once per event.
    /// </summary>
    SoundManager sManager;
    SoundClip goodFXClip;
    SoundClip badFXClip;
    SoundClip clickFXClip;
    SoundClip bgClip;
    #endregion

    void Start() {
        SoundManager.reset();
        this.sManager = SoundManager.getInstance();
        this.bgClip = this.sManager.addSound(this.bg, "BACKGROUND");
        this.goodFXClip = this.sManager.addSound(this.goodFX, "SFX");
        this.badFXClip = this.sManager.addSound(this.badFX, "SFX");
        this.clickFXClip = this.sManager.addSound(this.clickFX, "SFX");

        this.sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
        this.sManager.Play(this.bgClip).loop = true;

        // On difficulty 0 the third row of wheels, its check button (checkButton[2]) and
        // deDeselectat[1] are hidden and left out of both row lists. Only the remaining three
        // buttons get a checkFinalForm handler.
        if (DificultyLevel.SelectedDifficulty == 0) {
		    for (int i = 0; i <4; i++) {
                this.bigWheels3[i].SetActive(false);
                this.smallWheels3[i].SetActive(false);
            }
            deDeselectat[1].SetActive (false);
            this.allBigWheels.Add (this.bigWheels1);
            this.allBigWheels.Add (this.bigWheels2);
            this.allBigWheels.Add (this.bigWheels4);
            this.allSmallWheels.Add(this.smallWheels1);
            this.allSmallWheels.Add(this.smallWheels2);
            this.allSmallWheels.Add(this.smallWheels4);
            checkButton[2].SetActive (false);
            // The mouse handlers are attached as components at runtime. Each button and wheel
            // therefore gets its own MouseEventSystem when Start runs.
            checkButton[0].AddComponent<MouseEventSystem> ().MouseEvent += this.checkFinalForm;
            checkButton[1].AddComponent<MouseEventSystem> ().MouseEvent += this.checkFinalForm;
            checkButton[3].AddComponent<MouseEventSystem> ().MouseEvent += this.checkFinalForm;
        } else {
            this.allBigWheels.Add (this.bigWheels1);
            this.allBigWheels.Add (this.bigWheels2);
            this.allBigWheels.Add (this.bigWheels3);
            this.allBigWheels.Add (this.bigWheels4);
            this.allSmallWheels.Add(this.smallWheels1);
            this.allSmallWheels.Add(this.smallWheels2);
            this.allSmallWheels.Add(this.smallWheels3);
            this.allSmallWheels.Add(this.smallWheels4);
            for (int i = 0; i < checkButton.Length; i++) {
                checkButton [i].AddComponent<MouseEventSystem> ().MouseEvent += this.checkFinalForm;
            }
        }
        // Every small wheel in the active rows gets the selector handler. It is removed per row
        // once that row is confirmed.
        for (int i = 0; i < allSmallWheels.Count; i++) {
            for (int j = 0; j < allSmallWheels [i].Length; j++) {
                allSmallWheels [i] [j].AddComponent<MouseEventSystem> ().MouseEvent += this.selector;
            }
        }
        doGame();
    }

    /// <summary>
    /// Builds a board from one frame per row. The shuffled frames are dealt to the small wheels,
    /// and each large wheel gets the same frame as its small twin.
    /// </summary>
    void doGame() {
        currFrames = new List<int>();
        for (int i = 0; i < allSmallWheels.Count; i++) {
            for (int j = 0; j < allSmallWheels [i].Length; j++) {
                // Turns off every highlight child, so no wheel starts out looking selected.
                foreach (Transform child in allSmallWheels [i] [j].transform) {
                    if (child.GetComponent<_2dxFX_HSV> () != null) {
                        child.GetComponent<_2dxFX_HSV> ().enabled = false;
                    }
                }
            }
        }
        // For example, with four rows drawing 2, 0, 3 and 1, the list becomes
        // 2,2,2,2,0,0,0,0,3,3,3,3,1,1,1,1 (16 entries). Each frame appears exactly as many times
        // as a row has slots, so a full match of every row can always be reached by swapping.
        for (int i = 0; i < allSmallWheels.Count; i++) {
            int randFr = this.wheelFrRand.getRandom(false);
            for (int j = 0; j < allSmallWheels [i].Length; j++) {
                currFrames.Add(randFr);
            }
        }
        ArrayUtils.randomizeList<int> (ref currFrames);
        int k = 0;
        // k walks the rows in order and pairs each slot with the next shuffled frame. For example,
        // on the easiest difficulty, i=2, j=1 uses currFrames[9] for smallWheels4[1] and
        // bigWheels4[1].
        for (int i = 0; i < allSmallWheels.Count; i++) {
            for (int j = 0; j < allSmallWheels [i].Length; j++) {
                // The cast to uint relies on the randomizer returning non-negative values.
                allSmallWheels [i][j].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)currFrames [k];
                allBigWheels[i][j].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)currFrames [k];
                k++;
            }
        }
        // Clears the record of failed check buttons for the new board.
        clickedAlready = new List<GameObject> ();
    }

    /// <summary>
    /// A first mouse-down stores the wheel. A second mouse-down on a different wheel locks input
    /// and starts the swap. Clicking the same wheel twice only replays the click sound.
    /// </summary>
    void selector(GameObject target, MouseEventType type) {
        if (type == MouseEventType.MouseDown && this.canClick) {
            this.sManager.Play (this.clickFXClip);
            if (firstSelected == null) {
                firstSelected = target;
            } else if (firstSelected != null && secondSelected == null && firstSelected != target) {
                secondSelected = target;
            }
            if (firstSelected != null && secondSelected != null) {
                this.canClick = false;
                changePlace ();
            }
            // Lights the clicked wheel's current frame. This runs after changePlace has started,
            // so both wheels stay lit during the tween.
            target.GetComponent<ObjectSequence> ().CurrentChild.GetComponent<_2dxFX_HSV> ().enabled = true;
        }
    }

    /// <summary>
    /// Slides the two wheels into each other's places over 0.3 s. The objects are not left there;
    /// deselect moves them back.
    /// </summary>
    void changePlace(){
        Debug.Log ("place change");
        Vector3 aux = firstSelected.transform.position;
        Vector3 aux2 = secondSelected.transform.position;
        firstSelected.transform.DOMove(aux2, 0.3f).SetEase(Ease.Linear);
        // Only the second tween has a completion callback. Both tweens are linear and last the
        // same time, so this callback marks the end of the whole swap.
        secondSelected.transform.DOMove(aux, 0.3f).SetEase(Ease.Linear).OnComplete(this.deselect);
    }

    void deselect() {
        // The highlights are turned off before the indices change. After the swap, CurrentChild
        // would point at different children and the lit ones would stay on.
        firstSelected.GetComponent<ObjectSequence> ().CurrentChild.GetComponent<_2dxFX_HSV> ().enabled = false;
        secondSelected.GetComponent<ObjectSequence> ().CurrentChild.GetComponent<_2dxFX_HSV> ().enabled = false;
        // The frame indices are swapped and both objects go back to their stored start positions.
        // The visible result is a swap, but each GameObject keeps its row and slot, so the row
        // lists and the checks in checkFinalForm still match positions on screen.
        uint aux = firstSelected.GetComponent<ObjectSequence> ().CurrentChildIndex;
        firstSelected.GetComponent<ObjectSequence> ().CurrentChildIndex = secondSelected.GetComponent<ObjectSequence> ().CurrentChildIndex;
        secondSelected.GetComponent<ObjectSequence> ().CurrentChildIndex = aux;
        firstSelected.GetComponent<WheelInitPos> ().resetMe ();
        secondSelected.GetComponent<WheelInitPos> ().resetMe ();
        firstSelected = null;
        secondSelected = null;
        // The large wheels mirror the small ones after every swap by copying frame indices slot by
        // slot.
        for (int i = 0; i < allBigWheels.Count; i++) {
            for (int j = 0; j < allBigWheels [i].Length; j++) {
                allBigWheels [i] [j].GetComponent<ObjectSequence> ().CurrentChildIndex = allSmallWheels [i] [j].GetComponent<ObjectSequence> ().CurrentChildIndex;
            }
        }
        // A swap may have fixed a row, so every check button can be tried again.
        this.clickedAlready = new List<GameObject> ();
        // Input is released only at this point, after the swap is fully applied.
        this.canClick = true;
    }

    /// <summary>
    /// The check button's GameObject name selects which small-wheel row field is tested. A row
    /// passes when all four of its wheels show the same frame index. Success locks the row and adds
    /// to counter. Failure costs a life, and that button is blocked until the next swap.
    /// </summary>
    void checkFinalForm(GameObject target, MouseEventType type){
        if (type == MouseEventType.MouseDown && this.canClick && !this.clickedAlready.Contains(target)) {
            if (target.name == "bifa_ok") {
                // Compares neighbouring pairs 0-1, 1-2 and 2-3. If all three pairs are equal, all
                // four wheels show the same frame.
                if (smallWheels1 [0].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels1 [1].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels1 [1].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels1 [2].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels1 [2].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels1 [3].GetComponent<ObjectSequence> ().CurrentChildIndex) {
                    Debug.Log ("ok");
                    this.sManager.Play (this.goodFXClip);
                    for (int i = 0; i < smallWheels1.Length; i++) {
                        // Removes selector from this row's wheels, so a solved row can no longer
                        // take part in a swap.
                        smallWheels1 [i].GetComponent<MouseEventSystem> ().MouseEvent -= this.selector;
                    }
                    // Removes the check handler too, so this row cannot increase counter a second
                    // time.
                    target.GetComponent<MouseEventSystem> ().MouseEvent -= this.checkFinalForm;
                    GameObject efect = Instantiate (effect);
                    // Places the effect 2 units to the right of the row's first large wheel, at z
                    // = 0.
                    efect.transform.position = new Vector3 (bigWheels1 [0].transform.position.x + 2.0f, bigWheels1 [0].transform.position.y, 0f);
                    counter++;
                    // The win threshold equals the number of rows in play: 3 on difficulty 0,
                    // where row 3 is hidden, otherwise 4.
                    if (DificultyLevel.SelectedDifficulty == 0) {
                        if (counter == 3) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    } else {
                        if (counter == 4) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    }
                } else {
                    // Records the failed button so another click on it is ignored until deselect
                    // clears the list.
                    this.clickedAlready.Add (target);
                    // The game ends with a bad status when decreaseLifes returns 0. Any other
                    // return value only plays the bad-click sound.
                    if (this.lifeHUD.decreaseLifes () == 0) {
                        Debug.Log ("end game bad!");
                        this.die (STATUS.BAD);
                    } else {
                        Debug.Log ("bad click");
                        this.sManager.Play (this.badFXClip);
                    }
                }
            } else if (target.name == "bifa_ok (1)") {
                // The same test and outcome as above, applied to smallWheels2 and positioned from
                // bigWheels2.
                if (smallWheels2 [0].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels2 [1].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels2 [1].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels2 [2].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels2 [2].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels2 [3].GetComponent<ObjectSequence> ().CurrentChildIndex) {
                    Debug.Log ("ok");
                    this.sManager.Play (this.goodFXClip);
                    for (int i = 0; i < smallWheels2.Length; i++) {
                        smallWheels2 [i].GetComponent<MouseEventSystem> ().MouseEvent -= this.selector;
                    }
                    target.GetComponent<MouseEventSystem> ().MouseEvent -= this.checkFinalForm;
                    GameObject efect = Instantiate (effect);
                    efect.transform.position = new Vector3 (bigWheels2 [0].transform.position.x + 2.0f, bigWheels2 [0].transform.position.y, 0f);
                    counter++;
                    if (DificultyLevel.SelectedDifficulty == 0) {
                        if (counter == 3) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    } else {
                        if (counter == 4) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    }
                } else {
                    this.clickedAlready.Add (target);
                    if (this.lifeHUD.decreaseLifes () == 0) {
                        Debug.Log ("end game bad!");
                        this.die (STATUS.BAD);
                    } else {
                        Debug.Log ("bad click");
                        this.sManager.Play (this.badFXClip);
                    }
                }
            } else if (target.name == "bifa_ok (2)") {
                // This branch can only run on the higher difficulty, because the "bifa_ok (2)"
                // button has no handler on difficulty 0.
                if (smallWheels3 [0].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels3 [1].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels3 [1].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels3 [2].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels3 [2].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels3 [3].GetComponent<ObjectSequence> ().CurrentChildIndex) {
                    Debug.Log ("ok");
                    this.sManager.Play (this.goodFXClip);
                    for (int i = 0; i < smallWheels3.Length; i++) {
                        smallWheels3 [i].GetComponent<MouseEventSystem> ().MouseEvent -= this.selector;
                    }
                    target.GetComponent<MouseEventSystem> ().MouseEvent -= this.checkFinalForm;
                    GameObject efect = Instantiate (effect);
                    efect.transform.position = new Vector3 (bigWheels3 [0].transform.position.x + 2.0f, bigWheels3 [0].transform.position.y, 0f);
                    counter++;
                    if (DificultyLevel.SelectedDifficulty == 0) {
                        if (counter == 3) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    } else {
                        if (counter == 4) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    }
                } else {
                    this.clickedAlready.Add (target);
                    if (this.lifeHUD.decreaseLifes () == 0) {
                        Debug.Log ("end game bad!");
                        this.die (STATUS.BAD);
                    } else {
                        Debug.Log ("bad click");
                        this.sManager.Play (this.badFXClip);
                    }
                }
            } else if (target.name == "bifa_ok (3)") {
                // The same test and outcome as above, applied to the fourth row. This row is in
                // play on every difficulty.
                if (smallWheels4 [0].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels4 [1].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels4 [1].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels4 [2].GetComponent<ObjectSequence> ().CurrentChildIndex && smallWheels4 [2].GetComponent<ObjectSequence> ().CurrentChildIndex == smallWheels4 [3].GetComponent<ObjectSequence> ().CurrentChildIndex) {
                    Debug.Log ("ok");
                    this.sManager.Play (this.goodFXClip);
                    for (int i = 0; i < smallWheels4.Length; i++) {
                        smallWheels4 [i].GetComponent<MouseEventSystem> ().MouseEvent -= this.selector;
                    }
                    target.GetComponent<MouseEventSystem> ().MouseEvent -= this.checkFinalForm;
                    GameObject efect = Instantiate (effect);
                    efect.transform.position = new Vector3 (bigWheels4 [0].transform.position.x + 2.0f, bigWheels4 [0].transform.position.y, 0f);
                    counter++;
                    if (DificultyLevel.SelectedDifficulty == 0) {
                        if (counter == 3) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    } else {
                        if (counter == 4) {
                            Debug.Log ("END Game GOOD!");
                            this.canClick = false;
                            this.die (STATUS.GOOD);
                        }
                    }
                } else {
                    this.clickedAlready.Add (target);
                    if (this.lifeHUD.decreaseLifes () == 0) {
                        Debug.Log ("end game bad!");
                        this.die (STATUS.BAD);
                    } else {
                        Debug.Log ("bad click");
                        this.sManager.Play (this.badFXClip);
                    }
                }
            }
        }
    }

    #endregion

    #region UPDATE=ON
    /// <summary>
    /// Empty; every change in this game comes from mouse events and tween callbacks.
    /// </summary>
    void Update ()
    {

    }
    #endregion
    #endregion

}
