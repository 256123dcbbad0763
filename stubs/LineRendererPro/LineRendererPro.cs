// Stand-in for the line plug-in's LineRendererPro component (TheKnightsOfUnity.LineRendererPro): keeps its points, draws nothing; not the plug-in's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TheKnightsOfUnity.LineRendererPro
{
	public class LineRendererPro : MonoBehaviour
	{
		[Serializable]
		public class LinePoint
		{
			public Vector3 position;

			public LinePoint(Vector3 position, float width, Color color, int segments)
			{
				this.position = position;
			}
		}

		public List<LinePoint> linePoints = new List<LinePoint>();

		public void SetDirty()
		{
		}
	}
}
