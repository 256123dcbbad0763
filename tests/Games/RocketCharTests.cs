/*
 * Plays the RocketChar scene while recording its trigger and hit events by the other object's
 * name. It then checks the order of contacts, that two quick jump clicks give a bounded upward
 * speed, and that the right and left keys stop the rocket near x = ±2.
 */
using System.Collections.Generic;
using SelbeRio.Characters;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class RocketCharTests
	{
		[Fact]
		public void ContactsReachItsEventsJumpsAreCappedAndKeysKeepItWithinBounds()
		{
			Play.Scene("RocketChar");
			RocketChar rocket = Object.FindObjectOfType<RocketChar>();
			List<string> contacts = new List<string>();
			rocket.RocketCharTriggered += (r, other) => contacts.Add("trigger " + other.name);
			rocket.RocketCharHit += (r, other, hit) => contacts.Add("hit " + other.name);
			Play.Do("wait 0.5");
			Assert.Equal(new[] { "hit ground" }, contacts);
			Assert.True(rocket.body.velocity.y < 0f);
			// The second click comes 0.05 s after the first. A y speed still within 9 to 10 shows
			// that the two jumps do not add up.
			Play.Do("click jump", "wait 0.05", "click jump");
			Assert.InRange(rocket.body.velocity.y, 9f, 10f);
			Play.Do("wait 0.6");
			Assert.Equal(new[] { "hit ground", "trigger star" }, contacts);
			// RightArrow and D alternate so both bindings are used. The x range asserted after
			// each loop shows that movement stops at each edge.
			for (int i = 0; i < 20; i++)
				Play.Do(i % 2 == 0 ? "key RightArrow" : "key D");
			Assert.InRange(rocket.transform.position.x, 1.8f, 2f);
			for (int i = 0; i < 40; i++)
				Play.Do(i % 2 == 0 ? "key LeftArrow" : "key A");
			Assert.InRange(rocket.transform.position.x, -2f, -1.8f);
		}
	}
}
