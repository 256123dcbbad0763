/*
 * Reports a failed attempt to WoodRotate when any collider enters this trigger while
 * reference.canCheck is set.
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


public class SlippedOut : MonoBehaviour {

    public WoodRotate reference;

	// Use this for initialization
	void Start () {
			
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        
        if (reference.canCheck)
        {
            Debug.Log("wood is out");
            // Clearing canCheck before badEnd makes each attempt fail at most once, until
            // WoodRotate sets the flag again in back.
            reference.canCheck = false;
            reference.badEnd();
        }

    }
	
	// Update is called once per frame
	void Update () {
	}
}
