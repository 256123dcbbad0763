/*
 * Holding space or any mouse button raises cos by 1.5 units per second, and climbing above y =
 * 107.3 ends the game as good. Two birds sweep across the screen endlessly and re-enter at random
 * heights near cos. CosHitBox reports each collision to hitCos, which hides the next fish, costs a
 * life and disables the collider for a short time. isEnd freezes input after the game ends.
 */
using UnityEngine;
using SelbeRio.Visual;
using SelbeRio.Sound;
using SelbeRio.Interface;
using DG.Tweening;

public class CosGoingUp : MainGameScript
{
    public GameObject linePos;
    public LineRenderer endLine;
    public ScalingBar bar;
    public GameObject cos, cosColl;
    public GameObject bird0,bird1,effect;
    public GameObject[] fish = new GameObject[5];
    int counter = 0;

    public AudioClip bg, goodEndFX, badFX;

    SoundManager sManager;
    SoundClip goodEndFXClip, badFXClip, bgClip;

    bool isEnd;

    public LifeHUD lifeHUD;

    void Start()
    {
                SoundManager.reset();
        sManager = SoundManager.getInstance();
        bgClip = sManager.addSound(bg, "BACKGROUND");

        goodEndFXClip = sManager.addSound(goodEndFX, "SFX");

        badFXClip = sManager.addSound(badFX, "SFX");

        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;

        sManager.Play(bgClip).loop = true;
        
        // bird0 heads left at once and bird1 heads right after a 2-second delay. Each completed
        // move calls the opposite sender, so the loop runs until DOKill stops it.
        bird0.transform.DOMove(new Vector3(-10.5f,bird0.transform.position.y,0),5f).SetEase(Ease.Linear).OnComplete(() => {
					sendBirdRight(bird0);});

        bird1.transform.DOMove(new Vector3(10.5f,bird1.transform.position.y,0),5f).SetEase(Ease.Linear).SetDelay(2).OnComplete(() => {
					sendBirdLeft(bird1);});



    }

    void sendBirdRight(GameObject curBird){
        // The constructor takes raw x, y, z, w components, not Euler angles; this value faces the
        // bird the other way from the Quaternion.identity set in sendBirdLeft.
        curBird.transform.rotation = new Quaternion(0,180,0,0);
        // The new height is cos's y plus a random offset between -2 and 6, so the birds stay near
        // the climbing cos.
        curBird.transform.position = new Vector3(curBird.transform.position.x,cos.transform.position.y+Random.Range(0f,8f)-2,0);

                curBird.transform.DOMove(new Vector3(10.5f,curBird.transform.position.y,0),5f).SetEase(Ease.Linear).OnComplete(() => {
					sendBirdLeft(curBird);});

    }

    void sendBirdLeft(GameObject curBird){
        curBird.transform.rotation = Quaternion.identity;
        curBird.transform.position = new Vector3(curBird.transform.position.x,cos.transform.position.y+Random.Range(0f,8f)-2,0);

            curBird.transform.DOMove(new Vector3(-10.5f,curBird.transform.position.y,0),5f).SetEase(Ease.Linear).OnComplete(() => {
					sendBirdRight(curBird);});

    }

    /// <summary>
    /// Each hit uses up the next fish in order, indexed by counter.
    /// </summary>
    public void hitCos(){

        Debug.Log("hit");

        GameObject efec = Instantiate(effect);
        efec.transform.position = fish[counter].transform.position;
        fish[counter].SetActive(false);
        counter++;

                if(lifeHUD.decreaseLifes()==0){

                    Debug.Log("end game bad!");
                        isEnd = true;
                        bird0.transform.DOKill();
                        bird1.transform.DOKill();
                        cosColl.GetComponent<PolygonCollider2D>().enabled = false;
                        die(STATUS.BAD);

            }else{
            Debug.Log("bad click");

            sManager.Play(badFXClip);
            // The collider is off for 1.5 seconds so one contact cannot cost several lives;
            // colBack turns it back on.
            cosColl.GetComponent<PolygonCollider2D>().enabled = false;
            Invoke("colBack",1.5f);
                }
    }

    void colBack(){
        cosColl.GetComponent<PolygonCollider2D>().enabled = true;
    }

    void endGame(){
                die(STATUS.GOOD);
    }

    void Update()
    {
        // Maps height to a percentage: y = 2.53 gives 0, and y = 2.53 + 104.768105 = 107.298105
        // gives 100.
        bar.precentage = (((cos.transform.position.y - 2.53f)*100)/104.768105f);
        endLine.SetPosition(1, linePos.transform.position);

        // && binds tighter than ||, so each input is paired with !isEnd, and no input moves cos
        // once the game has ended.
        if(Input.GetKey(KeyCode.Space) && !isEnd || Input.GetMouseButton(0) && !isEnd || Input.GetMouseButton(1) && !isEnd || Input.GetMouseButton(2) && !isEnd){

            // Scaling by deltaTime makes the climb speed independent of the frame rate.
            cos.transform.position = new Vector3(cos.transform.position.x,cos.transform.position.y+1.5f*Time.deltaTime,0);

            if(cos.transform.position.y > 107.3f){
                Debug.Log("END GAME GOOD");
                // The collider is disabled first so a bird cannot trigger hitCos after the win.
                cosColl.GetComponent<PolygonCollider2D>().enabled = false;
                isEnd = true;
                                sManager.Play(goodEndFXClip);
                bird0.transform.DOKill();
                bird1.transform.DOKill();
                bird0.SetActive(false);
                bird1.SetActive(false);
                Invoke("endGame",1.5f);


            }



        }


    }
}
