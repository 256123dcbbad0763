/*
 * Runs a three-lane timing minigame. Three clones of a prefab rise in turn, and beside each one a
 * bar slides for 11 s toward an end point. A first click on a raised clone records which of three
 * zones the bar was in and restarts the bar. A second click stops the bar and scores a success if
 * either click landed in the middle zone; otherwise it costs a life. A bar that reaches its end
 * instead triggers a poof, drops the clone and restarts the lane through reloadN and then kattN.
 * Each lane cycles on its own through tween callbacks and Invoke, sharing rounds, lives and isEnd;
 * fifteen successes end the game as good, and running out of lives ends it as bad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SelbeRio;
using SelbeRio.Events;
using SelbeRio.GameUtil;
using SelbeRio.Sound;
using SelbeRio.Visual;
using DG.Tweening;

/// <summary>
/// Per-lane state sits in parallel arrays and lists indexed 0 to 2, and each lane has its own copy
/// of done, goBackDown, reload and katt. A change to one lane's logic has to be repeated in the
/// other two, including the hard-coded bar x values.
/// </summary>
public class FrigaruieMain : SelbeRio.Interface.MainGameScript {

	/// <summary>
	/// One face per lane. Its ObjectSequence child index is set to 0 when the lane reloads, 1 after
	/// a success and 2 after a failed second click.
	/// </summary>
	public GameObject[] faces = new GameObject[3];
	/// <summary>
	/// Prefab cloned three times in Start; the clones, not this object, receive the clicks.
	/// </summary>
	public GameObject frigaruie;
	/// <summary>
	/// One moving bar per lane. Its x position against fixed thresholds decides the click zone, and
	/// its tween reaching the end calls dieFrig for that lane.
	/// </summary>
	public GameObject[] loadBars = new GameObject[3];
	/// <summary>
	/// Prefab copied to a clone's position each time that lane's bar runs out in dieFrig.
	/// </summary>
	public GameObject poofEffect;

	/// <summary>
	/// Lane x positions for the clones, indexed the same way as allFrig.
	/// </summary>
	private float[] posX= new float[3]{-5.1f , 0.5699997f, 6.24f};
	/// <summary>
	/// Lowered y where clones start and return to; posYFinal below is the raised y where they wait
	/// for clicks.
	/// </summary>
	private float posYFirst = -8.4f;
	private float posYFinal = -3.36f;

   	/// <summary>
   	/// Registered with the SoundManager in Start: the background clip on the "BACKGROUND" layer and
   	/// the three effects on "SFX".
   	/// </summary>
   	public AudioClip bg;
    public AudioClip goodFX;
    public AudioClip badFX;
	public AudioClip clickFX;

    /// <summary>
    /// decreaseLifes is called on each failed second click, and the game ends when it returns 0.
    /// </summary>
    public LifeHUD lifeHUD;

    // list of all gameobjects
    List<GameObject> allFrig = new List<GameObject>();

    // bool for clicked
    bool canClick = true;
    /// <summary>
    /// These three only seed canClicks in Start. Bools are copied by value, so these fields stay
    /// false and the list holds the live per-lane flags.
    /// </summary>
    bool canClick0;
    bool canClick1;
    bool canClick2;

    /// <summary>
    /// Per lane, 0 means the lane waits for its first click and 1 means it waits for its second;
    /// katt resets it to 0.
    /// </summary>
    int[] clicks = new int[3];
    /// <summary>
    /// Zone of the first click per lane: 0 below the middle zone's lower threshold, 1 inside the
    /// middle zone, 2 above its upper threshold.
    /// </summary>
    int[] firstSideNr = new int[3];
    /// <summary>
    /// Used only by startBar to map doGame's three rise completions onto lanes 0, 1 and 2 in order.
    /// </summary>
    int counter = 0;
    /// <summary>
    /// Count of successful turns across all lanes; at 15 the game ends as good.
    /// </summary>
    int rounds = 0;


    /// <summary>
    /// Once set, reload and katt stop starting new tweens and Update stops its win check.
    /// </summary>
    bool isEnd = false;

    /// <summary>
    /// Per-lane click gate read by swapOrCheck; set true by startBar and katt, and cleared by a
    /// second click or a success.
    /// </summary>
    List<bool> canClicks = new List<bool>();

    List<Vector3> initPosFrig = new List<Vector3>();
    /// <summary>
    /// World start of each bar, captured before any tween moves it; reload and katt put the bar
    /// back here before restarting it.
    /// </summary>
    List<Vector3> initPosBar = new List<Vector3>();

    SoundManager sManager;
    SoundClip goodFXClip;
    SoundClip badFXClip;
    SoundClip clickFXClip;
    SoundClip bgClip;

	// Use this for initialization
	void Start () {

        SoundManager.reset();
        sManager = SoundManager.getInstance();

        bgClip = sManager.addSound(bg, "BACKGROUND");
        goodFXClip = sManager.addSound(goodFX, "SFX");
        badFXClip = sManager.addSound(badFX, "SFX");
        clickFXClip = sManager.addSound(clickFX, "SFX");

        SoundLayer bgLayer = sManager.getLayerByName("BACKGROUND");
        bgLayer.Volume = 0.05f;

        AudibleSound sPlayer = sManager.Play(bgClip);
        sPlayer.loop = true;


        //set the positions for all new gameobjects
        for (int i = 0; i < 3; i++) {
            // Clones start at the lowered y; doGame raises them.
            GameObject newObj = Instantiate(frigaruie);

            newObj.transform.position = new Vector3(posX[i], posYFirst, 0);


            // add listeners for all game objects
            MouseEventSystem mouseEvents = newObj.AddComponent<MouseEventSystem>();
            // Every clone reports to swapOrCheck, which tells them apart only by their index in
            // allFrig, so the order of allFrig must match the lane order.
            mouseEvents.MouseEvent += swapOrCheck;

            allFrig.Add(newObj);
        }

        // Runs before doGame starts any tween, so the recorded positions are the bars' resting
        // start points.
        for(int i = 0; i < 3; i++) {
            initPosFrig.Add(allFrig[i].transform.position);
            initPosBar.Add(loadBars[i].transform.position);
        }

        canClicks.Add(canClick0);
        canClicks.Add(canClick1);
        canClicks.Add(canClick2);

        // Called once. Every later cycle of a lane is driven by reload and katt.
        doGame();
	}

	/// <summary>
	/// Staggers the rises by 0.5 s: each starts at 0, 0.5 or 1.0 s and lasts 0.3 s, so they finish
	/// at 0.3, 0.8 and 1.3 s in lane order. That order is what keeps startBar's counter matched to
	/// the right lane.
	/// </summary>
	void doGame () {
        for (int i = 0; i < 3 ; i++) {
            allFrig[i].transform.DOMove(new Vector3(posX[i], posYFinal, 0f       ), 0.3f).SetDelay(0.5f * i).SetEase(Ease.Linear).OnComplete(startBar);
            
        }
	}

    /// <summary>
    /// Starts the first bar run for the lane picked by counter, not by the tween that finished. The
    /// bar moves linearly for 11 s to a lane-specific world x and calls dieFrig for that lane if it
    /// arrives without being stopped.
    /// </summary>
    void startBar () {

        // The lane becomes clickable as soon as its clone has risen.
        canClicks[counter] = true;

        if(counter == 0) {
            loadBars[counter].transform.DOMove(new Vector3(-3.666f, loadBars[counter].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(0));
        } else if(counter == 1) {
            loadBars[counter].transform.DOMove(new Vector3(2.571f, loadBars[counter].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(1));
        } else {
            loadBars[counter].transform.DOMove(new Vector3(8.746f, loadBars[counter].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(2));
        }


        counter++;

        // After the three initial calls, counter is back at 0 and startBar is not reached again.
        if(counter > 2) {
            counter = 0;
        }
    }

    /// <summary>
    /// Handles a bar that reached its end: poof at the clone, clone snapped down, bar returned to
    /// its start, and reloadN scheduled after 1 s. No life is lost here, and clicks is left for
    /// katt to clear after the reload.
    /// </summary>
    void dieFrig (int curNr) {

        // do poof effect (instantiate poof at curNr)
        GameObject poofEffect_tmp = Instantiate(poofEffect);
        poofEffect_tmp.transform.position = allFrig[curNr].transform.position;

        // move gameObject curNr with index=curNr from list allFrig
        allFrig[curNr].transform.position = new Vector3(posX[curNr], posYFirst, 0f);
        // The bar first goes to its recorded world start, then its local x is overwritten with the
        // lane's start constant below.
        loadBars[curNr].transform.position = initPosBar[curNr];

        if (curNr == 0) {
            loadBars[curNr].transform.localPosition = new Vector3(-8.646f, loadBars[curNr].transform.localPosition.y, 0f);

            // Invoke finds the method by its name string, so renaming reload0, reload1 or reload2
            // breaks these calls without a compile error.
            Invoke("reload0", 1f);
        } else if (curNr == 1) {
            loadBars[curNr].transform.localPosition = new Vector3(-2.409f, loadBars[curNr].transform.localPosition.y, 0f);

            Invoke("reload1", 1f);
        } else {
            loadBars[curNr].transform.localPosition = new Vector3(3.766f, loadBars[curNr].transform.localPosition.y, 0f);

            Invoke("reload2", 1f);
        }
    }


    /// <summary>
    /// Mouse event callback for all elements. The event passes the element itself.
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="type">Type.</param>
    void swapOrCheck(GameObject target, MouseEventType type) {

        // check if the event is mouse down
        if (type == MouseEventType.MouseDown && canClick) {


            // IndexOf returns -1 for an object not in allFrig; that matches no branch, so such
            // clicks are ignored.
            int posInArray = allFrig.IndexOf(target);

            // swap the side or check

            if (posInArray == 0 && canClicks[0]) {

                // First click on lane 0: it records the zone of the bar's world x and restarts the
                // bar. The thresholds are -7.129 and -5.571. Example: a bar at x -6.2 lies between
                // them, so the clone shows child 1 and firstSideNr[0] becomes 1. A value exactly
                // on a threshold matches no case and keeps the previous firstSideNr[0].
                if (clicks[0] == 0) {

                    sManager.Play(clickFXClip);
                    clicks[0] = 1;
                    if (loadBars[0].transform.position.x < -5.571f && loadBars[0].transform.position.x > -7.129f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 1;
                        firstSideNr[0] = 1;
                    } else if (loadBars[0].transform.position.x < -7.129f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 0;
                        firstSideNr[0] = 0;
                    } else if (loadBars[0].transform.position.x > -5.571f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        firstSideNr[0] = 2;
                    }

                    // wipe all tweens from loadbar
                    target.transform.rotation = new Quaternion(0f, 180, 0f, 0f);
                    // With false, DOKill stops the tween without completing it, so the interrupted
                    // run's OnComplete (dieFrig) does not fire.
                    loadBars[0].transform.DOKill(false);

                    // reset the pos of loadBars
                    loadBars[0].transform.localPosition = new Vector3(-8.646f, loadBars[0].transform.localPosition.y, 0f);

                    // bring bar down again (start over roulette)
                    loadBars[0].transform.DOMove(new Vector3(-3.666f, loadBars[0].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(0));

                } else {

                    // set can click false
                    canClicks[0] = false;

                    // stop the tweens
                    loadBars[0].transform.DOKill(false);


                    // check for swap or check
                    if (loadBars[0].transform.localPosition.x < -5.571f && loadBars[0].transform.localPosition.x > -7.129f) {
                        // Second click: the bar's local x is tested against the same thresholds.
                        // The middle zone wins outright. Outside it, the turn still wins if the
                        // first click was in the middle (firstSideNr 1); otherwise the face shows
                        // child 2 and a life is lost. Example: first click in the middle, second
                        // at local x -5.0 (above -5.571), so firstSideNr[0] is 1, rounds goes up
                        // and done0 runs.
                        rounds++;
                        done0();
                        return;

                    } else if (loadBars[0].transform.localPosition.x < -7.129f) {

                        // firstSideNr 0 or 2 means neither click hit the middle zone.
                        if (firstSideNr[0] == 2 || firstSideNr[0] == 0) {
                            faces[0].GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        }
                        else {
                            rounds++;
                            done0();
                            return;
                        }

                     } else if (loadBars[0].transform.localPosition.x > -5.571f) {

                        if (firstSideNr[0] == 2 || firstSideNr[0] == 0) {
                            faces[0].GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        } else {
                            rounds++;
                            done0();
                            return;
                        }
                    } else {
                        // A local x exactly on a threshold matches no zone. The click is used up
                        // with no score or life change, canClicks[0] stays false and the bar stays
                        // stopped.
                        return;
                    }

                    // check lifes then
                    if (lifeHUD.decreaseLifes() == 0) {
                        // Last life gone: the global canClick and isEnd flags block further clicks
                        // and lane restarts, and every bar and clone tween is killed before die
                        // reports the bad result.
                        Debug.Log("end game bad!");
                        canClick = false;
                        isEnd = true;
                         
                        for (int i = 0; i < 3; i++) {
                            loadBars[i].transform.DOKill(false);
                            allFrig[i].transform.DOKill(false);
                        }

                        die(STATUS.BAD);
                    } else {
                        Debug.Log("bad click");
                        // Lives remain: the clone drops over 0.3 s and the lane reloads 1 s later.
                        // The face stays on child 2 until reload sets it back to 0.
                        sManager.Play(badFXClip);
                        // move back to start
                        allFrig[0].transform.DOMove(new Vector3(posX[0], posYFirst, 0f), 0.3f).SetEase(Ease.Linear);
                        Invoke("reload0", 1f);
                    }
                }
             } else if (posInArray == 1 && canClicks[1]) {
               
                // Lane 1 follows lane 0 step for step, with thresholds -0.897 and 0.717 and a bar
                // start local x of -2.409.
                if (clicks[1] == 0) {

                    sManager.Play(clickFXClip);
                    clicks[1] = 1;
                    if (loadBars[1].transform.position.x < 0.717f && loadBars[1].transform.position.x > -0.897f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 1;
                        firstSideNr[1] = 1;
                    } else if (loadBars[1].transform.position.x < -0.897f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 0;
                        firstSideNr[1] = 0;
                    } else if (loadBars[1].transform.position.x > 0.717f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        firstSideNr[1] = 2;
                    }

                    // wipe all tweens from loadbar
                    target.transform.rotation = new Quaternion(0f, 180, 0f, 0f);
                    loadBars[1].transform.DOKill(false);

                    // reset the pos of loadBars
                    loadBars[1].transform.localPosition = new Vector3(-2.409f, loadBars[1].transform.localPosition.y, 0f);

                    // bring bar down again (start over roulette)
                    loadBars[1].transform.DOMove(new Vector3(2.571f, loadBars[1].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(1));

                } else {

                    // set can click false
                    canClicks[1] = false;

                    // stop the tweens
                    loadBars[1].transform.DOKill(false);


                    // check for swap or check
                    if (loadBars[1].transform.localPosition.x < 0.717f && loadBars[1].transform.localPosition.x > -0.897f) {
                        rounds++;
                        done1();
                        return;

                    } else if (loadBars[1].transform.localPosition.x < -0.897f) {

                        if (firstSideNr[1] == 2 || firstSideNr[1] == 0) {
                            faces[1].GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        } else {
                            rounds++;
                            done1();
                            return;
                        }

                    } else if (loadBars[1].transform.localPosition.x > 0.717f) {

                        if (firstSideNr[1] == 2 || firstSideNr[1] == 0) {
                            faces[1].GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        } else {
                            rounds++;
                            done1();
                            return;
                        }
                    } else {
                        return;
                    }

                    // check lifes then
                    if (lifeHUD.decreaseLifes() == 0) {
                        Debug.Log("end game bad!");
                        canClick = false;
                        isEnd = true;
                         
                        for (int i = 0; i < 3; i++) {
                            loadBars[i].transform.DOKill(false);
                            allFrig[i].transform.DOKill(false);
                        }

                        die(STATUS.BAD);
                    } else {
                        Debug.Log("bad click");
                        sManager.Play(badFXClip);
                        // move back to start
                        allFrig[1].transform.DOMove(new Vector3(posX[1], posYFirst, 0f), 0.3f).SetEase(Ease.Linear);
                        Invoke("reload1", 1f);
                    }
                }
            } else if (posInArray == 2 && canClicks[2]) {

                // Lane 2 follows lane 0 step for step, with thresholds 5.279 and 6.896 and a bar
                // start local x of 3.766.
                if (clicks[2] == 0) {

                    sManager.Play(clickFXClip);
                    clicks[2] = 1;
                    if (loadBars[2].transform.position.x < 6.896f && loadBars[2].transform.position.x > 5.279f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 1;
                        firstSideNr[2] = 1;
                    } else if (loadBars[2].transform.position.x < 5.279f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 0;
                        firstSideNr[2] = 0;
                    } else if (loadBars[2].transform.position.x > 6.896f) {
                        target.GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        firstSideNr[2] = 2;
                    }

                    // wipe all tweens from loadbar
                    target.transform.rotation = new Quaternion(0f, 180, 0f, 0f);
                    loadBars[2].transform.DOKill(false);

                    // reset the pos of loadBars
                    loadBars[2].transform.localPosition = new Vector3(3.766f, loadBars[2].transform.localPosition.y, 0f);

                    // bring bar down again (start over roulette)
                    loadBars[2].transform.DOMove(new Vector3(8.746f, loadBars[2].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(2));

                } else {

                    // set can click false
                    canClicks[2] = false;

                    // stop the tweens
                    loadBars[2].transform.DOKill(false);


                    // check for swap or check
                    if (loadBars[2].transform.localPosition.x < 6.896f && loadBars[2].transform.localPosition.x > 5.279f) {
                        rounds++;
                        done2();
                        return;

                    } else if (loadBars[2].transform.localPosition.x < 5.279f) {

                        if (firstSideNr[2] == 2 || firstSideNr[2] == 0) {
                            faces[2].GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        } else {
                            rounds++;
                            done2();
                            return;
                        }

                    } else if (loadBars[2].transform.localPosition.x > 6.896f) {

                        if (firstSideNr[2] == 2 || firstSideNr[2] == 0) {
                            faces[2].GetComponent<ObjectSequence>().CurrentChildIndex = 2;
                        } else {
                            rounds++;
                            done2();
                            return;
                        }
                    } else {
                        return;
                    }

                    // check lifes then
                    if (lifeHUD.decreaseLifes() == 0) {
                        Debug.Log("end game bad!");
                        canClick = false;
                        isEnd = true;
                        
                        for (int i = 0; i < 3; i++) {
                            loadBars[i].transform.DOKill(false);
                            allFrig[i].transform.DOKill(false);
                        }

                        die(STATUS.BAD);
                    } else {
						Debug.Log("bad click");
                        sManager.Play(badFXClip);
                        // move back to start
                        allFrig[2].transform.DOMove(new Vector3(posX[2], posYFirst, 0f), 0.3f).SetEase(Ease.Linear);
                        Invoke("reload2", 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Success for lane 0: the clone rises 3.2 units over 0.3 s from wherever it stands, and
    /// goBackDown0 runs when the rise ends.
    /// </summary>
    void done0 () {
        canClicks[0] = false;

        Debug.Log("done");
        sManager.Play(goodFXClip);

        allFrig[0].transform.DOMove(new Vector3(allFrig[0].transform.position.x, allFrig[0].transform.position.y + 3.2f, 0f), 0.3f).SetEase(Ease.Linear).OnComplete(goBackDown0);
    }

    /// <summary>
    /// Shows the success face and snaps the clone down. It then either ends the game at 15 rounds
    /// or schedules reload0 after 1 s.
    /// </summary>
    void goBackDown0 () {

        // put down
        faces[0].GetComponent<ObjectSequence>().CurrentChildIndex = 1; 
        allFrig[0].transform.position = new Vector3(posX[0], posYFirst, 0f);


        // Update ends the game as soon as rounds is 15 and kills all tweens without completing
        // them, so this check only matters if the rise finished before Update ran.
        if (rounds == 15) {
            Debug.Log("end game good");
            canClick = false;
            isEnd = true;

            for (int i = 0; i < 3; i++) {
                loadBars[i].transform.DOKill(false);
                allFrig[i].transform.DOKill(false);
            }
            
            die(STATUS.GOOD);

        } else {
             Invoke("reload0", 1f); 
        }
    }

    /// <summary>
    /// done1, goBackDown1, done2 and goBackDown2 repeat done0 and goBackDown0 for lanes 1 and 2.
    /// </summary>
    void done1 () {
        canClicks[1] = false;

        Debug.Log("done");
        sManager.Play(goodFXClip);

        allFrig[1].transform.DOMove(new Vector3(allFrig[1].transform.position.x, allFrig[1].transform.position.y + 3.2f, 0f), 0.3f).SetEase(Ease.Linear).OnComplete(goBackDown1);
    }

    void goBackDown1 () {

        // put down
        faces[1].GetComponent<ObjectSequence>().CurrentChildIndex = 1; 
        allFrig[1].transform.position = new Vector3(posX[1], posYFirst, 0f);


        if (rounds == 15) {
            Debug.Log("end game good");
            canClick = false;
            isEnd = true;
            for (int i = 0; i < 3; i++) {
                loadBars[i].transform.DOKill(false);
                allFrig[i].transform.DOKill(false);
            }
            
            die(STATUS.GOOD);

        } else {
            Invoke("reload1", 1f);
        }
    }

    void done2 () {
        canClicks[2] = false;

        Debug.Log("done");
        sManager.Play(goodFXClip);

        allFrig[2].transform.DOMove(new Vector3(allFrig[2].transform.position.x, allFrig[2].transform.position.y + 3.2f, 0f), 0.3f).SetEase(Ease.Linear).OnComplete(goBackDown2);
    }

    void goBackDown2 () {

        // put down
        faces[2].GetComponent<ObjectSequence>().CurrentChildIndex = 1; 
        allFrig[2].transform.position = new Vector3(posX[2], posYFirst, 0f);


        if (rounds == 15) {
            Debug.Log("end game good");
            canClick = false;
            isEnd = true;
            for (int i = 0; i < 3; i++) {
                loadBars[i].transform.DOKill(false);
                allFrig[i].transform.DOKill(false);
            }
            
            die(STATUS.GOOD);

        } else {
            Invoke("reload2", 1f);
        }
    }

    /// <summary>
    /// Restores lane 0 after a success, a failed click or a bar run-out. Face and clone go back to
    /// child 0, the rotation is cleared, and the bar returns to its start. Unless the game has
    /// ended, the clone then rises over 0.3 s and katt0 re-arms the lane.
    /// </summary>
    void reload0 () {
        // put faces back to surprise mode
        faces[0].GetComponent<ObjectSequence>().CurrentChildIndex = 0;
        allFrig[0].GetComponent<ObjectSequence>().CurrentChildIndex = 0;
        // Undoes the rotation set on the first click.
        allFrig[0].transform.rotation = Quaternion.identity;

        // reset load bar pos
        loadBars[0].transform.position = initPosBar[0];
        loadBars[0].transform.localPosition = new Vector3(-8.646f, loadBars[0].transform.localPosition.y, 0f);

        // Keeps an Invoke scheduled before the game ended from raising the clone again.
        if (!isEnd) {
            allFrig[0].transform.DOMove(new Vector3(posX[0], posYFinal, 0f), 0.3f).SetEase(Ease.Linear).OnComplete(katt0);
        }
    }

    /// <summary>
    /// reload1 and reload2 repeat reload0 with their lane's bar start constants.
    /// </summary>
    void reload1 () {
        // put faces back to surprise mode
        faces[1].GetComponent<ObjectSequence>().CurrentChildIndex = 0;
        allFrig[1].GetComponent<ObjectSequence>().CurrentChildIndex = 0;
        allFrig[1].transform.rotation = Quaternion.identity;

        // reset load bar pos
        loadBars[1].transform.position = initPosBar[1];
        loadBars[1].transform.localPosition = new Vector3(-2.409f, loadBars[1].transform.localPosition.y, 0f);

        if (!isEnd) {
            allFrig[1].transform.DOMove(new Vector3(posX[1], posYFinal, 0f), 0.3f).SetEase(Ease.Linear).OnComplete(katt1);
        }
    }

    void reload2 () {
        // put faces back to surprise mode
        faces[2].GetComponent<ObjectSequence>().CurrentChildIndex = 0;
        allFrig[2].GetComponent<ObjectSequence>().CurrentChildIndex = 0;
        allFrig[2].transform.rotation = Quaternion.identity;

        // reset load bar pos
        loadBars[2].transform.position = initPosBar[2];
        loadBars[2].transform.localPosition = new Vector3(3.766f, loadBars[2].transform.localPosition.y, 0f);

        if (!isEnd) {
            allFrig[2].transform.DOMove(new Vector3(posX[2], posYFinal, 0f), 0.3f).SetEase(Ease.Linear).OnComplete(katt2);
        }
    }

    /// <summary>
    /// Re-arms lane 0 once its clone is up. clicks goes back to 0 so the next click counts as a
    /// first click, and a fresh 11 s bar run ends in dieFrig(0) if it is not stopped.
    /// </summary>
    void katt0 () {
        clicks[0] = 0;
        canClicks[0] = true;

        if (!isEnd) {
            // reload0 already set the bar's local x, but this world-position assignment overrides
            // it, so each run starts from initPosBar.
            loadBars[0].transform.position = initPosBar[0];
            loadBars[0].transform.DOMove(new Vector3(-3.666f, loadBars[0].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(0));
        }
    }

    /// <summary>
    /// katt1 and katt2 repeat katt0 for lanes 1 and 2 with their own bar end points.
    /// </summary>
    void katt1 () {
        clicks[1] = 0;
        canClicks[1] = true;

        if (!isEnd) {
            loadBars[1].transform.position = initPosBar[1];
            loadBars[1].transform.DOMove(new Vector3(2.571f, loadBars[1].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(1));
        }
    }

    void katt2 () {
        clicks[2] = 0;
        canClicks[2] = true;

        if (!isEnd) {
            loadBars[2].transform.position = initPosBar[2];
            loadBars[2].transform.DOMove(new Vector3(8.746f, loadBars[2].transform.position.y, 0), 11).SetEase(Ease.Linear).OnComplete(() => dieFrig(2));
        }
    }
    


	// Update is called once per frame
	void Update () {
        // Win check each frame: it catches rounds reaching 15 right after the winning click, ahead
        // of goBackDown's own check, and sets isEnd so this branch does not repeat.
        if (rounds == 15 && !isEnd) {
            Debug.Log("end game good");
            canClick = false;
            
            for (int i = 0; i < 3; i++) {
                loadBars[i].transform.DOKill(false);
                allFrig[i].transform.DOKill(false);
            }
            
            isEnd= true;
            die(STATUS.GOOD);
        }
	}
}
