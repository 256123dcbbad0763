// Stand-in for the engine's audio (UnityEngine: AudioClip, AudioSource); nothing is heard, playback only keeps time; not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake = true;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float m_Time;
		[NonSerialized] readonly List<float> oneShots = new List<float>();

		public float time { get { return m_Time; } set { m_Time = clip == null ? 0f : Mathf.Clamp(value, 0f, clip.length); } }
		public bool isPlaying { get { return playing && !paused || oneShots.Count > 0; } }

		public void Play()
		{
			if (clip == null) return;
			if (!paused) m_Time = playing ? 0f : m_Time;
			playing = true;
			paused = false;
		}
		public void Pause() { if (playing) paused = true; }
		public void UnPause() { paused = false; }
		public void Stop()
		{
			playing = paused = false;
			m_Time = 0f;
			oneShots.Clear();
		}
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShots.Add(c.length); }

		internal override void OnEngineEnable(bool on)
		{
			if (!on) Stop();
			else if (playOnAwake && clip != null && !playing) Play();
		}

		internal override void OnEngineFrame(float dt)
		{
			for (int i = oneShots.Count - 1; i >= 0; i--)
				if ((oneShots[i] -= dt * pitch) <= 0f) oneShots.RemoveAt(i);
			if (!playing || paused || clip == null) return;
			m_Time += dt * pitch;
			if (m_Time < clip.length) return;
			if (loop && clip.length > 0f) m_Time %= clip.length;
			else { playing = false; m_Time = 0f; }
		}
	}
}
