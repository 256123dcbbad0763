/*
 * Runs a timed sorting round. Each of 28 buttons shows a random child of its ObjectSequence, and a
 * random 0 or 1 picks both the voice clip and whether odd or even child indices count as correct.
 * When the question clip ends, katt opens clicking, starts the clock and adds one small figure
 * every 4 seconds; the fourteenth figure ends the round as bad. Each correct click reveals the
 * matching big figure, and the fourteenth correct answer ends the round as good. Wrong clicks cost
 * lives through lifeHUD, and canClick gates every handler, including while the buttons scroll.
 */
using UnityEngine;
using SelbeRio.Events;
using SelbeRio.Visual;
using SelbeRio.GameUtil;
using SelbeRio.Sound;
using SelbeRio.Interface;
using System.Collections.Generic;
using DG.Tweening;

public class CavalerDresser : MainGameScript
{
    /// <summary>
    /// The buttons' child indices, drawn by frRand, are used directly as indices into
    /// bigCavalerDress, so both arrays are sized 28.
    /// </summary>
    public GameObject[] dressButtons = new GameObject[28];
    public GameObject[] bigCavalerDress = new GameObject[28];
    public GameObject[] smallRed = new GameObject[14];
    public GameObject[] smallBlue = new GameObject[14];
    public GameObject effect;
    public GameObject replayHang;

    Randomizer frRand = new Randomizer(0, 27);
    /// <summary>
    /// A value of 0 means odd child indices are correct and voice clip 0 plays; otherwise even
    /// indices are correct and clip 1 plays.
    /// </summary>
    Randomizer redOrBlueRand = new Randomizer(0,1);

    /// <summary>
    /// Holds the buttons already answered, so a second click on the same button neither scores
    /// again nor costs another life.
    /// </summary>
    List<GameObject> clickedAlready = new List<GameObject>();

    bool canClick = false;

    int redOrBlue;
    /// <summary>
    /// Counts the small figures shown so far; dressTheSmall ends the round once it passes 13.
    /// </summary>
    int smallCounter = 0;
    public int correctAnsNr;
    public GameObject arrowUp, arrowDown, clock, sparklePosition;

    public AudioClip[] hangok = new AudioClip[2];
    public AudioClip bg, goodFX, badFX, clickFX;

    SoundManager sManager;
    SoundClip goodFXClip, badFXClip, clickFXClip, bgClip;

    AudibleSound curSound;

    /// <summary>
    /// Holds the voice clips registered from hangok; soundNr chooses which one asks the question
    /// and which one replaySound repeats.
    /// </summary>
    SoundClip[] minden = new SoundClip[2];
    int soundNr;

    public LifeHUD lifeHUD;

    void Start()
    {
                SoundManager.reset();
        sManager = SoundManager.getInstance();
        // Every clip is registered here before any Play call uses the returned SoundClip handles.
        bgClip = sManager.addSound(bg, "BACKGROUND");

        goodFXClip = sManager.addSound(goodFX, "SFX");

        badFXClip = sManager.addSound(badFX, "SFX");
        clickFXClip = sManager.addSound(clickFX, "SFX");

        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;

        sManager.Play(bgClip).loop = true;

	for(int i = 0; i < hangok.Length; i++)
        {
            minden[i] = sManager.addSound(hangok[i], "VOICE");
        }



        // arrowUp is wired to goDown and arrowDown to goUp; each handler shifts all buttons by
        // 2.98 units.
        arrowUp.AddComponent<MouseEventSystem>().MouseEvent += goDown;
        arrowDown.AddComponent<MouseEventSystem>().MouseEvent += goUp;
        replayHang.AddComponent<MouseEventSystem>().MouseEvent += replaySound;

        for (int i = 0; i < dressButtons.Length; i++){
            dressButtons[i].AddComponent<MouseEventSystem>().MouseEvent += checkTheDress;
        }

        for (int i = 0; i < bigCavalerDress.Length; i++){
            bigCavalerDress[i].SetActive(false);
        }

        for(int i = 0; i < 14; i++){
            smallRed[i].SetActive(false);
            smallBlue[i].SetActive(false);
        }

    // Resets the clock so the rotation tween started in katt begins from zero.
    clock.transform.rotation = Quaternion.identity;    

        doGame();
    }

    void replaySound(GameObject target, MouseEventType type){

        // Replay is ignored until the question clip has finished, and also while the buttons are
        // scrolling.
        if(type == MouseEventType.ButtonDown && canClick){
        Debug.Log("reloadSound");

        if (curSound != null){
            curSound.Stop();
        }

        curSound = sManager.Play(minden[soundNr]);
        }
    }

    void doGame(){

        // Each button draws independently, so the same child can appear on several buttons.
        for(int i = 0; i < dressButtons.Length; i++){
           int frType = frRand.getRandom();
           dressButtons[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)frType;
        }

        // Blur marks answered buttons, so every button starts the round unblurred.
        for (int i = 0; i < dressButtons.Length; i++){
            dressButtons[i].GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Blur>().enabled = false;
        }

        redOrBlue = redOrBlueRand.getRandom();

        if(redOrBlue == 0){
            Debug.Log("red");

            soundNr = 0;
            

        }else{
            Debug.Log("blue");

            soundNr = 1;
        }

        playQSound();
    }

