/*
 * Runs a bubble-merging round. A repeating timer spawns bubbles at the bottom edge and sends each
 * one to a random free spot. The player taps two bubbles with the same child index to fuse them
 * into one bubble of the next index. A matched pair tweens toward each other, and Update swaps
 * them for the merged bubble once they meet halfway. Each index-4 bubble flies to the next slot in
 * a right-hand column and reveals a wheel; after six, checkLast ends the round with a win, while
 * reaching maxBubbles at a spawn tick ends it with a loss.
 */
using DG.Tweening;
using SelbeRio.Events;
using SelbeRio.GameUtil;
using SelbeRio.Visual;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BubbleMatch : SelbeRio.Interface.MainGameScript {

    /// <summary>
    /// Spawn x is drawn from this range along the bottom edge at START_Y.
    /// </summary>
    private const float MIN_START_X = -6.81237f;
    private const float MAX_START_X = 2.93f;
    private const float START_Y = -7.06f;
    /// <summary>
    /// Drift targets are drawn from the rectangle bounded by the MIN/MAX_TARGET constants.
    /// </summary>
    private const float MIN_TARGET_Y = -3.94f;
    private const float MAX_TARGET_Y = 4.088099f;
    private const float MIN_TARGET_X = -8.071472f;
    private const float MAX_TARGET_X = 4.27f;
    private const float FINAL_SCALE = 0.8125f;
    /// <summary>
    /// Number of index-4 bubbles needed to win; finalPositions and wheels are indexed up to this
    /// count minus one, so both need at least six entries.
    /// </summary>
    private const int BUBBLES_TO_COLLECT = 6;

    /// <summary>
    /// Collection slots in one column at x 6.77, stepping down 1.806 per slot, filled in order by
    /// currentGoodIndex.
    /// </summary>
    private Vector3[] finalPositions = new Vector3[6]{
        new Vector3(6.77f, 4.48f, 0),
        new Vector3(6.77f, 2.674f, 0),
        new Vector3(6.77f, 0.868f, 0),
        new Vector3(6.77f, -0.9380002f, 0),
        new Vector3(6.77f, -2.744f, 0),
        new Vector3(6.77f, -4.55f, 0)
    };

    /// <summary>
    /// Matched pairs that are still moving toward each other; Update merges each pair and removes
    /// it once the pair is halfway.
    /// </summary>
    public List<BubbleMatch.BubblePair> pairsToCheck = new List<BubbleMatch.BubblePair>();
    public float addBubbleInterval = 3;
    public float bubbleSpeed = 5;
    /// <summary>
    /// Two bubble destinations closer than this are treated as colliding by shouldMove.
    /// </summary>
    public float minDistanceBetween2 = 0.4f;
    /// <summary>
    /// Loss threshold, checked by addBubble before each spawn.
    /// </summary>
    public int maxBubbles = 25;

    public AudioClip bg;
    public AudioClip goodFX;
    public AudioClip badFX;
    public AudioClip clickFX;
    /// <summary>
    /// Count of bubbles already collected, which is also the index of the next free slot and wheel.
    /// </summary>
    private int currentGoodIndex = 0;

    public GameObject bubblePrefab;

    public List<Bubble> bubbles = new List<Bubble>();

    public GameObject ZappPrefab;

    public ObjectSequence[] wheels;

    public GameObject sparkleGoodWheelPrefab;

    /// <summary>
    /// Slot 0 holds the first tapped bubble and slot 1 the second; a bubble counts as selected
    /// while its current child carries a _2dxFX_ColorRGB.
    /// </summary>
    private SelbeRio.Visual.ObjectSequence[] selectedBubbles = new SelbeRio.Visual.ObjectSequence[2];
    private bool hardMode = false;
    /// <summary>
    /// Times the pair and collection tweens; moveBubble builds its own calculator from bubbleSpeed.
    /// </summary>
    private TimeCalculator timeCalc = new TimeCalculator(5, 2);
    private bool canClick = true;
    private SelbeRio.GameUtil.Randomizer wheelRandom;
    private SelbeRio.Sound.SoundManager sManager;
    private SelbeRio.Sound.SoundClip goodFXClip;
    private SelbeRio.Sound.SoundClip badFXClip;
    private SelbeRio.Sound.SoundClip clickFXClip;
    private SelbeRio.Sound.SoundClip bgClip;
    /// <summary>
    /// Set on the sixth collection, after which Update does nothing.
    /// </summary>
    private bool isEnd = false;

    /// <summary>
    /// One matched pair and the tweens carrying the two bubbles together; when isFinal is set, the
    /// merge spawns child index 8 and leaves the new bubble out of the live list.
    /// </summary>
    [Serializable]
    public struct BubblePair {
        public SelbeRio.Visual.ObjectSequence bubble1;
        public SelbeRio.Visual.ObjectSequence bubble2;
        public Tweener tween1;
        public Tweener tween2;
        public bool isFinal;

        public BubblePair(SelbeRio.Visual.ObjectSequence b1, SelbeRio.Visual.ObjectSequence b2, Tweener t1, Tweener t2) {
            this.bubble1 = b1;
            this.bubble2 = b2;
            this.tween1 = t1;
            this.tween2 = t2;
            this.isFinal = false;
        }
    }

    /// <summary>
    /// Resets the sound manager before registering the clips, then starts the background clip
    /// looping at layer volume 0.05.
    /// </summary>
    private void Start() {
        SelbeRio.Sound.SoundManager.reset();
        this.sManager = SelbeRio.Sound.SoundManager.getInstance();
        this.bgClip = sManager.addSound(this.bg, "BACKGROUND");
        this.goodFXClip = sManager.addSound(this.goodFX, "SFX");
        this.badFXClip = sManager.addSound(this.badFX, "SFX");
        this.clickFXClip = sManager.addSound(this.clickFX, "SFX");
        this.sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
        this.sManager.Play(this.bgClip).loop = true;
        // Indices drawn from the first wheel's children are applied to every wheel.
        wheelRandom = new Randomizer(this.wheels[0].children, false);
        foreach (ObjectSequence seq in wheels) {
            seq.CurrentChildIndex = (uint)wheelRandom.getRandom(false);
        }
        // Spawning starts at once and repeats every addBubbleInterval seconds.
        InvokeRepeating("addBubble", 0.0f, addBubbleInterval);            
    }

    private void addBubble() {
        // The limit is checked before spawning: with maxBubbles 25, the tick that finds 25 live
        // bubbles ends the round instead of adding a 26th. Matched and collected bubbles have
        // already left the list, so they do not count.
        if (bubbles.Count >= maxBubbles) {
            // Stops every tween and strips the click components so nothing moves or responds after
            // the loss.
            DOTween.KillAll();
            Debug.Log("End game bad!");
            foreach (Bubble bubble in bubbles) {
                if (bubble.GetComponent<MouseEventSystem>() != null) {
                    Destroy(bubble.GetComponent<MouseEventSystem>());
                }
            }
            this.CancelInvoke();
            this.die(STATUS.BAD);
            return;
        }
        // New bubbles start at child index 0, the lowest level.
        GameObject bubbleObj = Instantiate(bubblePrefab);
        bubbleObj.name = "bubble" + bubbles.Count;
        Vector3 startPosition = new Vector3(UnityEngine.Random.Range(MIN_START_X, MAX_START_X), START_Y);
        uint index = 0;
        bubbleObj.GetComponent<SelbeRio.Visual.ObjectSequence>().CurrentChildIndex = index;
        bubbleObj.transform.position = startPosition;
        // moveBubble runs before the bubble joins bubbles, so its target is compared only with the
        // other bubbles' destinations.
        moveBubble(bubbleObj);
        // Endless sideways wobble on the visible child, separate from the root; tweens killed on
        // the root transform leave it running.
        bubbleObj.GetComponent<SelbeRio.Visual.ObjectSequence>().CurrentChild.transform.DOShakePosition(10, new Vector3(0.1f, 0), 1, 90, false, true).SetEase(Ease.Linear).SetLoops(-1);
        bubbleObj.AddComponent<MouseEventSystem>().MouseEvent += bubbleClick;
        bubbles.Add(bubbleObj.GetComponent<Bubble>());
    }

    /// <summary>
    /// Rerolls a target inside the target rectangle until shouldMove reports it free, records it as
    /// the bubble's destination, and tweens there over calcTime's duration.
    /// </summary>
    private void moveBubble(GameObject bubble) {
        TimeCalculator timeCalc = new TimeCalculator(10, bubbleSpeed);
        Vector3 target = Vector3.zero;
        bool freeTarget = false;
        while (!freeTarget) {
            target = new Vector3(UnityEngine.Random.Range(MIN_TARGET_X, MAX_TARGET_X), (UnityEngine.Random.Range(MIN_TARGET_Y, MAX_TARGET_Y)));
            freeTarget = !this.shouldMove(target);
        }
        bubble.GetComponent<Bubble>().destionation = target;
        bubble.transform.DOMove(target, timeCalc.calcTime(bubble.transform.position, target));
    }

    /// <summary>
    /// Returns true when any live bubble's destination lies within minDistanceBetween2: with 0.4, a
    /// destination at (0,0) blocks a target at (0.3,0) but not one at (0.5,0).
    /// </summary>
    private bool shouldMove(Vector3 targetPosition) {
        foreach (Bubble other in bubbles) {
            if (Vector3.Distance(other.destionation, targetPosition) < minDistanceBetween2) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles mouse-down only, and only while canClick is set. The tint doubles as the selection
    /// flag: an untinted bubble gets tinted and fills slot 0, or fills slot 1 and triggers doCheck.
    /// Tapping a tinted bubble untints it and empties slot 0.
    /// </summary>
    private void bubbleClick(GameObject myTarget, MouseEventType type) {
        if (type == MouseEventType.onMouseDown) {
            if (!this.canClick) {
                return;
            } 
            var objSequence = myTarget.GetComponent<ObjectSequence>();
            var shader = objSequence.CurrentChild.GetComponent<_2dxFX_ColorRGB>();
            this.sManager.Play(this.clickFXClip);
            if (shader == null) {
                shader = objSequence.CurrentChild.AddComponent<_2dxFX_ColorRGB>();
                shader._ColorR = -1.0f;
                shader._ColorG = 0.04f;
                shader._ColorB = -1.0f;
                if (this.selectedBubbles[0] == null) {
                    this.selectedBubbles[0] = objSequence;
                }
                else {
                    this.selectedBubbles[1] = objSequence;
                    this.doCheck();
                }
            }
            else {
                this.selectedBubbles[0] = null;
                Destroy(shader);
            }
        }
    }

    /// <summary>
    /// Removes both tints, then compares child indices. A mismatch only plays badFX; either way the
    /// selection resets at the end.
    /// </summary>
    private void doCheck() {
        var obj1 = this.selectedBubbles[0];
        var obj2 = this.selectedBubbles[1];
        
        Destroy(obj1.CurrentChild.GetComponent<_2dxFX_ColorRGB>());
        Destroy(obj2.CurrentChild.GetComponent<_2dxFX_ColorRGB>());
        this.canClick = false;
        if (obj1.CurrentChildIndex == obj2.CurrentChildIndex) {
            // On a match the pair loses its click handlers, is drawn above the others, and stops
            // drifting. It also leaves bubbles, so spawning and spacing ignore it, and is queued
            // in pairsToCheck for Update.
            Destroy(obj1.gameObject.GetComponent<MouseEventSystem>());
            Destroy(obj2.gameObject.GetComponent<MouseEventSystem>());
            obj1.CurrentChild.GetComponent<SpriteRenderer>().sortingOrder = 1;
            obj2.CurrentChild.GetComponent<SpriteRenderer>().sortingOrder = 1;
            DOTween.Kill(obj1.gameObject.transform);
            DOTween.Kill(obj2.gameObject.transform);
            Vector3 tmp = obj1.transform.position;
            Vector3 tmp2 = obj2.transform.position;
            bubbles.Remove(obj1.GetComponent<Bubble>());
            bubbles.Remove(obj2.GetComponent<Bubble>());
            // Both tweens share one duration and are linear, so at half that time the bubbles sit
            // at the midpoint between their start positions.
            var time = timeCalc.calcTime(tmp, tmp2);
            var tween1 = obj1.gameObject.transform.DOMove(tmp2, time).SetEase(Ease.Linear);
            var tween2 = obj2.gameObject.transform.DOMove(tmp, time).SetEase(Ease.Linear);
            this.pairsToCheck.Add(new BubblePair(obj1, obj2, tween1, tween2));
            this.canClick = true;
        }
        else {
            this.canClick = true;
            Debug.Log("bad click");
            this.sManager.Play(this.badFXClip);
        }
        this.selectedBubbles = new ObjectSequence[2];
    }

    private void Update() {
        if (isEnd) {
            return;
        }
        // Ctrl+H or four touches switches to hard mode once, restarting the spawn timer at 1.2
        // seconds.
        if (!hardMode) {
            if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.H) || Input.touchCount == 4) {
                hardMode = true;
                addBubbleInterval = 1.2f;
                CancelInvoke("addBubble");
                InvokeRepeating("addBubble", 0.0f, addBubbleInterval);
            }
        }
        // Index 4 is the top merge level. Such bubbles fly and shrink to the next slot and reveal
        // its wheel, and are dropped from bubbles after the loop, since a List cannot change
        // during its foreach.
        var goodBubles = new List<Bubble>();
        foreach (Bubble b in bubbles) {
            var a = b.gameObject.GetComponent<ObjectSequence>();
            var currentId = a.CurrentChildIndex;
            if (currentId == 4) {
                goodBubles.Add(b);
                Debug.Log("Found a final bubble!");
                var time = timeCalc.calcTime(b.transform.position, finalPositions[currentGoodIndex]);
                // The callback reads the field currentGoodIndex when the tween completes, not when
                // it was created.
                b.transform.DOMove(finalPositions[currentGoodIndex], time).SetEase(Ease.Linear).OnComplete(delegate {
                    this.checkLast(currentGoodIndex);
                });
                b.transform.DOScale(FINAL_SCALE, time).SetEase(Ease.Linear);
                this.wheels[currentGoodIndex].gameObject.SetActive(true);
                Instantiate(sparkleGoodWheelPrefab, this.wheels[currentGoodIndex].transform.position, new Quaternion());
                currentGoodIndex++;
                // On the sixth collection b is still in bubbles, so the kill loop also stops its
                // move and scale. The tweens after the loop restart them toward the last slot, and
                // their completion calls checkLast.
                if (currentGoodIndex == BUBBLES_TO_COLLECT) {
                    foreach (Bubble bubble in bubbles) {
                        DOTween.Kill(bubble.GetComponent<ObjectSequence>().CurrentChild.transform);
                        DOTween.Kill(bubble.transform);
                    }
                    this.CancelInvoke();
                    this.isEnd = true;
                    b.transform.DOMove(finalPositions[currentGoodIndex - 1], time).SetEase(Ease.Linear).OnComplete(delegate {
                        this.checkLast(currentGoodIndex - 1);
                    });
                    b.transform.DOScale(FINAL_SCALE, time);
                    foreach (Bubble bubble in bubbles) {
                        if (bubble.GetComponent<MouseEventSystem>() != null) {
                            Destroy(bubble.GetComponent<MouseEventSystem>());
                        }
                    }
                    break;
                }
            }
        }
        foreach (Bubble b in goodBubles) {
            bubbles.Remove(b);
        }
        var toRemove = new List<BubbleMatch.BubblePair>();
        // A pair merges once either tween passes half of tween1's duration. Bubbles from (0,0) and
        // (2,0) meet at (1,0), where the merged bubble spawns with bubble1's index plus one.
        foreach (BubbleMatch.BubblePair pair in pairsToCheck) {
            if (pair.tween1.Elapsed() >= pair.tween1.Duration() / 2 || pair.tween2.Elapsed() >= pair.tween1.Duration() / 2) {
                Debug.Log(pair.isFinal);
                var pos = pair.bubble1.gameObject.transform.position;
                uint index;
                if (!pair.isFinal) {
                    index = pair.bubble1.CurrentChildIndex + 1;
                }
                else {
                    index = 8;
                }
                DOTween.Kill(pair.bubble1.transform);
                DOTween.Kill(pair.bubble2.transform);
                bubbles.Remove(pair.bubble1.GetComponent<Bubble>());
                bubbles.Remove(pair.bubble2.GetComponent<Bubble>());
                toRemove.Add(pair);
                Instantiate(ZappPrefab, pos, new Quaternion());
                Debug.Log("Should unite 2 bubbles");
                GameObject bubbleObj = Instantiate(bubblePrefab);
                bubbleObj.name = "bubble" + bubbles.Count;
                bubbleObj.GetComponent<SelbeRio.Visual.ObjectSequence>().CurrentChildIndex = index;
                bubbleObj.transform.position = pos;
                if (!pair.isFinal) {
                    bubbleObj.GetComponent<SelbeRio.Visual.ObjectSequence>().CurrentChild.transform.DOShakePosition(10, new Vector3(0.1f, 0), 1, 90, false, true).SetEase(Ease.Linear).SetLoops(-1);
                    // The merged bubble stays where it spawned if that point is free; otherwise it
                    // drifts to a new target.
                    if (shouldMove(pos)) {
                        moveBubble(bubbleObj);
                    }
                    else {
                        bubbleObj.GetComponent<Bubble>().destionation = pos;
                    }
                    // Index-4 results get no click handler; the next Update sends them to the
                    // column.
                    if (index < 4) {
                        bubbleObj.AddComponent<MouseEventSystem>().MouseEvent += bubbleClick;
                    }
                    bubbles.Add(bubbleObj.GetComponent<Bubble>());
                }
            }
        }
        // The pair is destroyed after the loop, since pairsToCheck cannot change during its
        // foreach; goodFX plays once per merged pair.
        foreach (var obj in toRemove) {
            pairsToCheck.Remove(obj);
            Destroy(obj.bubble1.gameObject);
            Destroy(obj.bubble2.gameObject);
            this.sManager.Play(this.goodFXClip);
        }
    }

    /// <summary>
    /// Acts only once the sixth collection has set isEnd and stops all remaining tweens before
    /// reporting the win; calls made earlier do nothing.
    /// </summary>
    private void checkLast(int index) {
        if (this.currentGoodIndex == BUBBLES_TO_COLLECT && this.isEnd) {
            foreach (Bubble bubble in bubbles) {
                DOTween.Kill(bubble.GetComponent<SelbeRio.Visual.ObjectSequence>().CurrentChild.transform);
                DOTween.Kill(bubble.transform);
            }
            Debug.Log("End game good!");
            DOTween.KillAll();
            this.die(STATUS.GOOD);
        }
    }
}
