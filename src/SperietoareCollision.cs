/*
 * Reacts when an object named "sageata" enters this obstacle's trigger. It shows stars just below
 * the obstacle, plays the hit sound and counts the hit on SperietoareShooter. It then either ends
 * the game at 15 hits or sends the arrow back after 0.3 s.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using SelbeRio.Sound;

public class SperietoareCollision : MonoBehaviour {
    [Header("Sound")]
    public AudioClip goodFX;
    SoundManager sManager;
    SoundClip goodFXClip;

    [Header("Game")]
    public GameObject stars;

	// Use this for initialization
	void Start () {
        SoundManager.reset ();
        sManager = SoundManager.getInstance ();
        goodFXClip = sManager.addSound (goodFX, "SFX");
	}
	
	void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name == "sageata") {
            GameObject newStars = Instantiate (stars);
            newStars.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.5f, 0);
            sManager.Play (goodFXClip);
            GameObject.Find ("SCRIPT").GetComponent<SperietoareShooter> ().obstacleOnStage.Remove (gameObject);
            // Turning off the out-of-zone check stops the arrow, which keeps flying after the hit,
            // from also being counted as a miss; arrowBack turns it on again.
            GameObject.Find ("outOfZone").GetComponent<OutOfZone> ().canCheck = false;
            gameObject.GetComponent<PolygonCollider2D> ().enabled = false;
            // Killing the move tween also drops its completion callback, so doneTween is not run
            // on this obstacle.
            gameObject.transform.DOKill ();
            gameObject.SetActive (false);
            GameObject.Find ("SCRIPT").GetComponent<SperietoareShooter> ().counter++;
            if (GameObject.Find ("SCRIPT").GetComponent<SperietoareShooter> ().counter == 15) {
                GameObject.Find ("SCRIPT").GetComponent<SperietoareShooter>().endGameGood ();
            } else {
                // The arrow is only sent back on a hit that does not end the game, because
                // endGameGood has already destroyed it.
                Invoke ("vissza", 0.3f);
            }
        }
	}
    void vissza() {
        Debug.Log ("go back");
        GameObject.Find ("SCRIPT").GetComponent<SperietoareShooter> ().arrowBack ();
        Destroy (gameObject);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
