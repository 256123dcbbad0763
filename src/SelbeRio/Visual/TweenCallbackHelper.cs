/*
 * Forwards the string given to dispatchTweenEventString to every TweenEventString subscriber. With
 * no subscribers, the call does nothing.
 */
using UnityEngine;

namespace SelbeRio.Visual
{
	public class TweenCallbackHelper : MonoBehaviour
	{
		public delegate void TweenStringDelegate(string argument);
		public event TweenStringDelegate TweenEventString;

		public void dispatchTweenEventString(string argument)
		{
			if(this.TweenEventString != null)
			{
				this.TweenEventString(argument);
			}
		}
	}
}
