/*
 * Empty MonoBehaviour; its Awake has no body.
 */
using UnityEngine;

namespace SelbeRio.Interface.Video
{
	public class VideoTester : MonoBehaviour
	{
	
		void Awake()
		{
		}
	}
}
