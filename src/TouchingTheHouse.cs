/*
 * Scores a success when a collider enters this trigger while WoodRotate's canCheck is set. The
 * entering object is destroyed, the effect prefab is spawned at this position, the counter
 * advances and goodEnd runs.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using DG.Tweening;
using SelbeRio.GameUtil;
using SelbeRio.Utils;
using SelbeRio.Visual;
using SelbeRio.ScreenManageSystem;
using SelbeRio.AnalyticsSystem;
using SelbeRio.Events;
using SelbeRio.GameData;
using SelbeRio.Interface;


public class TouchingTheHouse : MonoBehaviour {

    public GameObject effect;
    public WoodRotate reference;
    public SpriteRenderer white;

	// Use this for initialization
	void Start () {
			
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (reference.canCheck)
        {
            Destroy(other.gameObject);
            GameObject o = Instantiate(effect);
            o.transform.position = gameObject.transform.position;
            Debug.Log("endRound");
            // counter is raised before goodEnd, which reads it to decide whether the last level
            // has been reached.
            reference.counter++;
            reference.canCheck = false;
            reference.goodEnd();
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
