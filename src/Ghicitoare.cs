/*
 * Registers the background, feedback and voice clips, hooks clicks on the four pictures and the
 * replay button, then starts a round. doGame picks the answer, shuffles the pictures and gives
 * three of them other distinct indices. The fourth picture gets the answer, and the clip plays.
 * Clicks open only after the clip's length has passed. check takes one click per picture per
 * round. A right pick schedules reloadGame, while a wrong one costs a life and reopens clicking
 * after 1.3 seconds. reloadGame counts rounds and runs the next doGame behind a fading white
 * overlay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SelbeRio.Interface;
using SelbeRio.Visual;
using SelbeRio.Common;
using SelbeRio.GameUtil;
using SelbeRio.Events;

using DG.Tweening;
using SelbeRio.Sound;

/// <summary>
/// Each round plays one word clip and shows four pictures, and the picture showing the clip's index
/// is correct. Five correct rounds end with die(STATUS.GOOD). Running out of lives ends with die(STATUS.BAD).
/// </summary>
public class Ghicitoare : MainGameScript
{
    public GameObject[] pictures = new GameObject[4];

    public GameObject reloadSound;

    public GameObject effect;

    public AudioClip[] hangok = new AudioClip[14];

    public Animator animator;

    public SpriteRenderer white;

    public bool canClick = false;

    public AudioClip bg;

    public AudioClip goodFX;

    public AudioClip badFX;

    public LifeHUD lifeHUD;

    private Randomizer curAnsRand = new Randomizer(0, 13);

    /// <summary>
    /// Pictures already clicked this round; doGame renews the list, so each picture counts once per
    /// round.
    /// </summary>
    private List<GameObject> clickedAlready;

    //vars
    private int curAns = 0;

    private int rounds = 0;

    private SoundManager sManager;

    private SoundClip goodFXClip;

    private SoundClip badFXClip;

    private SoundClip bgClip;

    private SoundClip[] minden = new SoundClip[14];

    private AudibleSound curSound;

    void Start()
    {
        SoundManager.reset();

        sManager = SoundManager.getInstance();

        bgClip = sManager.addSound(bg, "BACKGROUND");

        goodFXClip = sManager.addSound(goodFX, "SFX");

        badFXClip = sManager.addSound(badFX, "SFX");

        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;

        sManager.Play(bgClip).loop = true;

        for (int i = 0; i < hangok.Length; i++)
        {
            minden[i] = sManager.addSound(hangok[i], "VOICE");
        }

        for (int i = 0; i < pictures.Length; i++)
        {
            MouseEventSystem s = pictures[i].AddComponent<MouseEventSystem>();
            s.MouseEvent += check;
        }

        MouseEventSystem reloadMouse = reloadSound.AddComponent<MouseEventSystem>();
        reloadMouse.MouseEvent += soundReplay;

        animator.Play("idle_nano", 0);

        doGame();
    }

    void soundReplay(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.DOWN && canClick)
        {
            if (curSound != null)
            {
                curSound.Stop();
            }
            // Replay leaves canClick as it is, so hearing the clip again does not block answering.
            curSound = sManager.Play(minden[curAns]);
        }
    }

    void doGame()
    {
        clickedAlready = new List<GameObject>();
        List<int> numbers = new List<int>();
        // The indices 0 to 13 minus the answer supply the wrong pictures. No wrong picture can
        // repeat the answer or another wrong picture.
        for (int i = 0; i < 14; i++)
        {
            numbers.Add(i);
        }
        curAns = curAnsRand.getRandom();
        numbers.Remove(curAns);
        ArrayUtils.randomizeList(ref numbers);
        // The pictures array itself is shuffled, so a different GameObject may land at index 3 and
        // receive the answer each round.
        ArrayUtils.randomize(ref pictures);

        for (int i = 0; i < 3; i++)
        {
            // Example: with answer 5 and shuffled numbers starting 9, 0, 12, the first three
            // pictures show children 9, 0 and 12.
            pictures[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)numbers[i];
        }

        pictures[3].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)curAns;

        playSound();
    }

    void playSound()
    {
        if (curSound != null)
        {
            curSound.Stop();
        }
        curSound = sManager.Play(minden[curAns]);
        // Clicking opens only once the clip has had time to play; katt just sets canClick.
        Invoke("katt", curSound.Sound.Length);
        Debug.Log(curSound.Sound.Length);
    }

    void katt()
    {
        canClick = true;
    }

    void check(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.DOWN  && canClick && !clickedAlready.Contains(target))
        {
            // canClick is cleared at once, so no other click counts until katt or the next round
            // reopens it.
            canClick = false;
            clickedAlready.Add(target);
            // A picture is right when the child index it shows equals curAns.
            if (target.GetComponent<ObjectSequence>().CurrentChildIndex == curAns)
            {
                Debug.Log("ok");
                sManager.Play(goodFXClip);
                animator.Play("good_nano", 0);

                // The sound, animation and effect run now; the next round waits 1.5 seconds.
                Invoke("reloadGame", 1.5f);
                                    
                GameObject instEffect = Instantiate(effect);
                instEffect.transform.position = target.transform.position;
            }
            else
            {
                // When decreaseLifes returns 0, the game ends at once without the bad sound, the
                // animation or reopening clicks.
                int stat = lifeHUD.decreaseLifes();
                if (stat == 0)
                {
                    Debug.Log("end game bad!");
                    this.die(STATUS.BAD);
                }
                else
                {
                    Debug.Log("bad click");
                    sManager.Play(badFXClip);
                    animator.Play("bad_nano", 0);
                    Invoke("katt", 1.3f);
                }
            }
        }
    }

    void reloadGame()
    {
        rounds++;
        if (curSound != null)
        {
            curSound.Stop();
        }
        // rounds only grows through reloadGame, which runs only after a right pick, so it counts
        // correct answers.
        if (rounds == 5)
        {
            Debug.Log("end game good");
            canClick = false;
            this.die(STATUS.GOOD);
        }
        else
        {
            white.gameObject.SetActive(true);
            // The overlay fades in over 0.6 s and doGame swaps the pictures while it is opaque. A
            // second fade, delayed 0.6 s, clears it, and feherDone hides it.
            white.DOFade(1f, 0.6f).OnComplete(doGame);
            white.DOFade(0f, 0.6f).SetDelay(0.6f).OnComplete(feherDone);
        }

        

    }

    void feherDone()
    {
        white.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
