/*
 * Exercises SoundManager with clips added to named layers. A playing sound's actual volume is its
 * clip's relative volume times its layer's volume, and it follows later layer changes.
 * SoundComplete fires once after the clip length. StopAll ends every sound without raising
 * SoundComplete.
 */
using SelbeRio.Sound;
using UnityEngine;
using Xunit;

namespace Tests.Own
{
	public class SoundTests
	{
		[Fact]
		public void LayerVolumeReachesAPlayingSoundWhichCompletesAfterItsClip()
		{
			Engine.Reset();
			SoundManager manager = SoundManager.getInstance();
			SoundClip clip = manager.addSound(new AudioClip("bell", 1f), SoundLayer.SFX);
			clip.RelativeVolume = 0.5f;
			SoundLayer layer = manager.getLayerByName(SoundLayer.SFX);
			layer.Volume = 0.8f;
			AudibleSound sound = manager.Play(clip);
			int completed = 0;
			sound.SoundComplete += s => completed++;
			// 0.5 × 0.8 = 0.4, and once the layer drops to 0.2, 0.5 × 0.2 = 0.1. Both are compared
			// to four decimals.
			Assert.Equal(0.4f, sound.ActualVolume, 4);
			layer.Volume = 0.2f;
			Assert.Equal(0.1f, sound.ActualVolume, 4);
			// At 0.9 s of a 1 s clip the sound is still playing. By 1.1 s it has completed once
			// and left currentlyPlayingSounds.
			Engine.Run(0.9f);
			Assert.True(sound.isPlaying);
			Assert.Equal(0, completed);
			Engine.Run(0.2f);
			Assert.Equal(1, completed);
			Assert.False(sound.isPlaying);
			Assert.Empty(manager.currentlyPlayingSounds);
		}

		[Fact]
		public void StopAllSilencesEverySoundAndNoneCompletes()
		{
			Engine.Reset();
			SoundManager manager = SoundManager.getInstance();
			AudibleSound voice = manager.Play(manager.addSound(new AudioClip("word", 1f), SoundLayer.VOICE));
			AudibleSound music = manager.Play(manager.addSound(new AudioClip("song", 3f), SoundLayer.BACKGROUND));
			int completed = 0;
			voice.SoundComplete += s => completed++;
			music.SoundComplete += s => completed++;
			Engine.Run(0.5f);
			manager.StopAll();
			Assert.False(voice.isPlaying);
			Assert.False(music.isPlaying);
			Assert.Empty(manager.currentlyPlayingSounds);
			// Four more seconds pass both clip lengths of 1 s and 3 s, so any completion would
			// have been raised by now.
			Engine.Run(4f);
			Assert.Equal(0, completed);
		}
	}
}
