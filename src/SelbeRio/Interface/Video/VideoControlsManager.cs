/*
 * Shows all control elements while the mouse moves or a button is held, and hides them after
 * inputDelay seconds with no such input.
 */
using UnityEngine;
using SelbeRio.Common;

namespace SelbeRio.Interface.Video
{
	public class VideoControlsManager : MonoBehaviour
	{
		public VideoControlElement[] elements;

		//Move speed is in units/second
		public float moveSpeed = 0.5f;
		/// <summary>
		/// Seconds without input before the elements hide.
		/// </summary>
		public float inputDelay = 4f;

		[ReadOnly]
		public float lastInput;
		[ReadOnly]
		public Vector3 lastMousePosition;


		void Start()
		{
			this.lastInput = Time.time;
			this.lastMousePosition = EDUCam.Instance.mousePosition;
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		void Update()
		{
			if(EDUCam.Instance.mousePosition.x != lastMousePosition.x 
			   || EDUCam.Instance.mousePosition.y != lastMousePosition.y 
			   || EDUCam.Instance.mousePosition.z != lastMousePosition.z
			){
				this.lastInput = Time.time;
				this.lastMousePosition =  EDUCam.Instance.mousePosition;
			}

			if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)){
				this.lastInput = Time.time;
				this.lastMousePosition = EDUCam.Instance.mousePosition;
			}

			// With inputDelay 4 and the last input at 10 s, the elements show until 14 s and hide
			// after that; the showing check keeps the tweens from restarting every frame.
			if(Time.time <= lastInput + inputDelay){

				foreach(VideoControlElement element in this.elements){
					if(!element.showing)element.Show(moveSpeed);
				}
			}else{

				foreach(VideoControlElement element in this.elements){
					if(element.showing)element.Hide(moveSpeed);
				}
			}
		}
	}
}
