/*
 * Records a freehand line while the left mouse button is held. Each frame the pointer position
 * from EDUCam.Instance becomes a world point with z set to 0. That point is appended to both lists
 * and to the LineRenderer. StopDraw ends recording, and nothing turns it back on.
 */
using System.Collections.Generic;
using UnityEngine;
using SelbeRio.Common;

namespace SelbeRio.Visual
{
	[RequireComponent(typeof(LineRenderer))]
	public class DrawLine : MonoBehaviour
	{
		public List<Vector3> pointsList = new List<Vector3>();
		public List<Vector2> colliderPoints = new List<Vector2>();

		private LineRenderer line;
		private bool drawing = true;

		void Awake()
		{
			this.line = this.GetComponent<LineRenderer>();
			this.line.positionCount = 0;
		}

		void Update()
		{
			if(!this.drawing || !Input.GetMouseButton(0))
			{
				return;
			}
			Vector3 point = Camera.main.ScreenToWorldPoint(EDUCam.Instance.mousePosition);
			point.z = 0;
			// A point equal to the last one is skipped, so holding the mouse still adds nothing.
			if(this.pointsList.Count > 0 && this.pointsList[this.pointsList.Count - 1] == point)
			{
				return;
			}
			this.pointsList.Add(point);
			this.colliderPoints.Add(point);
			this.line.positionCount = this.pointsList.Count;
			this.line.SetPosition(this.pointsList.Count - 1, point);
		}

		public void StopDraw()
		{
			this.drawing = false;
		}
	}
}
