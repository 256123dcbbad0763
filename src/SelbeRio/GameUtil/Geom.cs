/*
 * launchObj pushes an object's Rigidbody2D along the x-y direction between two points with the
 * given force; z is ignored.
 */
using UnityEngine;

namespace SelbeRio.GameUtil
{
	public static class Geom
	{
		public static void launchObj(GameObject obj, Vector3 from, Vector3 to, float force)
		{
			Vector2 direction = new Vector2(to.x - from.x, to.y - from.y).normalized;
			obj.GetComponent<Rigidbody2D>().AddForce(direction * force);
		}
	}
}
