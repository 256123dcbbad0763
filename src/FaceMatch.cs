/*
 * Runs a two-phase matching minigame on top of MainGameScript. In the first phase three target
 * faces are shown on top. Each blinks in turn while the player clicks the matching face among
 * three shuffled copies below. A wrong click costs a life, and the game ends when none are left.
 * After all three are found, level2doGame swaps in a strip of 27 faces that the arrow buttons
 * scroll sideways; clicking one reveals a member in a red, brown or yellow group. The shared
 * canClick flag gates every click handler, and the phase-one state (currFace, clickedAlready,
 * clickedAlreadyBad) decides which face is checked next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SelbeRio.GameUtil;
using DG.Tweening;
using SelbeRio.Common;
using SelbeRio.Events;
using SelbeRio.Interface;
using SelbeRio.Visual;
using SelbeRio.Sound;

public class FaceMatch : MainGameScript
{
    /// <summary>
    /// Top-row targets, one per column; the one at index currFace is the face the player must
    /// currently match.
    /// </summary>
    public GameObject[] firstFacesUp = new GameObject[3];
    /// <summary>
    /// Clickable copies of the three target frames, shown in shuffled order so their positions
    /// differ from the top row.
    /// </summary>
    public GameObject[] firstFacesDown = new GameObject[3];
    public GameObject[] redPeople = new GameObject[10];
    public GameObject[] brownPeople = new GameObject[10];
    public GameObject[] yellowPeople = new GameObject[10];
    /// <summary>
    /// Indexed by the target's frame number (0 to 2), not by column, and moved under whichever
    /// column was just solved.
    /// </summary>
    public GameObject[] allPeoples = new GameObject[3];
    public GameObject familyEndEffect;
    public GameObject goodClickEffect;
    public GameObject[] backBoard = new GameObject[3];
    public GameObject[] numbers = new GameObject[3];
    public GameObject[] allFacesDown = new GameObject[27];
    public GameObject[] smallNr = new GameObject[9];
    public GameObject[] smallbackBoard = new GameObject[9];
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject goodPers;
    public GameObject arrow;
    public AudioClip bg;
    public AudioClip goodFX, badFX, clickFX;
    public LifeHUD lifeHUD;
    private bool canClick = true;
    /// <summary>
    /// Frames for the three top faces come from this 0 to 2 range, which is why allPeoples only
    /// needs three entries.
    /// </summary>
    private Randomizer firstFaceFrameRand = new Randomizer(0, 2, false);
    /// <summary>
    /// Matched faces in phase one and already-opened strip faces in phase two; level2doGame starts
    /// it empty again.
    /// </summary>
    private List<GameObject> clickedAlready = new List<GameObject>();
    /// <summary>
    /// Wrong picks for the current target only; startBlink clears it, so a face missed earlier can
    /// be clicked again for the next target.
    /// </summary>
    private List<GameObject> clickedAlreadyBad = new List<GameObject>();
    private int currFace;
    private List<int> memberNr = new List<int>();
    private Randomizer memberNrRand;
    /// <summary>
    /// Frame range for the 27-face strip; showTheMember splits it into three blocks of nine.
    /// </summary>
    private Randomizer faceFrameRand = new Randomizer(0, 26, false);
    /// <summary>
    /// Arrow x for each family column, close to the x used for the three columns in checkFirstFace.
    /// </summary>
    private float[] arrowPosX = { -5.82f, 0.45f, 6.47f };
    private int curFamily;
    private List<GameObject> selectedFaces = new List<GameObject>();
    private SoundManager sManager;
    private SoundClip goodFXClip, badFXClip, clickFXClip, bgClip;

    void Start()
    {
        SoundManager.reset();
        sManager = SoundManager.getInstance();
        bgClip = sManager.addSound(bg, "BACKGROUND");
        goodFXClip = sManager.addSound(goodFX, "SFX");
        badFXClip = sManager.addSound(badFX, "SFX");
        clickFXClip = sManager.addSound(clickFX, "SFX");
        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
        sManager.Play(bgClip).loop = true;


        // Difficulty 0 draws member counts from the smaller 1 to 4 randomizer; any other level
        // uses 1 to 9.
        if (DificultyLevel.SelectedDifficulty == 0)
        {
            memberNrRand = new Randomizer(1, 4, false);
        }
        else
        {
            memberNrRand = new Randomizer(1, 9, false);
        }
        for (int i = 0; i < 3; i++)
        {
            // Handlers are added here once and removed again in level2doGame when phase two
            // starts.
            firstFacesDown[i].AddComponent<MouseEventSystem>().MouseEvent += checkFirstFace;
        }
        startBlink();
        doGame();
    }

    void startBlink()
    {
        // A fresh target starts with no wrong picks recorded.
        clickedAlreadyBad = new List<GameObject>();
        // blink1 turns the negative effect off, and blink2 turns it back on 0.4 s later, so the
        // current target flickers with a 0.8 s period until CancelInvoke stops it.
        InvokeRepeating("blink1", 0f, 0.8f);
    }

    void blink1()
    {
        firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;
        Invoke("blink2", 0.4f);
    }

    void blink2()
    {
        firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = true;
    }

    void checkFirstFace(GameObject target, MouseEventType type)
    {
        // Faces already matched or already missed for this target are ignored, and so are clicks
        // while canClick is false.
        if (type == MouseEventType.MOUSE_DOWN && canClick && !clickedAlready.Contains(target) && !clickedAlreadyBad.Contains(target))
        {
            // A match means the clicked copy shows the same frame index as the current target.
            if (target.GetComponent<ObjectSequence>().CurrentChildIndex == firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex)
            {
                Debug.Log("ok");
                sManager.Play(goodFXClip);
                clickedAlready.Add(target);
                // CancelInvoke stops both the repeating blink1 and any pending blink2, and the
                // next line forces the effect off so the face is not left in negative.
                CancelInvoke();
                firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;
                GameObject goodEffect = Instantiate(goodClickEffect);
                goodEffect.transform.position = target.transform.position;
                // The target is hidden, but its ObjectSequence is still read below to pick which
                // allPeoples entry to show.
                firstFacesUp[currFace].SetActive(false);
                GameObject goodPersCopy = Instantiate(goodPers);

                // currFace chooses the column x (-6.06, 0.44 or 6.41) and the target frame chooses
                // the figure; for example column 1 with frame 2 puts allPeoples[2] at x 0.44.
                if(currFace == 0)
                {
                    if(firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 0)
                    {
                        allPeoples[0].transform.position = new Vector3(-6.06f, 1.10f, 0f);
                        allPeoples[0].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[0].transform.position;
                    }
                    else if (firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 1)
                    {
                        allPeoples[1].transform.position = new Vector3(-6.06f, 1.10f, 0f);
                        allPeoples[1].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[1].transform.position;
                    }
                    else
                    {
                        allPeoples[2].transform.position = new Vector3(-6.06f, 1.10f, 0f);
                        allPeoples[2].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[2].transform.position;
                    }
                }
                else if (currFace == 1)
                {
                    if (firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 0)
                    {
                        allPeoples[0].transform.position = new Vector3(0.44f, 1.10f, 0f);
                        allPeoples[0].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[0].transform.position;
                    }
                    else if (firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 1)
                    {
                        allPeoples[1].transform.position = new Vector3(0.44f, 1.10f, 0f);
                        allPeoples[1].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[1].transform.position;
                    }
                    else
                    {
                        allPeoples[2].transform.position = new Vector3(0.44f, 1.10f, 0f);
                        allPeoples[2].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[2].transform.position;
                    }
                }
                else
                {
                    if (firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 0)
                    {
                        allPeoples[0].transform.position = new Vector3(6.41f, 1.10f, 0f);
                        allPeoples[0].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[0].transform.position;
                    }
                    else if (firstFacesUp[currFace].GetComponent<ObjectSequence>().CurrentChildIndex == 1)
                    {
                        allPeoples[1].transform.position = new Vector3(6.41f, 1.10f, 0f);
                        allPeoples[1].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[1].transform.position;
                    }
                    else
                    {
                        allPeoples[2].transform.position = new Vector3(6.41f, 1.10f, 0f);
                        allPeoples[2].SetActive(true);
                        goodPersCopy.transform.position = allPeoples[2].transform.position;
                    }
                }
                // Advancing past the last column (index 2) ends phase one; otherwise blinking
                // restarts on the next target.
                currFace++;

                if (currFace == 3)
                {
                    Debug.Log("endLevel");                    
                    // Clicks stay blocked until level2doGame sets canClick back to true at its
                    // end.
                    canClick = false;
                    
                    level2doGame();
                }
                else
                {
                    startBlink();
                }
            }
            else
            {
                // The miss is recorded before the life check, so the same wrong face cannot cost a
                // second life for this target.
                clickedAlreadyBad.Add(target);
                // die is called only when decreaseLifes reports zero left; any other count just
                // plays the miss sound.
                if (lifeHUD.decreaseLifes() == 0)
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

    void doGame()
    {
        List<int> allPeopleFrameNRs = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            // The chosen frames are kept in a list so the bottom row can show exactly the same
            // three frames after shuffling.
            int randomFrame = firstFaceFrameRand.getRandom(false);
            allPeopleFrameNRs.Add(randomFrame);
            firstFacesUp[i].SetActive(true);
            firstFacesUp[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)randomFrame;
            firstFacesUp[i].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = false;
        }
        // Shuffling gives the bottom copies a different order from the top; for example top frames
        // 2,0,1 might appear below as 0,1,2.
        ArrayUtils.randomizeList(ref allPeopleFrameNRs);
        for (int i = 0; i < 3; i++)
        {         
            firstFacesDown[i].SetActive(true);
            firstFacesDown[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)allPeopleFrameNRs[i];
            allPeoples[i].SetActive(false);
            numbers[i].SetActive(false);
            backBoard[i].SetActive(false);
        }
        arrow.SetActive(false);
        leftArrow.SetActive(false);
        rightArrow.SetActive(false);
        // The phase-two strip stays hidden until level2doGame.
        for (int i = 0; i < allFacesDown.Length; i++)
        {
            allFacesDown[i].SetActive(false);
        }
    }

    void level2doGame()
    {
        selectedFaces = new List<GameObject>();
        leftArrow.SetActive(true);
        rightArrow.SetActive(true);
        // Arrow handlers are attached here rather than in Start, so the strip cannot scroll during
        // phase one.
        leftArrow.AddComponent<MouseEventSystem>().MouseEvent += moveFacesToLeft;
        rightArrow.AddComponent<MouseEventSystem>().MouseEvent += moveFacesToRight;

        for (int i = 0; i < 3; i++)
        {
            firstFacesDown[i].GetComponent<MouseEventSystem>().MouseEvent -= checkFirstFace;
            firstFacesDown[i].SetActive(false);
            // One member count is drawn per family, and numbers[i] shows it as its frame index.
            memberNr.Add(memberNrRand.getRandom(false));

            numbers[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)memberNr[i];
        }
        for (int i = 0; i < allFacesDown.Length; i++)
        {
            allFacesDown[i].SetActive(true);
            int frameNr = faceFrameRand.getRandom(false);
            allFacesDown[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)frameNr;
            // Each face is shifted right by 4.41, the same step the arrow buttons scroll by.
            allFacesDown[i].transform.position = new Vector3(allFacesDown[i].transform.position.x + 4.41f, allFacesDown[i].transform.position.y, 0);
            allFacesDown[i].AddComponent<MouseEventSystem>().MouseEvent += showTheMember;
            foreach (Transform child in allFacesDown[i].transform)
            {
                // Every child frame has its negative effect cleared, because showTheMember uses
                // that effect to mark opened faces.
                child.GetComponent<_2dxFX_Negative>().enabled = false;
            }
           
        }

        // arrowMove and arrowMove1 move the arrow down to y 3.5 and back up to 3.65 over the
        // column at arrowPosX[curFamily], repeating every 0.61 s.
        InvokeRepeating("arrowMove", 0, 0.61f);
        arrow.SetActive(true);
        clickedAlready = new List<GameObject>();
        canClick = true;
    }

    void arrowMove()
    {
         // The down move takes 0.3 s, and the up move is queued to start as it ends.
         arrow.transform.DOMove(new Vector3(arrowPosX[curFamily], 3.5f, 0), 0.3f);
        Invoke("arrowMove1", 0.3f);
    }

    void arrowMove1()
    {
        arrow.transform.DOMove(new Vector3(arrowPosX[curFamily], 3.65f, 0), 0.3f);
    }

    void showTheMember(GameObject target, MouseEventType type)
    {
        if(type== MouseEventType.MOUSE_DOWN&& canClick && !clickedAlready.Contains(target))
        {
            // The frame number picks the group: frames 0 to 8 are red, 9 to 17 brown and 18 to 26
            // yellow; for example frame 12 activates brownPeople[12 - 9 + 1] = brownPeople[4].
            int index = (int)target.GetComponent<ObjectSequence>().CurrentChildIndex;
            clickedAlready.Add(target);
            sManager.Play(clickFXClip);
            // The negative effect on the clicked frame marks this face as already opened.
            target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Negative>().enabled = true;
            if(target.GetComponent<ObjectSequence>().CurrentChildIndex< 9)
            {
                // The +1 offset means only entries 1 to 9 of each ten-slot people array are
                // reached from here.
                redPeople[index + 1].SetActive(true);
            }
            else if(target.GetComponent<ObjectSequence>().CurrentChildIndex< 18 && target.GetComponent<ObjectSequence>().CurrentChildIndex >8)
            {
                brownPeople[index - 9 + 1].SetActive(true);
            }
            else
            {
                yellowPeople[index - 18 + 1].SetActive(true);
            }
            selectedFaces.Add(target);
        }
    }

    void checkFamilyNumber(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.MOUSE_DOWN && canClick)
        {
            
        }
    }

    void moveFacesToLeft(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.MOUSE_DOWN && canClick)
        {
            // The strip slides right only while its first face lies left of x -6.71, so the left
            // end stops near the edge.
            if (allFacesDown[0].transform.position.x < -6.71f)
            {
                // Clicks are locked during the 0.2 s slide; each of the 27 tweens calls klikk on
                // completion to unlock them.
                canClick = false;
                for (int i = 0; i < allFacesDown.Length; i++)
                {
                    allFacesDown[i].transform.DOMove(new Vector3(allFacesDown[i].transform.position.x + 4.41f, allFacesDown[i].transform.position.y, 0), 0.2f).SetEase(Ease.Linear).OnComplete(klikk);
                }
            }
        }
    }

    void moveFacesToRight(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.MOUSE_DOWN && canClick)
        {
            // The mirror check uses the last face (index 26), so the strip slides left only while
            // its right end is still past x 6.52.
            if (allFacesDown[26].transform.position.x > 6.52f)
            {
                canClick = false;
                for (int i = 0; i < allFacesDown.Length; i++)
                {
                    allFacesDown[i].transform.DOMove(new Vector3(allFacesDown[i].transform.position.x - 4.41f, allFacesDown[i].transform.position.y, 0), 0.2f).SetEase(Ease.Linear).OnComplete(klikk);
                }
            }
        }
    }
    void klikk()
    {
        // Every tween completion runs this, so clicks unlock as soon as the first tween of a slide
        // finishes.
        canClick = true;
    }

    void Update()
    {

    }
}