    void playQSound(){

        // Delays katt by the clip's length, so clicking opens only after the question has played.
        Invoke("katt",sManager.Play(minden[soundNr]).Sound.Length);

    }

    void katt(){
        canClick = true;
        // The clock turns -359 degrees linearly over 56 seconds, which matches 14 figures at 4
        // seconds each.
        clock.transform.DORotate(new Vector3(0,0,-359),56, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        // The first small figure appears 4 seconds after clicking opens and then one more every 4
        // seconds.
        InvokeRepeating("dressTheSmall",4f,4f);
    }

    void checkTheDress(GameObject target, MouseEventType type){

        // The duplicate check comes before the parity test, so a wrong button can cost a life only
        // once.
        if (type == MouseEventType.ButtonDown && canClick && !clickedAlready.Contains(target)){

            clickedAlready.Add(target);
            if(redOrBlue == 0){

                // For example, in a red round a child index of 5 gives 5 % 2 = 1, which is
                // correct, while index 4 counts as a miss.
                if(target.GetComponent<ObjectSequence>().CurrentChildIndex %2 != 0){

                    Debug.Log("ok");

                    sManager.Play(goodFXClip);

                    bigCavalerDress[target.GetComponent<ObjectSequence>().CurrentChildIndex].SetActive(true);
                    target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Blur>().enabled = true;

                    reloadGame();

                }else if(lifeHUD.decreaseLifes()==0){

                    Debug.Log("end game bad!");

                    sManager.StopAll();
                    die(STATUS.BAD);

            }else{
            Debug.Log("bad click");

            sManager.Play(badFXClip);

                }

            }else{

                // In a blue round even indices are correct, so index 4 scores and index 5 costs a
                // life.
                if(target.GetComponent<ObjectSequence>().CurrentChildIndex %2 == 0){

                    Debug.Log("ok");

                    sManager.Play(goodFXClip);

                    bigCavalerDress[target.GetComponent<ObjectSequence>().CurrentChildIndex].SetActive(true);

                    target.GetComponent<ObjectSequence>().CurrentChild.GetComponent<_2dxFX_Blur>().enabled = true;
                    
reloadGame();

                }else if(lifeHUD.decreaseLifes()==0){

                    Debug.Log("end game bad!");
                        
                    sManager.StopAll();

                    die(STATUS.BAD);

            }else{
            Debug.Log("bad click");

            sManager.Play(badFXClip);

            }
        }
    }
    }

    void reloadGame(){
        // Fourteen correct answers are needed: after the fourteenth increment correctAnsNr is 14,
        // which is greater than 13.
        correctAnsNr++;

        if(correctAnsNr>13){
            Debug.Log("END GAME GOOD");

            GameObject efec = Instantiate(effect);
            efec.transform.position = sparklePosition.transform.position;

            canClick = false;

            // Stops dressTheSmall, so no further figure can end the round as bad during the
            // 1.5-second delay before goodEnd.
            CancelInvoke();

            Invoke("goodEnd",1.5f);

        }


    }

    void goodEnd(){
        sManager.StopAll();
        die(STATUS.GOOD);
    }


    /// <summary>
    /// Adds one figure per tick: smallBlue during a red round and smallRed during a blue round.
    /// </summary>
    void dressTheSmall(){
                if(redOrBlue ==0){
                    smallBlue[smallCounter].SetActive(true);

                }else{
                    smallRed[smallCounter].SetActive(true);
                }
                smallCounter++;
        // Once the fourteenth figure has been shown, smallCounter reaches 14 and the round ends as
        // bad.
        if(smallCounter>13){
            Debug.Log("END GAME BAD");
                        sManager.StopAll();
            canClick = false;
            CancelInvoke();
            die(STATUS.BAD);
        }
    }
    void goUp(GameObject target, MouseEventType type){
        if (type == MouseEventType.ButtonDown && canClick){

            // Scrolls only while the last button sits below y = -3, which keeps the list from
            // moving past its end.
            if(dressButtons[27].transform.position.y < -3){
                // Clicking stays off during the 0.2-second move; each of the 28 tweens calls klikk
                // when it completes, which turns clicking back on.
                canClick = false;
                sManager.Play(clickFXClip);

            for(int i = 0; i < dressButtons.Length; i ++){
                
                dressButtons[i].transform.DOMove(new Vector3(dressButtons[i].transform.position.x,dressButtons[i].transform.position.y+2.98f,0),0.2f).OnComplete(() => {
					klikk();});
            }

            }
        }
    }

    void goDown(GameObject target, MouseEventType type){
        if (type == MouseEventType.ButtonDown && canClick){

            // This mirrors goUp, with the first button's y above 3 as the limit.
            if(dressButtons[0].transform.position.y > 3){
                canClick = false;
                sManager.Play(clickFXClip);

            for(int i = 0; i < dressButtons.Length; i ++){
                
                dressButtons[i].transform.DOMove(new Vector3(dressButtons[i].transform.position.x,dressButtons[i].transform.position.y-2.98f,0),0.2f).OnComplete(() => {
					klikk();});
            }

            }
        

        }
    }

    void klikk(){
        canClick = true;
    }



    void Update()
    {

    }
}
