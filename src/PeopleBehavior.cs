/*
 * Forwards trigger contacts with objects named bird_black or bird_gri to RollingDown.hitObstacle
 * and ignores every other collider.
 */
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

public class PeopleBehavior : MonoBehaviour {

    public RollingDown reference;

	// Use this for initialization
	void Start () {
			
	}

    void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.name== "bird_black" || other.gameObject.name == "bird_gri")
        {
            Debug.Log("hit Obstacle");
            // The bird's PolygonCollider2D is switched off first, so that bird can't trigger this
            // again while it stays disabled.
            other.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            reference.hitObstacle(other.gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
