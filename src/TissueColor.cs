/*
 * Runs a matching puzzle in which doGame picks four random indices for color, shape, flower and
 * margin and shows them on the small sample tissue. Each of the four big buttons slides out its
 * own panel of option buttons, and isOut and nowOpen keep only one panel open at a time. Picking
 * an option changes the big tissue, and the done button compares the big tissue with goodAns. A
 * wrong answer costs a life and blocks further done presses until something changes. A right
 * answer plays an effect and ends the game as won after 1.5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.Events;
using DG.Tweening;
using SelbeRio.GameUtil;
using SelbeRio.Sound;

public class TissueColor : SelbeRio.Interface.MainGameScript {
    // Normal variables
    public GameObject[] bigTissueGeom = new GameObject[5];
    public GameObject[] bigTissueFlower = new GameObject[5];
    public GameObject[] bigTissueSide = new GameObject[5];
    public GameObject[] smallTissueGeom = new GameObject[5];
    public GameObject[] smallTissueFlower = new GameObject[5];
    public GameObject[] smallTissueSide = new GameObject[5];
    /// <summary>
    /// Five colors given as channel values over 255; entry i is the color that colorBtn[i] applies
    /// and that a goodAns[0] of i expects.
    /// </summary>
    public Color[] tissueColor = new Color[] { new Color(129f/255f, 210f/255f, 244f/255f, 1), new Color(129f/255f, 246f/255f, 165f/255f, 1), new Color(247f/255f, 1f, 101f/255f, 1), new Color(1f, 159f/255f, 66f/255f, 1), new Color(1f, 68f/255f, 66f / 255f, 1)};
    public GameObject[] colorBtn = new GameObject[5];
    public GameObject[] geomBtn = new GameObject[5];
    public GameObject[] flowerBtn = new GameObject[5];
    public GameObject[] sideBtn = new GameObject[5];
    /// <summary>
    /// canClick only goes false after a correct answer, which freezes every handler during the
    /// closing delay.
    /// </summary>
    private bool canClick = true;
    private bool isOut;

    // Game logic
    public GameObject effect;
    public GameObject doneBtn;
    public GameObject bigColorBtn;
    public GameObject bigGeomBtn;
    public GameObject bigFlowerBtn;
    public GameObject bigSideBtn;
    /// <summary>
    /// bigTissue is the player's tissue, whose tint and active children check compares; smallTissue
    /// shows the target.
    /// </summary>
    public GameObject bigTissue;
    public GameObject smallTissue;
    /// <summary>
    /// Backing behind the option buttons, moved by the same offset as whichever panel is toggled.
    /// </summary>
    public GameObject whiteBgForButtons;
    /// <summary>
    /// Target indices in the order color, shape, flower, margin; each one indexes both the sample
    /// and the big-tissue arrays, so it must be valid for all of them.
    /// </summary>
    private List<int> goodAns = new List<int>();

    // Sound
    public AudioClip bg;
    public AudioClip goodFX;
    public AudioClip badFX;
    public AudioClip clickFX;
    private SoundManager sManager;
    private SoundClip goodFXClip;
    private SoundClip badFXClip;
    private SoundClip clickFXClip;
    private SoundClip bgClip;

    // Test logic
    public LifeHUD lifeHUD;

    /// <summary>
    /// Holds the big button whose panel is open, so that only that button can close it; back
    /// empties it once a closing slide finishes.
    /// </summary>
    private List<GameObject> nowOpen;
    /// <summary>
    /// Done presses already judged wrong since the last change; any option pick resets it, so the
    /// same wrong answer is not charged twice.
    /// </summary>
    private List<GameObject> clickedAlready = new List<GameObject>();

    void Start () {
        SoundManager.reset ();
        sManager = SoundManager.getInstance ();
        bgClip = sManager.addSound (bg, "BACKGROUND");
        goodFXClip = sManager.addSound (goodFX, "SFX");
        badFXClip = sManager.addSound (badFX, "SFX");
        clickFXClip = sManager.addSound (clickFX, "SFX");
        sManager.getLayerByName ("BACKGROUND").Volume = 0.05f;
        sManager.Play (bgClip).loop = true;

        // Each of the four option arrays needs at least five entries, because the loop runs to 5
        // whatever their lengths.
        for(int i = 0; i < 5; i++) {
            colorBtn[i].AddComponent<MouseEventSystem> ().MouseEvent += colorTheTissue;
            geomBtn[i].AddComponent<MouseEventSystem> ().MouseEvent += putGeomOnTheTissue;
            flowerBtn[i].AddComponent<MouseEventSystem> ().MouseEvent += putFlowerOnTheTissue;
            sideBtn[i].AddComponent<MouseEventSystem> ().MouseEvent += putMarginsOnTheTissue;
        }
        // Each big button toggles its own panel, and doneBtn runs check.
        bigColorBtn.AddComponent<MouseEventSystem> ().MouseEvent += showOrHideTheColors;
        bigGeomBtn.AddComponent<MouseEventSystem> ().MouseEvent += showOrHideTheGeom;
        bigFlowerBtn.AddComponent<MouseEventSystem> ().MouseEvent += showOrHideTheFlowers;
        bigSideBtn.AddComponent<MouseEventSystem> ().MouseEvent += showOrHideTheMargins;
        doneBtn.AddComponent<MouseEventSystem> ().MouseEvent += check;

        doGame ();
	}

    // Randomizes the color, geometry, flower and margin of the small sample tissue
    void doGame() {
        // Fresh lists start the round with no panel open and no judged presses.
        clickedAlready = new List<GameObject>();
        nowOpen = new List<GameObject>();
        // Four draws fill goodAns positions 0 to 3, and the reads below use exactly those
        // positions; this holds because goodAns starts empty and doGame is only called from Start.
        for (int i = 0; i < 4; i++) {
            Randomizer rand = new Randomizer (0, 4);
            int number = rand.getRandom (true);
            goodAns.Add (number);
        }
        // Position 0 tints the sample, and positions 1 to 3 each switch on one child. For example,
        // goodAns = {2,0,4,1} tints with tissueColor[2] and shows smallTissueGeom[0],
        // smallTissueFlower[4] and smallTissueSide[1].
        smallTissue.GetComponent<_2dxFX_Color> ()._Color = tissueColor[goodAns[0]];
        // The same index is later checked against the big-tissue arrays, so smallTissueGeom[k] and
        // bigTissueGeom[k] must show the same design for a visual match to pass check; the same
        // holds for flowers and margins.
        smallTissueGeom [goodAns[1]].gameObject.SetActive (true);
        smallTissueFlower [goodAns[2]].gameObject.SetActive (true);
        smallTissueSide [goodAns[3]].gameObject.SetActive (true);
    }

    // Make buttons pop out and make the second buttons appear
    private void showOrHideTheColors(GameObject target, MouseEventType type) {
        // Only MOUSE_DOWN acts; other event types leave the switch without effect.
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if (canClick) {
                        // Completing every running tween at once snaps buttons to the end of any
                        // slide still under way, so the 2.512 offsets below start from settled
                        // positions and not from halfway points.
                        DOTween.KillAll (true);
                        // Opens only when no panel is out and this button is not already open. The
                        // big button, the white backing and every color button slide 2.512 units
                        // left in 0.2 s, for example from x = 5 to x = 2.488. The other three big
                        // buttons lose their colliders, so no second panel can open.
                        if (!isOut && !nowOpen.Contains (target)) {
                            target.transform.DOMove (new Vector3 (target.transform.position.x - 2.512f, target.transform.position.y), 0.2f);
                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x - 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                            for (int j = 0; j < colorBtn.Length; j++) {
                                colorBtn [j].transform.DOMove (new Vector3 (colorBtn [j].transform.position.x - 2.512f, colorBtn [j].transform.position.y), 0.2f);
                            }
                            isOut = true;
                            bigGeomBtn.GetComponent<BoxCollider2D>().enabled = false;
                            bigFlowerBtn.GetComponent<BoxCollider2D>().enabled = false;
                            bigSideBtn.GetComponent<BoxCollider2D>().enabled = false;
                            nowOpen.Add (target);
                        } else if (isOut && nowOpen.Contains (target)) {
                            target.transform.DOMove (new Vector3 (target.transform.position.x + 2.512f, target.transform.position.y), 0.2f);
                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x + 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                            for (int j = 0; j < colorBtn.Length; j++) {
                                colorBtn [j].transform.DOMove (new Vector3 (colorBtn [j].transform.position.x + 2.512f, colorBtn [j].transform.position.y), 0.2f).OnComplete (back);
                            }
                            isOut = false;
                            bigGeomBtn.GetComponent<BoxCollider2D>().enabled = true;
                            bigFlowerBtn.GetComponent<BoxCollider2D>().enabled = true;
                            bigSideBtn.GetComponent<BoxCollider2D>().enabled = true;
                        }
                    }
                    break;
                }
        }
    }
    // Make buttons pop out and make the second buttons appear
    private void showOrHideTheGeom(GameObject target, MouseEventType type) {
        // Same open and close steps as the color panel, moving geomBtn and disabling the color,
        // flower and margin big buttons instead.
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if (canClick) {
                        DOTween.KillAll (true);
                        if (!isOut && !nowOpen.Contains (target)) {
                            target.transform.DOMove (new Vector3 (target.transform.position.x - 2.512f, target.transform.position.y), 0.2f);
                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x - 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                            for (int j = 0; j < geomBtn.Length; j++) {
                                geomBtn [j].transform.DOMove (new Vector3 (geomBtn [j].transform.position.x - 2.512f, geomBtn [j].transform.position.y), 0.2f);
                            }
                            isOut = true;
                            bigColorBtn.GetComponent<BoxCollider2D>().enabled = false;
                            bigFlowerBtn.GetComponent<BoxCollider2D>().enabled = false;
                            bigSideBtn.GetComponent<BoxCollider2D>().enabled = false;
                            nowOpen.Add (target);
                        } else if (isOut && nowOpen.Contains (target)) {
                            target.transform.DOMove (new Vector3 (target.transform.position.x + 2.512f, target.transform.position.y), 0.2f);
                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x + 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                            for (int j = 0; j < geomBtn.Length; j++) {
                                geomBtn [j].transform.DOMove (new Vector3 (geomBtn [j].transform.position.x + 2.512f, geomBtn [j].transform.position.y), 0.2f).OnComplete (back);
                            }
                            isOut = false;
                            bigColorBtn.GetComponent<BoxCollider2D>().enabled = true;
                            bigFlowerBtn.GetComponent<BoxCollider2D>().enabled = true;
                            bigSideBtn.GetComponent<BoxCollider2D>().enabled = true;
                        }
                    }
                    break;
                }
        }
    }
    // Make buttons pop out and make the second buttons appear
    private void showOrHideTheFlowers(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if (canClick) {
                        // The inner switch repeats the outer test, so the flower panel behaves
                        // like the color panel, moving flowerBtn and disabling the color, shape
                        // and margin big buttons.
                        switch(type) {
                            case MouseEventType.MOUSE_DOWN: {
                                    if (canClick) {
                                        DOTween.KillAll (true);
                                        if (!isOut && !nowOpen.Contains (target)) {
                                            target.transform.DOMove (new Vector3 (target.transform.position.x - 2.512f, target.transform.position.y), 0.2f);
                                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x - 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                                            for (int j = 0; j < flowerBtn.Length; j++) {
                                                flowerBtn [j].transform.DOMove (new Vector3 (flowerBtn [j].transform.position.x - 2.512f, flowerBtn [j].transform.position.y), 0.2f);
                                            }
                                            isOut = true;
                                            bigColorBtn.GetComponent<BoxCollider2D>().enabled = false;
                                            bigGeomBtn.GetComponent<BoxCollider2D>().enabled = false;
                                            bigSideBtn.GetComponent<BoxCollider2D>().enabled = false;
                                            nowOpen.Add (target);
                                        } else if (isOut && nowOpen.Contains (target)) {
                                            target.transform.DOMove (new Vector3 (target.transform.position.x + 2.512f, target.transform.position.y), 0.2f);
                                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x + 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                                            for (int j = 0; j < flowerBtn.Length; j++) {
                                                flowerBtn [j].transform.DOMove (new Vector3 (flowerBtn [j].transform.position.x + 2.512f, flowerBtn [j].transform.position.y), 0.2f).OnComplete (back);
                                            }
                                            isOut = false;
                                            bigColorBtn.GetComponent<BoxCollider2D>().enabled = true;
                                            bigGeomBtn.GetComponent<BoxCollider2D>().enabled = true;
                                            bigSideBtn.GetComponent<BoxCollider2D>().enabled = true;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    break;
                }
        }
    }
    // Make buttons pop out and make the second buttons appear
    private void showOrHideTheMargins(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if (canClick) {
                        // Same steps for margins, moving sideBtn and disabling the color, shape
                        // and flower big buttons.
                        switch(type) {
                            case MouseEventType.MOUSE_DOWN: {
                                    if (canClick) {
                                        DOTween.KillAll (true);
                                        if (!isOut && !nowOpen.Contains (target)) {
                                            target.transform.DOMove (new Vector3 (target.transform.position.x - 2.512f, target.transform.position.y), 0.2f);
                                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x - 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                                            for (int j = 0; j < sideBtn.Length; j++) {
                                                sideBtn [j].transform.DOMove (new Vector3 (sideBtn [j].transform.position.x - 2.512f, sideBtn [j].transform.position.y), 0.2f);
                                            }
                                            isOut = true;
                                            bigColorBtn.GetComponent<BoxCollider2D>().enabled = false;
                                            bigGeomBtn.GetComponent<BoxCollider2D>().enabled = false;
                                            bigFlowerBtn.GetComponent<BoxCollider2D>().enabled = false;
                                            nowOpen.Add (target);
                                        } else if (isOut && nowOpen.Contains (target)) {
                                            target.transform.DOMove (new Vector3 (target.transform.position.x + 2.512f, target.transform.position.y), 0.2f);
                                            whiteBgForButtons.transform.DOMove (new Vector3 (whiteBgForButtons.transform.position.x + 2.512f, whiteBgForButtons.transform.position.y), 0.2f);
                                            for (int j = 0; j < sideBtn.Length; j++) {
                                                sideBtn [j].transform.DOMove (new Vector3 (sideBtn [j].transform.position.x + 2.512f, sideBtn [j].transform.position.y), 0.2f).OnComplete (back);
                                            }
                                            isOut = false;
                                            bigColorBtn.GetComponent<BoxCollider2D>().enabled = true;
                                            bigGeomBtn.GetComponent<BoxCollider2D>().enabled = true;
                                            bigFlowerBtn.GetComponent<BoxCollider2D>().enabled = true;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    break;
                }
        }
    }

    private void back() {
        // Runs once for each option tween when a panel closes; since each run just installs an
        // empty list, the repeats give the same result.
        nowOpen = new List<GameObject>();
    }

    // Check if the big tissue matches the small sample
    private void check(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    // A done press already in clickedAlready is ignored, so repeating a wrong
                    // answer without changing anything costs no further life.
                    if (canClick && !clickedAlready.Contains(target)) {
                        // A match needs the big tissue's tint to equal the target color and the
                        // chosen shape, flower and margin children to be active. Because each
                        // picker switches off the rest of its group, goodAns[1] = 3 passes only
                        // when shape button 3 was the last shape picked.
                        if (bigTissue.GetComponent<_2dxFX_Color> ()._Color == tissueColor [goodAns [0]] && bigTissueGeom [goodAns [1]].activeSelf && bigTissueFlower [goodAns [2]].activeSelf && bigTissueSide [goodAns [3]].activeSelf) {
                            Debug.Log ("END GAME GOOD!!");
                            sManager.Play (goodFXClip);
                            GameObject newEffect = Instantiate (effect);
                            newEffect.transform.position = bigTissue.transform.position;
                            // Locking input before the 1.5 s delay stops further clicks from
                            // changing the tissue or costing lives while the effect plays.
                            canClick = false;
                            Invoke ("endGame", 1.5f);
                        } else {
                            clickedAlready.Add(target);
                            // Reaching 0 lives ends the game as failed; otherwise only the error
                            // sound plays and the player may keep editing.
                            if (lifeHUD.decreaseLifes () == 0) {
                                Debug.Log ("end game bad!");
                                die (STATUS.BAD);
                            } else {
                                Debug.Log ("bad click");
                                sManager.Play (badFXClip);
                            }
                        }
                    }
                    break;
                }
        }
    }

    // End game
    private void endGame() {
        die (STATUS.GOOD);
    }

    // Colors the big tissue
    private void colorTheTissue(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if(canClick) {
                        sManager.Play (clickFXClip);
                        // This handler is subscribed only on colorBtn entries, so IndexOf finds
                        // the clicked button, and its position picks the matching color; for
                        // example, the third button applies tissueColor[2].
                        int index = System.Array.IndexOf (colorBtn, target);
                        bigTissue.GetComponent<_2dxFX_Color> ()._Color = tissueColor [index];
                        // A fresh list lets the next done press be judged again after this change.
                        clickedAlready = new List<GameObject>();
                    }
                    break;
                }
        }
    }
    private void putGeomOnTheTissue(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if(canClick) {
                        sManager.Play (clickFXClip);
                        // The clicked button's position in geomBtn indexes bigTissueGeom, so both
                        // arrays must list matching shapes in the same order.
                        int index = System.Array.IndexOf (geomBtn, target);
                        // Switching off every shape before showing the chosen one leaves a single
                        // shape active, which the activeSelf test in check depends on.
                        for (int i = 0; i < bigTissueGeom.Length; i++) {
                            bigTissueGeom [i].gameObject.SetActive (false);
                        }
                        bigTissueGeom [index].SetActive (true);
                        clickedAlready = new List<GameObject>();
                    }
                    break;
                }
        }
    }
    private void putFlowerOnTheTissue(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if(canClick) {
                        sManager.Play (clickFXClip);
                        int index = System.Array.IndexOf (flowerBtn, target);
                        // Same single-choice rule for flowers, using the clicked button's position
                        // in flowerBtn to pick from bigTissueFlower.
                        for (int i = 0; i < bigTissueFlower.Length; i++) {
                            bigTissueFlower [i].gameObject.SetActive (false);
                        }
                        bigTissueFlower [index].SetActive (true);
                        clickedAlready = new List<GameObject>();
                    }
                    break;
                }
        }
    }
    private void putMarginsOnTheTissue(GameObject target, MouseEventType type) {
        switch(type) {
            case MouseEventType.MOUSE_DOWN: {
                    if(canClick) {
                        sManager.Play (clickFXClip);
                        int index = System.Array.IndexOf (sideBtn, target);
                        // Same single-choice rule for margins, using the position in sideBtn to
                        // pick from bigTissueSide.
                        for (int i = 0; i < bigTissueSide.Length; i++) {
                            bigTissueSide [i].gameObject.SetActive (false);
                        }
                        bigTissueSide [index].SetActive (true);
                        clickedAlready = new List<GameObject>();
                    }
                    break;
                }
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
