using DG.Tweening.Plugins.Core.PathCore;
using SelbeRio.Events;
using SelbeRio.Interface;
using SelbeRio.Sound;
using UnityEngine;

/// <summary>
/// Plays the levels in array order. The restart button rebuilds the current level, and finishing
/// the last level ends the game with die(STATUS.GOOD).
/// </summary>
public class FlowLevelManager : MainGameScript
{
    public AudioClip bg;
    [ReadOnly]
    public GameObject currentLevel;
    [ReadOnly]
    public int currentLevelIndex = 0;

    public FlowLevel[] levels;

    public GameObject restartButton;

    private SoundManager sManager;

    private SoundClip bgClip;
    // Start is called before the first frame update
    void Start()
    {
        SoundManager.reset();

        sManager = SoundManager.getInstance();

        bgClip = sManager.addSound(bg, "BACKGROUND");

        sManager.getLayerByName("BACKGROUND").Volume = 0.05f;
        sManager.Play(bgClip).loop = true;

        restartButton.GetOrAddComponent<MouseEventSystem>().MouseEvent += reloadGame;

        RenderLevel();
    }

    void reloadGame(GameObject target, MouseEventType type)
    {
        if (type == MouseEventType.DOWN)
        {
            RenderLevel();
        }
    }

    void RenderLevel()
    {
        if (currentLevel != null)
        {
            // Line objects are instantiated without a parent, so destroying the level alone would
            // leave them on screen.
            currentLevel.GetComponent<FlowLevel>().removeAllLines();
            Destroy(currentLevel);
        }
        // A fresh copy is built from the template each time, so a restart never inherits drawn
        // lines or connected flags. The template may be inactive, hence SetActive.
        currentLevel = Instantiate(levels[this.currentLevelIndex].gameObject);
        currentLevel.SetActive(true);
        currentLevel.GetComponent<FlowLevel>().LevelDone += HandleLevelDone;
    }

    void HandleLevelDone(bool ok)
    {
        // With 3 levels, index 2 is the last, and 2 + 1 == 3 ends the game.
        if (currentLevelIndex + 1 == levels.Length)
        {
            Debug.Log("End game good!");
            currentLevel.GetComponent<FlowLevel>().removeAllLines();
            this.die(STATUS.GOOD);
        }
        else
        {
            Debug.Log("End level good!");
            this.currentLevelIndex++;
            RenderLevel();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
