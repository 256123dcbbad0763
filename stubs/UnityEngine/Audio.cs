// Stand-in for the engine's audio (UnityEngine: AudioClip, AudioSource); nothing is heard, playback only keeps time; not the engine's code.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public readonly float length;
		/// <summary>
		/// Unity's AudioClip has no public constructor, since clips come from AudioClip.Create or
		/// assets; this stub sets name and length directly.
		/// </summary>
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float m_Time;

		public float time { get { return m_Time; } set { m_Time = clip == null ? 0f : Mathf.Clamp(value, 0f, clip.length); } }
		public bool isPlaying { get { return playing && !paused; } }

		public void Play()
		{
			if (clip == null) return;
			if (!paused) m_Time = playing ? 0f : m_Time;
			playing = true;
			paused = false;
		}
		public void Pause() { if (playing) paused = true; }
		public void Stop()
		{
			playing = paused = false;
			m_Time = 0f;
		}

		internal override void OnEngineEnable(bool on) { if (!on) Stop(); }

		internal override void OnEngineFrame(float dt)
		{
			if (!playing || paused || clip == null) return;
			m_Time += dt;
			if (m_Time < clip.length) return;
			if (loop && clip.length > 0f) m_Time %= clip.length;
			else { playing = false; m_Time = 0f; }
		}
	}
}
