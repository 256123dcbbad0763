/*
 * Checks that the bird stays at (-4, 0, 0) before start, then moves at 4 tilted 45 degrees, and
 * that clicking close doesn't make it flap while clicking the bird does.
 */
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class FlappyCharTests
	{
		[Fact]
		public void FrozenWhileDeadThenClicksFlapExceptOnTheCloseButton()
		{
			Play.Scene("FlappyChar");
			GameObject bird = GameObject.Find("bird");
			Rigidbody2D body = bird.GetComponent<Rigidbody2D>();
			Play.Do("click bird", "wait 1");
			Assert.Equal(new Vector3(-4f, 0f, 0f), bird.transform.position);
			Play.Do("click start", "wait 0.5");
			Assert.Equal(4f, body.velocity.x);
			Assert.Equal(45f, body.rotation, 3);
			float falling = body.velocity.y;
			Play.Do("click close");
			Assert.True(body.velocity.y < falling);
			Play.Do("click bird");
			Assert.True(body.velocity.y > 0f);
			Assert.Equal(4f, body.velocity.x);
		}
	}
}
