/*
 * Lets the player draw one stroke with the mouse and sends the moving object along it. Pressing
 * the mouse on the target or on the moving object starts a new DrawLine object. On the next button
 * release, strokes that are too short are dropped and the rest are stopped. The first stroke that
 * remains has its points passed to WizzardMover.Move. The mover's WizzardHit result is then
 * re-raised through LevelDone.
 */
using SelbeRio;
using SelbeRio.Events;
using SelbeRio.GameUtil;
using SelbeRio.Visual;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.Events;
using DG.Tweening;

public class WizzardLines : MonoBehaviour 
{   
    public GameObject target;
    public GameObject moving;
    public GameObject arrow;
    /// <summary>
    /// Set once a usable stroke reaches the mover and never cleared here, so later presses and
    /// releases are ignored.
    /// </summary>
    private bool drewLine = false;
   
    private List<GameObject> lineHolder = new List<GameObject>();

    public string layerName = "foreground5";
    /// <summary>
    /// The arrow is put back here before every punch, so the repeated shakes cannot drift it away
    /// from this spot.
    /// </summary>
    private Vector3 initPos = new Vector3(-8.16f,-3.97f,0);

    private void Start()
    {
        this.target.GetOrAddComponent<MouseEventSystem>().MouseEvent += HandleMouseEvent;
        this.moving.GetOrAddComponent<MouseEventSystem>().MouseEvent += HandleMouseEvent;
        this.moving.GetComponent<WizzardMover>().WizzardHit+=HandleWizzardHit;

        // A target named "arrow" gets its collider enabled and is shaken every 0.6 seconds; with
        // any other target the separate arrow object is hidden.
        if(target.name=="arrow")
        {
            target.gameObject.GetComponent<PolygonCollider2D>().enabled=true;
            InvokeRepeating("shakeArrow",0,0.6f);
        }
        else
        {
            arrow.SetActive(false);
        }

        
    }

    private void shakeArrow()
    {
        this.target.transform.position=initPos;
        this.target.transform.DOPunchPosition(new Vector3(-0.3f,-0.3f,0),0.3f,1,0,false);

    }
    private void HandleWizzardHit(bool ok)
    {
        if(LevelDone!=null)
            LevelDone(ok);
    }

    private void HandleMouseEvent(GameObject target, MouseEventType type)
    {
        if(type==MouseEventType.DOWN)
        {
            if(!drewLine)
            {
                // Named after the current count, e.g. with two strokes already held the new one is
                // "line2".
                GameObject lineGame = new GameObject("line"+lineHolder.Count.ToString());
                lineGame.AddComponent<DrawLine>();
                lineGame.AddComponent<RendererLayer>().sortingLayer = layerName;

                lineHolder.Add(lineGame);
            }
        }
    }

    private void Update()
    {
        if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2))
        {
            if(!drewLine)
            {   
                List<GameObject> objectsToRemove = new List<GameObject>();
                foreach(GameObject lineGame in this.lineHolder)
                {
                    // A stroke with fewer than four collider points counts as a click, not a line,
                    // and is discarded.
                    if(lineGame.GetComponent<DrawLine>().colliderPoints.Count < 4)
                    {
                        objectsToRemove.Add(lineGame);
                    }
                    else
                    {
                        lineGame.GetComponent<DrawLine>().StopDraw();
                    }
                }

                // Removal waits until after the loop because lineHolder cannot change while
                // foreach enumerates it.
                while(objectsToRemove.Count > 0)
                {
                    this.lineHolder.Remove(objectsToRemove[0]);
                    Destroy(objectsToRemove[0]);
                    objectsToRemove.RemoveAt(0);
                }

                if(lineHolder.Count > 0)
                {
                    this.drewLine=true;
                    Debug.Log("Line is done!");
                    
                    // Only the first kept stroke drives the mover, even when several survived.
                    this.moving.GetComponent<WizzardMover>().Move(lineHolder[0].GetComponent<DrawLine>().pointsList);
                }
            }
        }
    }

    /// <summary>
    /// Destroys every stroke object but leaves drewLine set.
    /// </summary>
    public void removeAllLines()
    {
        while(lineHolder.Count > 0)
        {
            Destroy(lineHolder[0]);
            this.lineHolder.RemoveAt(0);
        }
    }

    public event UnityAction<bool> LevelDone;
}
