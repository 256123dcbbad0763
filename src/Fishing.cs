/*
 * Spawns fish that cross the screen, each with a random color child and a nested symbol child;
 * symbol indices below 12 count as good. Clicking a good fish swings undita onto it, destroys the
 * fish and advances couner, which fills the buckets, speeds up spawning at 5 and 13 and ends the
 * game as good at 20. Clicking a bad fish costs a life. fishOnStage tracks live fish so that both
 * endings can stop their tweens.
 */
using UnityEngine;
using SelbeRio.Visual;
using SelbeRio.Events;
using SelbeRio.GameUtil;
using SelbeRio.Sound;
using SelbeRio.Interface;
using System.Collections.Generic;
using DG.Tweening;

public class Fishing : MainGameScript
{

    public GameObject undita, unditaRotatePoint;
    public GameObject[] fishBucket = new GameObject[5];
    public GameObject effect, fish;
    Vector3 initPos2;
    public int couner;
    int colorNumber;

    Randomizer colorRand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom>(0, 3);
    /// <summary>
    /// Good symbols start at 0 and bad ones at 12, which matches the &lt; 12 test in checkFish.
    /// </summary>
    Randomizer symbolRandGood = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom>(0, 11);
    Randomizer symbolRandBad = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom>(12, 31);

    bool canClick = true;

    List<GameObject> clickedAlready = new List<GameObject>();

    public AudioClip bg, goodFX, badFX;
    SoundManager sManager;
    SoundClip goodFXClip, badFXClip, bgClip;

    List<GameObject> fishOnStage = new List<GameObject>();

    float speed = 10f;

    public LifeHUD lifeHUD;

    void Start()
    {
        SoundManager.reset();
        sManager = SoundManager.getInstance();
        bgClip = sManager.addSound(bg, "BACKGROUND");

        goodFXClip = sManager.addSound(goodFX, "SFX");

        badFXClip = sManager.addSound(badFX, "SFX");

        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;

        sManager.Play(bgClip).loop = true;

        doGame();
    }

    void doGame(){
        // The first fish spawns immediately, then one every 3 seconds.
        InvokeRepeating("sendFish",0,3f);
    }

    void sendFish()
    {

        GameObject currFish = Instantiate(fish);

        Randomizer dirRand = new Randomizer(0, 1);
        int dir = dirRand.getRandom(true);
        Randomizer posyRand = new Randomizer(-381, 127);
        // Converts the draw to a height, so a draw of 127 becomes y = 1.27 and -381 becomes -3.81.
        float posy = posyRand.getRandom() / 100f;


        colorNumber = colorRand.getRandom();

        // Of the three outcomes, 0 and 1 choose a good symbol and 2 chooses a bad one.
        Randomizer symbolRand = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom>(0, 2);

        int symbol = symbolRand.getRandom();

        int symbolNumber = 0;

        if (symbol == 0 || symbol == 1){
            symbolNumber = symbolRandGood.getRandom();
        }else{
            symbolNumber = symbolRandBad.getRandom();
        }

        currFish.GetComponent<ObjectSequence>().CurrentChildIndex=(uint)colorNumber;
        // The symbol is set on the ObjectSequence inside the chosen color child, so the color must
        // be set first.
        currFish.GetComponent<ObjectSequence>().CurrentChild.GetComponentInChildren<ObjectSequence>().CurrentChildIndex = (uint)symbolNumber;

        if (dir==0){

            currFish.transform.position = new Vector3(-10.7f,posy,0);
            currFish.transform.rotation = new Quaternion (0,180,0,0);

			currFish.transform.DOMove(new Vector3(10.7f,posy,0),speed).SetEase(Ease.Linear).OnComplete(() => {
					destroyFish(currFish);});

			// A left-starting fish is flipped about y, and its symbol gets the same local flip,
			// which cancels the parent's mirror on the symbol.
			currFish.GetComponent<ObjectSequence>().CurrentChild.GetComponentInChildren<ObjectSequence>().CurrentChild.GetComponent<Transform>().localRotation = new Quaternion (0,180,0,0);

            Debug.Log(currFish.GetComponent<ObjectSequence>().CurrentChild.GetComponentInChildren<ObjectSequence>().CurrentChild.GetComponent<Transform>().rotation);

        }else{

            currFish.transform.position = new Vector3(10.7f, posy,0);
            currFish.transform.rotation = Quaternion.identity;

			currFish.transform.DOMove(new Vector3(-10.7f, posy,0),speed).SetEase(Ease.Linear).OnComplete(() => {
					destroyFish(currFish);});
        }

		currFish.AddComponent<MouseEventSystem>().MouseEvent += checkFish;
		fishOnStage.Add (currFish);

    }

