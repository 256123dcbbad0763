/*
 * Slides a control between its visible and hidden positions with DOTween, using anchoredPosition
 * for a RectTransform and world position otherwise. Show and Hide first complete any running
 * tween, then ask TimeCalculator for a duration from the current position at the given speed.
 */
using UnityEngine;
using SelbeRio.Visual;
using DG.Tweening;

namespace SelbeRio.Interface.Video
{
	public class VideoControlElement : MonoBehaviour
	{
		public Vector3 visiblePosition;
		public Vector3 hiddenPosition;
		
		private Tweener moveTween;
		/// <summary>
		/// VideoControlsManager reads this so it calls Show or Hide only when the state changes.
		/// </summary>
		public bool showing = true;
		TimeCalculator tCalc;

		public void Show(float speed)
		{			
			this.killCurrent(true);
			tCalc = new TimeCalculator(visiblePosition, hiddenPosition, speed);
			showing = true;
			if(this.transform is RectTransform){
				float calcTime = tCalc.calcTime((this.transform as RectTransform).anchoredPosition, visiblePosition);
				
				moveTween = this.GetComponent<RectTransform>().DOAnchorPos(visiblePosition, calcTime).SetEase(Ease.OutSine);
				
			}else{
				float calcTime = tCalc.calcTime(this.transform.position, visiblePosition);
				moveTween = this.transform.DOMove(visiblePosition, calcTime).SetEase(Ease.OutSine);
			}
		}

		public void Hide(float speed)
		{
			tCalc = new TimeCalculator(visiblePosition, hiddenPosition, speed);
			this.killCurrent(true);
			showing = false;
			
			if(this.transform is RectTransform){
				float calcTime = tCalc.calcTime((this.transform as RectTransform).anchoredPosition, hiddenPosition);
				moveTween = this.GetComponent<RectTransform>().DOAnchorPos(hiddenPosition, calcTime).SetEase(Ease.OutSine);
				
			}else{
				float calcTime = tCalc.calcTime(this.transform.position, hiddenPosition);
				moveTween = this.transform.DOMove(hiddenPosition, calcTime).SetEase(Ease.OutSine);
			}		
		}

		/// <summary>
		/// Kill(true) leaves the old tween at its end value before the new one starts; exceptions
		/// from Kill are ignored.
		/// </summary>
		void killCurrent(bool complete)
		{
			try{
				moveTween.Kill(complete);
			}catch{}
		}
	}
	
}
