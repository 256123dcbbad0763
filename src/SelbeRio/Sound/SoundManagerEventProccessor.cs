/*
 * An empty component with no fields or methods, so attaching it changes nothing.
 */
using UnityEngine;

namespace SelbeRio.Sound
{
	public class SoundManagerEventProccessor : MonoBehaviour
	{
	}
}
