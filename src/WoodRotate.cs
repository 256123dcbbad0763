/*
 * Drives a series of levels. doGame shows only levels[counter], resets that level's circle and
 * re-enables its grass effects. goodEnd, badEnd and the reload button fade the white overlay in,
 * rebuild the level with doGame while it is opaque, fade it out, and then reopen input through
 * back. canClick gates grass and reload clicks, and canCheck gates the success and failure
 * triggers.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using DG.Tweening;
using SelbeRio.GameUtil;
using SelbeRio.Utils;
using SelbeRio.Visual;
using SelbeRio.ScreenManageSystem;
using SelbeRio.AnalyticsSystem;
using SelbeRio.Events;
using SelbeRio.GameData;
using SelbeRio.Interface;
using SelbeRio.Sound;


public class WoodRotate : MainGameScript 
{
    public GameObject[] levels = new GameObject[10];
    public GameObject[] circles = new GameObject[10];

    public GameObject reloadBtn;
    public SpriteRenderer white;

    public AudioClip bg;
    public AudioClip goodFX;
    public AudioClip badFX;

    public bool canClick = true;
    /// <summary>
    /// Index of the current level, raised by TouchingTheHouse; goodEnd ends the game at 10, so
    /// levels and circles need entries 0 to 9.
    /// </summary>
    public int counter;
    public bool canCheck = true;

    public LifeHUD lifeHUD;

    SoundManager sManager;
    SoundClip goodFXClip;
    SoundClip badFXClip;

    SoundClip bgClip;

	// Use this for initialization
	void Start () {

        SoundManager.reset();
        sManager = SoundManager.getInstance();

        bgClip = sManager.addSound(bg, "BACKGROUND");
        goodFXClip = sManager.addSound(goodFX, "SFX");
        badFXClip = sManager.addSound(badFX, "SFX");

        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
        sManager.Play(bgClip).loop = true; 	

        reloadBtn.AddComponent<MouseEventSystem>().MouseEvent += reloadGame;
        doGame();
	}

    void reloadGame(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.Click && canClick)
        {
            white.gameObject.SetActive(true);
            canClick = false;
            canCheck = false;
            // Both fades start now, but the second waits 0.6 seconds, so doGame swaps the level
            // while the overlay is opaque and back runs at 1.2 seconds when it is clear.
            white.DOFade(1f, 0.6f).OnComplete(doGame);
            white.DOFade(0f, 0.6f).SetDelay(0.6f).OnComplete(back);
        }
    }

    public void goodEnd()
    {
        
        if(counter==10)
        {
            sManager.Play(goodFXClip);
            Debug.Log("endGame");
            canClick = false;
            die(STATUS.GOOD);
        }
        else
        {
            sManager.Play(goodFXClip);
            white.gameObject.SetActive(true);
            canClick = false;
            white.DOFade(1f, 0.6f).OnComplete(doGame);
            white.DOFade(0f, 0.6f).SetDelay(0.6f);
            // Here back is scheduled with Invoke rather than the fade's OnComplete, landing at the
            // same 1.2 seconds.
            Invoke("back", 1.2f);
        }
    }

    public void badEnd()
    {
        // When decreaseLifes returns 0 the game ends at once; otherwise the same level is rebuilt
        // behind the overlay, so a failure retries the current counter.
        if (lifeHUD.decreaseLifes() == 0)
        {
            Debug.Log("end game bad!");
            die(STATUS.BAD);
        }
        else
        {
            Debug.Log("bad click");
            sManager.Play(badFXClip);
            white.gameObject.SetActive(true);
            canClick = false;
            white.DOFade(1f, 0.6f).OnComplete(doGame);
            white.DOFade(0f, 0.6f).SetDelay(0.6f).OnComplete(back);
        }
    }

    void back()
    {
        canClick = true;
        canCheck = true;
    }
    public void doGame()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(false);
        }

        levels[counter].SetActive(true);
        // resetMe moves the circle back to the position saved in its Start and sets its
        // Rigidbody2D to non-kinematic again.
        circles[counter].GetComponent<InitPosSaver>().resetMe();
        foreach (Transform child in levels[counter].transform)
        {
            if (child.GetComponent<GrassBehavior>() != null)
            {
                child.gameObject.GetComponent<GrassBehavior>().backTheAlpha(); 	
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
