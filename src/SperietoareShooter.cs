/*
 * Runs a shooting round in which a randomizer picks a side and height for a new obstacle every 2
 * seconds, and the obstacle slides across the screen in 6 seconds. The arrow turns to follow the
 * mouse within a cone. A click pulls the arrow to backPos and then launches it toward the click
 * point under physics. SperietoareCollision reports hits through arrowBack and endGameGood, and
 * OutOfZone reports misses through badShoot. canClick and isMoving allow one shot at a time, and
 * isEnd stops all input once the game has ended.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SelbeRio.GameUtil;
using SelbeRio.Sound;
using SelbeRio.Visual;

public class SperietoareShooter : SelbeRio.Interface.MainGameScript {
    // Normal variables
    public GameObject sperietoare;
    public GameObject arrow;
    /// <summary>
    /// Incremented by SperietoareCollision on each hit; reaching 15 ends the game as won.
    /// </summary>
    public int counter;
    public int badCounter;
    private bool isEnd;
    public GameObject backPos;

    private bool isMoving;
    private Vector3 initPos;
    private Vector3 curMousePos;

    // Sound
    public AudioClip bg;
    public AudioClip badFX;
    private SoundManager sManager;
    private SoundClip badFXClip;
    private SoundClip bgClip;

    // Game logic
    public List<GameObject> obstacleOnStage;

    // Test logic
    public LifeHUD lifeHUD;

    private bool canClick = true;

    /// <summary>
    /// heightVal divided by 100 becomes the spawn y, so a draw of 163 places an obstacle at y =
    /// 1.63; a side value of 0 starts it on the left.
    /// </summary>
    Randomizer heightRand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom> (163, 487);
    Randomizer sideRand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom> (0, 1);
	// Use this for initialization
	void Start () {
        SoundManager.reset ();
        sManager = SoundManager.getInstance ();
        bgClip = sManager.addSound (bg, "BACKGROUND");
        badFXClip = sManager.addSound (badFX, "SFX");
        sManager.getLayerByName ("BACKGROUND").Volume = 0.05f;
        sManager.Play (bgClip).loop = true;

        initPos = arrow.transform.position;
        doGame ();
	}

    void doGame() {
        obstacleOnStage = new List<GameObject> ();
        InvokeRepeating ("sendSperietoare", 0, 2f);
    }

    // Sends obstacles in the left side or the right side of the screen.
    void sendSperietoare() {
        GameObject curObstacle = Instantiate (sperietoare);

        int side = sideRand.getRandom ();
        int heightVal = heightRand.getRandom();
        if (side == 0) {
            curObstacle.transform.position = new Vector3 (-10.26f, heightVal / 100f, 0);
            curObstacle.transform.rotation = new Quaternion (0.0f, 180, 0.0f, 0.0f);
            // The linear tween reaches the opposite x in 6 seconds, and its OnComplete removes and
            // destroys the obstacle unless a hit has killed the tween first.
            curObstacle.transform.DOMove (new Vector3 (10.26f, curObstacle.transform.position.y), 6f, false).SetEase(Ease.Linear).OnComplete (() => {
                doneTween(curObstacle);
            });
        } else {
            curObstacle.transform.position = new Vector3 (10.26f, heightVal / 100f, 0);
            curObstacle.transform.DOMove (new Vector3 (-10.26f, curObstacle.transform.position.y), 6f, false).SetEase(Ease.Linear).OnComplete (() =>{
                doneTween(curObstacle);
            });
        }
        obstacleOnStage.Add (curObstacle);
    }

    void doneTween(GameObject currObj) {
        obstacleOnStage.Remove (currObj);
        Destroy (currObj);
        Debug.Log ("destroyed");
    }
    // Arrow is launching
    void launch() {
        Debug.Log ("launched");
        arrow.GetComponent<Rigidbody2D> ().isKinematic = false;
        arrow.GetComponent<Rigidbody2D> ().simulated = true;
        arrow.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
        Geom.launchObj (arrow, arrow.transform.position, curMousePos, 700);
    }
    // Puts the arrow back to it's initial position
    public void arrowBack() {
        arrow.GetComponent<Rigidbody2D> ().isKinematic = true;
        arrow.GetComponent<Rigidbody2D> ().simulated = false;
        arrow.transform.position = initPos;
        // The arrow when is back it's initial position will be oriented straight up
        arrow.transform.rotation = Quaternion.identity;
        isMoving = false;
        canClick = true;
        // Re-enables the miss check that a hit switched off.
        GameObject.Find ("outOfZone").GetComponent<OutOfZone> ().canCheck = true;
    }
    // Player shoots out of zone
    public void badShoot() {
        if (lifeHUD.decreaseLifes () == 0) {
            Debug.Log ("end game bad!");
            // Cancelling the repeat stops spawning, killing the tweens freezes the obstacles still
            // on screen, and isEnd keeps Update from touching the destroyed arrow.
            CancelInvoke ();
            canClick = false;
            for (int i = 0; i < obstacleOnStage.Count; i++) {
                obstacleOnStage [i].transform.DOKill ();
            }
            Destroy (arrow);
            isEnd = true;
            die (STATUS.BAD);
        } else {
            Debug.Log ("bad click");
            sManager.Play (badFXClip);
            arrowBack ();
        }

    }
    // Ends game if all obstacles burst
    public void endGameGood() {
        Debug.Log ("end game good");
        Destroy (arrow);
        for (int i = 0; i < obstacleOnStage.Count; i++) {
            obstacleOnStage [i].transform.DOKill ();
        }
        CancelInvoke ();
        canClick = false;
        isEnd = true;
        die (STATUS.GOOD);
    }

	// Update is called once per frame
	void Update () {
        if (!isEnd) {
            if (!isMoving) {
                Vector3 mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                // Atan2 gives the direction to the mouse in radians, and dividing by 3.14 and
                // multiplying by 180 turns it into degrees; subtracting 90 makes straight up zero.
                // With the mouse directly above, the angle is about 0; with the mouse level to the
                // right, it is -90, which lies outside the range, so the rotation is left as it
                // was.
                float angle = Mathf.Atan2 (mp.y - arrow.gameObject.transform.position.y,
                                    mp.x - arrow.gameObject.transform.position.x) / 3.14f * 180;
                angle = angle - 90f;
                if (angle < 52f && angle > -53.8f) {
                    arrow.gameObject.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
                }
            }
            if (canClick) {
                if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1) || Input.GetMouseButtonDown (2)) { 
                    Debug.Log ("shoot");
                    isMoving = true;
                    canClick = false;
                    curMousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                    // The 0.1 s pull to backPos runs before launch, and isMoving freezes aiming
                    // from this click until arrowBack.
                    arrow.transform.DOMove (backPos.transform.position, 0.1f).SetEase (Ease.Linear).OnComplete (launch);
                }
            }
        }
	}
}
