/*
 * decreaseLifes hides the last active child icon and returns how many stay active; with three
 * active it returns 2, with none it hides nothing and returns 0.
 */
using UnityEngine;

public class LifeHUD : MonoBehaviour
{
	public int decreaseLifes()
	{
		int lifes = 0;
		GameObject lastIcon = null;
		foreach(Transform icon in this.transform)
		{
			if(icon.gameObject.activeSelf)
			{
				lifes++;
				lastIcon = icon.gameObject;
			}
		}
		if(lastIcon != null)
		{
			lastIcon.SetActive(false);
			lifes--;
		}
		return lifes;
	}
}
