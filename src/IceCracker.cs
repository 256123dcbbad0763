/*
 * Runs a color-matching round. Start loads sounds, hooks the sticks and gathers the five dot sets,
 * then doGame gives each stick a random frame, activates one random set and gives its dots random
 * frames. Clicking a stick stores its frame in curColor. Clicking a dot with the same frame sends
 * the stick through a move, strike, crack and return chain that ends in katt, while a different
 * frame costs a life.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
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

public class IceCracker : MainGameScript
{
    public GameObject[] stick = new GameObject[5];
    public GameObject[] colorSets = new GameObject[5];

    public GameObject[] set1Colors = new GameObject[12];
    public GameObject[] set2Colors = new GameObject[12];
    public GameObject[] set3Colors = new GameObject[12];
    public GameObject[] set4Colors = new GameObject[12];
    public GameObject[] set5Colors = new GameObject[12];

    /// <summary>
    /// Filled in Start in set order, so allColors[setNr] is the dot array belonging to
    /// colorSets[setNr].
    /// </summary>
    private List<GameObject[]> allColors = new List<GameObject[]>();

    public GameObject cracks;
    /// <summary>
    /// Counts successful hits, and katt ends the round with STATUS.GOOD at 12, the length of each
    /// dot set.
    /// </summary>
    public int counter;

    public AudioClip bg;
    public AudioClip goodFX;
    public AudioClip badFX;
    public AudioClip clickFX;
    public AudioClip crackFX;

    public LifeHUD lifeHUD;

    Randomizer stickFrRand = new Randomizer(0, 4, false);

    /// <summary>
    /// Sticks start clickable, but canClickOnColor starts false, so dots are ignored until a stick
    /// has been picked.
    /// </summary>
    private bool canClickOnStick = true;
    private bool canClickOnColor;

    /// <summary>
    /// Dots already mis-clicked with the current stick; they are skipped so one wrong dot costs at
    /// most one life per stick selection.
    /// </summary>
    List<GameObject> clickedAlready = new List<GameObject>();

    private int curColor;
    private int setNr;

    GameObject curStick;
    Vector3 initPos;

    SoundManager sManager;
    SoundClip goodFXClip;
    SoundClip badFXClip;
    SoundClip clickFXClip;
    SoundClip crackFXClip;
    SoundClip bgClip;

    // Use this for initialization
    void Start()
    {
        SoundManager.reset();
        sManager = SoundManager.getInstance();
        bgClip = sManager.addSound(bg, "BACKGROUND");
        goodFXClip = sManager.addSound(goodFX, "SFX");
        badFXClip = sManager.addSound(badFX, "SFX");
        clickFXClip = sManager.addSound(clickFX, "SFX");
        crackFXClip = sManager.addSound(crackFX, "SFX");
        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
        sManager.Play(bgClip).loop = true;

        for (int i = 0; i < stick.Length; i++)
        {
            stick[i].AddComponent<MouseEventSystem>().MouseEvent += saveStickFr;
        }

        allColors.Add(set1Colors);
        allColors.Add(set2Colors);
        allColors.Add(set3Colors);
        allColors.Add(set4Colors);
        allColors.Add(set5Colors);

        doGame();
    }

    void doGame()
    {
        for (int i = 0; i < stick.Length; i++)
        {
            int random = stickFrRand.getRandom();
            stick[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)random;
            stick[i].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Outline>().enabled = false;
        }
        Randomizer setRand = new Randomizer(0, 4, false);
        setNr = setRand.getRandom();
        colorSets[setNr].SetActive(true);

        Randomizer colorRand = new Randomizer(0, 4, false);
        for (int i = 0; i < allColors[setNr].Length; i++)
        {
            // colorRand's rule is reset before index 5 and index 10, so the 12 dots are drawn in
            // runs of five, five and two.
            if (i % 5 == 0 && i > 0)
            {
                Debug.Log("here");
                colorRand.randomRule.Reset();
            }
            int random = colorRand.getRandom();
            allColors[setNr][i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)random;
            allColors[setNr][i].AddComponent<MouseEventSystem>().MouseEvent += checkColor;
        }
    }

    void checkColor(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.Click && canClickOnColor && !clickedAlready.Contains(target))
        {
            // A dot matches when its ObjectSequence shows the same child index as the selected
            // stick did when it was clicked.
            if ((int)target.GetComponent<ObjectSequence>().CurrentChildIndex == curColor)
            {
                Debug.Log("ok");
                sManager.Play(goodFXClip);
                // Both flags stay off until katt, so no other stick or dot can be chosen while the
                // stick animates.
                canClickOnColor = false;
                canClickOnStick = false;
                // The stick slides over 0.2 seconds to a point 1.5 units left of and 0.5 above the
                // dot, then hitTheDot continues the chain.
                curStick.transform.DOMove(new Vector3(target.transform.position.x - 1.5f, target.transform.position.y + 0.5f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => hitTheDot(target));
            }
            else
            {
                clickedAlready.Add(target);
                // When decreaseLifes returns 0 the round ends bad and the stick's tweens are
                // killed; any other value only plays the miss sound.
                if (lifeHUD.decreaseLifes() == 0)
                {
                    Debug.Log("end game bad!");
                    canClickOnColor = false;
                    canClickOnStick = false;
                    curStick.transform.DOKill();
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

    void hitTheDot(GameObject dot)
    {
        curStick.transform.DORotate(new Vector3(0f, 0f, -20f), 0.1f, RotateMode.Fast).OnComplete(() => back(dot));
        sManager.Play(crackFXClip);


    }

    void back(GameObject dot)
    {
        Randomizer frRand = Randomizer.CreateRandomizer<SelbeRio.GameUtil.RandomizerRules.SemiRandom>(0, 6, false);
        int random = frRand.getRandom();

        GameObject cr = Instantiate(cracks);
        cr.GetComponent<ObjectSequence>().CurrentChildIndex = (uint)random;
        cr.transform.position = dot.transform.position;
        // The handler is removed and the dot hidden, so a struck dot can't match again and counter
        // rises once per dot.
        dot.GetComponent<MouseEventSystem>().MouseEvent -= checkColor;
        dot.SetActive(false);
        curStick.transform.DORotate(new Vector3(0f, 0f, 0f), 0.1f, RotateMode.Fast).OnComplete(backToPlace);
    }

    void backToPlace()
    {
        curStick.transform.DOMove(initPos, 0.2f).SetEase(Ease.Linear);
        // Invoke looks katt up by name, so renaming that method silently breaks this call; the 0.5
        // second delay outlasts the 0.2 second return move.
        Invoke("katt", .5f);
    }

    void katt()
    {
        counter++;
        if (counter == 12)
        {
            Debug.Log("END GAME GOOD!!!");
            canClickOnColor = false;
            canClickOnStick = false;
            curStick.transform.DOKill();
            die(STATUS.GOOD);
        }
        else
        {
            // Below 12, both flags reopen with the same stick still selected, so further dots are
            // checked against the unchanged curColor.
            canClickOnColor = true;
            canClickOnStick = true;
        }
    }

    void saveStickFr(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.Click && canClickOnStick)
        {
            curColor = (int)target.GetComponent<ObjectSequence>().CurrentChildIndex;

            for (int i = 0; i < stick.Length; i++)
            {
                stick[i].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Outline>().enabled = false;
            }
            sManager.Play(clickFXClip);
            // Sticks can be clicked only while at rest, so this is the position backToPlace
            // returns the stick to.
            initPos = target.transform.position;
            target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Outline>().enabled = true;
            clickedAlready = new List<GameObject>();
            canClickOnColor = true;
            curStick = target.gameObject;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }


}
