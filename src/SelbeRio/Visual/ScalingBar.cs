/*
 * Scales the object's height to a percentage of its height at Awake, clamped to 0–100. For
 * example, 25 gives a quarter of the original y scale.
 */
using UnityEngine;

namespace SelbeRio.Visual
{
	public class ScalingBar : MonoBehaviour
	{
		private Vector3 fullScale;
		private float _precentage = 100f;

		void Awake()
		{
			this.fullScale = this.transform.localScale;
		}

		public float precentage
		{
			get
			{
				return this._precentage;
			}
			set
			{
				this._precentage = Mathf.Clamp(value, 0f, 100f);
				this.transform.localScale = new Vector3(this.fullScale.x, this.fullScale.y * this._precentage / 100f, this.fullScale.z);
			}
		}
	}
}
