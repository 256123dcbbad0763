/*
 * Shows at most one direct child at a time, chosen by index. Setting CurrentChildIndex deactivates
 * every other child, and Awake applies the serialized index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio.Visual
{
	public class ObjectSequence : MonoBehaviour
	{
		[SerializeField]
		private uint currentChildIndex = 0;

		void Awake()
		{
			this.CurrentChildIndex = this.currentChildIndex;
		}

		public GameObject[] children
		{
			get
			{
				List<GameObject> frames = new List<GameObject>();
				foreach(Transform child in this.transform)
				{
					frames.Add(child.gameObject);
				}
				return frames.ToArray();
			}
		}

		public uint CurrentChildIndex
		{
			get
			{
				return this.currentChildIndex;
			}
			set
			{
				this.currentChildIndex = value;
				GameObject[] frames = this.children;
				for(int i = 0; i < frames.Length; i++)
				{
					// An index at or beyond the child count hides every child, and CurrentChild
					// then throws.
					frames[i].SetActive(i == value);
				}
			}
		}

		public GameObject CurrentChild
		{
			get
			{
				return this.children[this.currentChildIndex];
			}
		}
	}
}
