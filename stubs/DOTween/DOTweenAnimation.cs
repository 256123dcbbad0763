// Stand-in for the tweening plug-in's DOTweenAnimation component (DG.Tweening), a tween set up on an object; not the plug-in's code.
using UnityEngine;

namespace DG.Tweening
{
	public enum DOTweenAnimationType { Move, Rotate, Scale }

	public class DOTweenAnimation : MonoBehaviour
	{
		public DOTweenAnimationType animationType;
		public Vector3 endValueV3;
		public float duration = 1f;
		public float delay;
		public Ease easeType = Ease.OutQuad;
		public int loops = 1;
		public LoopType loopType;

		private Tween tween;

		void Start()
		{
			switch (animationType) {
			case DOTweenAnimationType.Move:
				tween = transform.DOMove(endValueV3, duration);
				break;
			case DOTweenAnimationType.Rotate:
				tween = transform.DORotate(endValueV3, duration, RotateMode.FastBeyond360);
				break;
			default:
				tween = transform.DOScale(endValueV3, duration);
				break;
			}
			tween.SetEase(easeType).SetDelay(delay).SetLoops(loops, loopType);
		}

		public void DOKill()
		{
			if (tween != null)
				tween.Kill();
		}
	}
}
