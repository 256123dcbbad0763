/*
 * Checks that the RandomEffect scene starts with no particle effect playing. Sampled six times
 * about a second apart, it must always have exactly one playing, and more than one distinct effect
 * must be seen overall.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class RandomEffectTests
	{
		[Fact]
		public void OneEffectPlaysAtEachIntervalTheOthersStopped()
		{
			Play.Scene("RandomEffect");
			ParticleSystem[] effects = Object.FindObjectOfType<RandomEffect>().effects;
			Assert.DoesNotContain(effects, e => e.isPlaying);
			HashSet<string> played = new HashSet<string>();
			for (int i = 0; i < 6; i++) {
				Play.Do("wait 1.05");
				ParticleSystem[] playing = effects.Where(e => e.isPlaying).ToArray();
				Assert.Single(playing);
				played.Add(playing[0].name);
			}
			Assert.True(played.Count > 1);
		}
	}
}
