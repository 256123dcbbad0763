/*
 * On Start, assigns this object's Renderer to the named sorting layer.
 */
using UnityEngine;

namespace SelbeRio.Visual
{
	public class RendererLayer : MonoBehaviour
	{
		public string sortingLayer;

		void Start()
		{
			this.GetComponent<Renderer>().sortingLayerName = this.sortingLayer;
		}
	}
}