	void checkFish(GameObject target, MouseEventType type){
       

        if (type == MouseEventType.ButtonDown && canClick && !clickedAlready.Contains(target)){


        if(target.GetComponent<ObjectSequence>().CurrentChild.GetComponentInChildren<ObjectSequence>().CurrentChildIndex < 12){
            Debug.Log("ok");
            clickedAlready.Add(target);
            sManager.Play(goodFXClip);
            

            // Removed from the list at once, though its crossing tween keeps running until back
            // destroys it.
            fishOnStage.Remove(target);

          // Gives the angle in degrees from the rotation point to the fish, using 3.14 for pi; the
          // +90 offset sets the rod's orientation.
          float angle = Mathf.Atan2(target.transform.position.y - unditaRotatePoint.transform.position.y, target.transform.position.x - unditaRotatePoint.transform.position.x) / 3.14f * 180;
        angle += 90;
        unditaRotatePoint.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        
         // Saved so back can return the rod to this spot.
         initPos2 = undita.transform.position;

              undita.transform.DOMove(new Vector3(target.transform.position.x,target.transform.position.y, 0f),0.15f).SetEase(Ease.Linear).OnComplete(() => {
                back(target);
            });



        }else{

            // A wrong fish is recorded too, so clicking it again costs no further lives.
            clickedAlready.Add(target);
            if(lifeHUD.decreaseLifes()==0){
                    Debug.Log("end game bad!");


                CancelInvoke();
                canClick = false;

                // Stops every remaining fish tween, so none finishes and calls destroyFish while
                // the game ends.
                for(int i = 0; i < fishOnStage.Count; i ++)
				{
					fishOnStage[i].transform.DOKill();
				}

                die(STATUS.BAD);
            }else{
            Debug.Log("bad click");

            sManager.Play(badFXClip);



            // Shakes the fish for 0.3 seconds with strength 30, vibrato 10 and randomness 50,
            // fading out.
            target.transform.DOShakeRotation(
                    0.3f,
                   30,
                    10,
                    50,
                    true
                );
                }
        }
    }
    }

    void back(GameObject target){


        GameObject efec = Instantiate(effect);
        efec.transform.position = target.transform.position;
        Destroy(target);
        undita.transform.DOMove(initPos2,0.15f).SetEase(Ease.Linear);

        // Waits 0.2 seconds, just past the 0.15-second return tween, so the bucket updates once
        // the rod is back.
        Invoke("showFishInBasket",0.2f);
    }

    void showFishInBasket(){
            unditaRotatePoint.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        // Catches with couner at 0, 3, 6, 9 and 12 show buckets 0 to 4; from 15 on no bucket
        // changes.
        if(couner%3==0 && couner<15){
            fishBucket[couner/3].SetActive(true);
        }
        couner++;
        // The check runs after the increment, so the twentieth catch ends the game.
        if(couner==20){
            Debug.Log("END GAME GOOD");

            CancelInvoke();
            canClick = false;
                for(int i = 0; i < fishOnStage.Count; i ++)
				{
					fishOnStage[i].transform.DOKill();
				}
            CancelInvoke();
            die(STATUS.GOOD);
        }else if (couner==5){
            // speed is the crossing duration in seconds. After the fifth catch fish spawn every 2
            // seconds and take 8.5 seconds to cross; fish already moving keep their old duration.
            CancelInvoke("sendFish");
            speed = 8.5f;
            InvokeRepeating("sendFish",0,2f);
        }else if (couner==13){
            // After the thirteenth catch fish spawn every second and take 7 seconds to cross.
            CancelInvoke("sendFish");
            speed = 7;
            InvokeRepeating("sendFish",0,1f);
        }

    }

    /// <summary>
    /// Runs when a fish reaches the far side, and removes it from the list before destroying it.
    /// </summary>
    void destroyFish(GameObject target){
        fishOnStage.Remove(target);
        Destroy(target);
    }

    void Update()
    {

    }
}
