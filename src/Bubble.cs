/*
 * Stores a destination point and the game time this component awoke.
 */
using UnityEngine;

public class Bubble : MonoBehaviour {
	public Vector3 destionation;
	public float createdTime;

	public void Awake() {
		createdTime = Time.time;
	}
}
