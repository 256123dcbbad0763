/*
 * Makes a grass piece toggleable by click. Each allowed click plays a sound and flips the piece's
 * _2dxFX_ColorRGB component. Every frame, Update copies that component's enabled state into the
 * BoxCollider2D's isTrigger flag: enabled lets objects pass through, and disabled blocks them.
 * WoodRotate gates clicks with canClick and restores the piece through backTheAlpha.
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


public class GrassBehavior : MonoBehaviour {

    public AudioClip clickFX;
    public WoodRotate reference;
    SoundManager sManager;
    SoundClip clickFXClip;

	// Use this for initialization
	void Start () {
        SoundManager.reset();
        sManager = SoundManager.getInstance();
        clickFXClip = sManager.addSound(clickFX, "SFX");
        // The handler toggles the target it receives, which here is always this grass object,
        // since it is registered only on itself.
        gameObject.GetOrAddComponent<MouseEventSystem>().MouseEvent += showOrHide;
        gameObject.GetComponent<_2dxFX_ColorRGB>().enabled = true; 	
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
	}

    void showOrHide(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.Click && reference.canClick)
        {
            sManager.Play(clickFXClip);
            if (target.GetComponent<_2dxFX_ColorRGB>().enabled)
            {
                target.GetComponent<_2dxFX_ColorRGB>().enabled = false;
            }
            else
            {
                target.GetComponent<_2dxFX_ColorRGB>().enabled = true;
            }
        }
    }

    public void backTheAlpha()
    {
        gameObject.GetComponent<_2dxFX_ColorRGB>().enabled = true; 	
    }
	
	// Update is called once per frame
	void Update () {

        // The collider is set again every frame instead of in the click handler, so re-enabling
        // the effect through backTheAlpha also restores the trigger.
        if (gameObject.GetComponent<_2dxFX_ColorRGB>().enabled)
        {
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        else
        {
            gameObject.GetComponent<BoxCollider2D>().isTrigger = false; 	
        }
	}


}
