/*
 * Spins a wheel endlessly by chaining 1.6-second turn tweens that restart themselves. Passes rock
 * or hole contacts to RollingDown.hitObstacle, turning off the obstacle's collider first so each
 * obstacle registers a single contact.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using SelbeRio.GameUtil;

public class WheelBehavior : MonoBehaviour {
	
	public RollingDown reference;

	void Start(){
		gameObject.transform.DORotate (new Vector3 (0, 0, -359), 1.6f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(againRot);
	}

	void againRot(){
		gameObject.transform.DORotate (new Vector3 (0, 0, -359), 1.6f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(againRot);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "rock" || other.gameObject.name == "hole") {
			Debug.Log ("hit Obstacle");
			other.gameObject.GetComponent<PolygonCollider2D> ().enabled = false;
			reference.hitObstacle (other.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
