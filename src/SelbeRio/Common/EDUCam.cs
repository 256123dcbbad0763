/*
 * Provides one shared EDUCam that reports the mouse position in screen pixels. Instance reuses an
 * EDUCam already in the scene, or creates a persistent one when none is found.
 */
using UnityEngine;

namespace SelbeRio.Common
{
	public class EDUCam : MonoBehaviour
	{
		private static EDUCam _instance;

		public static EDUCam Instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = FindObjectOfType<EDUCam>();
				}
				if(_instance == null)
				{
					GameObject holder = new GameObject("EDUCam");
					DontDestroyOnLoad(holder);
					_instance = holder.AddComponent<EDUCam>();
				}
				return _instance;
			}
		}

		public Vector3 mousePosition
		{
			get
			{
				return Input.mousePosition;
			}
		}
	}
}
