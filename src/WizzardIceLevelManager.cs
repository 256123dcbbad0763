using UnityEngine;
using SelbeRio.Interface;
using SelbeRio.Events;
using SelbeRio.Sound;

/// <summary>
/// Plays the level prefabs in array order. A failed level is rebuilt from its prefab, and finishing
/// the last one ends the game with die(STATUS.GOOD).
/// </summary>
public class WizzardIceLevelManager : MainGameScript {

	public AudioClip bg;
	private SoundManager sManager = null;
	private SoundClip bgClip = null;

	public GameObject restartButton;
	public WizzardLines[] levels;
	[ReadOnly]
	public GameObject currentLevel;
	[ReadOnly]
	public int currentLevelIndex = 0;

	// Use this for initialization
	public void Start () {

		SoundManager.reset();
		sManager = SoundManager.getInstance();

		bgClip = sManager.addSound(bg, "BACKGROUND");
		sManager.getLayerByName("BACKGROUND").Volume = .05f;
		sManager.Play(bgClip).loop = true;

		RenderLevel();
		restartButton.GetOrAddComponent<MouseEventSystem>().MouseEvent += doRestart;
	}

	private void doRestart(GameObject target, MouseEventType type)
	{
		RenderLevel();
	}

	private void RenderLevel()
	{
		// The old instance's lines are removed and the instance destroyed before the new copy is
		// made, so every retry starts from the prefab state.
		if (currentLevel != null)
		{
			currentLevel.GetComponent<WizzardLines>().removeAllLines();
			Destroy(currentLevel);
		}

		// levels must hold at least one entry. The index only advances when the current level is
		// not the last, so it stays in range.
		currentLevel = Instantiate (levels[currentLevelIndex].gameObject);
		currentLevel.SetActive(true);

		currentLevel.GetComponent<WizzardLines>().LevelDone += HandleLevelDone;
	}

	void HandleLevelDone (bool ok)
	{
		// A failure keeps currentLevelIndex, so the same level is built again.
		if (!ok)
		{
			Debug.Log("Bad end!");
			RenderLevel();
		} 
		else 
		{
			if(currentLevelIndex + 1 == levels.Length)
			{
				Debug.Log("End game good!");
				this.die(STATUS.GOOD);
			}
			else
			{
				Debug.Log("End level good!");
				currentLevelIndex += 1;
				RenderLevel();
			}
		}
	}
}
