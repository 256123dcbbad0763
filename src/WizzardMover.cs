/*
 * Moves the wizard along a drawn path and reports whether it reached a valid target. Move tweens
 * the transform through the points, and reaching the end without a trigger costs a life. Touching
 * "arrow" or "personajele" plays the good sound and raises WizzardHit(true) after 1.5 seconds. Any
 * other contact shows the particle effect, costs a life, and raises WizzardHit(false) when the
 * effect ends. Losing the last life calls die(STATUS.BAD).
 */
using DG.Tweening.Plugins.Options;
using SelbeRio.Events;
using SelbeRio.GameUtil;
using SelbeRio.Sound;
using SelbeRio.Visual;
using SelbeRio.Interface;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class WizzardMover : MainGameScript
{    
    public ParticleSystemCleaner effect;
    public SpriteRenderer sRenderer;

    public  AudioClip goodFX;
    public AudioClip badFX;

    private TimeCalculator tCalc = new TimeCalculator(Vector3.zero, Vector3.up, 0.7f);

    public LifeHUD lifeHUD;
    private SoundManager sManager;
    private SoundClip goodFXClip;
    private SoundClip badFXClip;

    public void Start()
    {
        // The manager is reset before both clips are added, so Start must run before any Play
        // call.
        SoundManager.reset();
        this.sManager = SoundManager.getInstance();
        this.goodFXClip = sManager.addSound(goodFX , "SFX");
        this.badFXClip = sManager.addSound(badFX , "SFX");
    }

    public void Move(List<Vector3> points)
    {
        sRenderer.sortingLayerName = "foregorund3";
        // The duration comes from the current position and the last point, so points must not be
        // empty.
        this.transform.DOPath(points.ToArray(), tCalc.calcTime(this.transform.position, points[points.Count-1]), PathType.CatmullRom, PathMode.TopDown2D, 5).SetEase(Ease.Linear).OnComplete(doneMoving);
    }
    
    private void doneMoving()
    {
        this.sRenderer.enabled=false;

        this.sManager.Play(badFXClip);

        Debug.Log("Bad end!");
        if(lifeHUD.decreaseLifes() == 0)
        {
            Debug.Log("end game bad!");
            die(STATUS.BAD);
        }
        else
        {
            Debug.Log("bad click");
            if (WizzardHit != null)
                WizzardHit(false);
        }
    }

    void OnTriggerEnter2D(Collider2D other) 
    {
        // Killing the path tween here stops doneMoving from also running after a contact.
        this.transform.DOKill();

        if(other.gameObject.name=="arrow" || other.gameObject.name =="personajele")
        {
            this.sManager.Play(goodFXClip);
            other.gameObject.GetComponent<PolygonCollider2D>().enabled=false;
            Invoke("hitGood",1.5f);
        }
        else
        {
            this.sRenderer.enabled=false;
            this.effect.gameObject.SetActive(true);
            // In this branch, WizzardHit(false) waits until the particle effect reports it has
            // finished.
            effect.ParticleSystemDone+= HandleParticleSystemDone;

            this.sManager.Play(badFXClip);

            Debug.Log("Bad end!");
            if(lifeHUD.decreaseLifes() == 0)
            {
                Debug.Log("end game bad!");
                die(STATUS.BAD);
            }
            else
            {
                Debug.Log("bad click");
            }
        }
    }

    private void hitGood()
    {
        if (WizzardHit != null)
            WizzardHit(true);
    }

    public event UnityAction<bool> WizzardHit;

    private void HandleParticleSystemDone(ParticleSystemEvent target)
    {
        if (WizzardHit != null)
            WizzardHit(false);
    }
}
