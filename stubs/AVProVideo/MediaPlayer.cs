// Stand-in for the video plug-in (RenderHeads.Media.AVProVideo): a player whose videos run on the engine's clock for a length written in the file; not the plug-in's code.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RenderHeads.Media.AVProVideo
{
	public enum ErrorCode { None, LoadFailed }

	public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
	{
		public enum EventType { ReadyToPlay, FirstFrameReady, FinishedPlaying, Error }
	}

	public class DisplayUGUI : Graphic
	{
	}

	public class BaseMediaPlayer
	{
		internal bool open;
		internal bool playing;
		internal bool finished;
		internal float durationMs;
		internal float timeMs;
		private float volume = 1f;

		public void Play()
		{
			if (open && !finished)
				playing = true;
		}

		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
		public bool IsPlaying() { return playing; }
		public void SetVolume(float volume) { this.volume = volume; }
		public float GetDurationMs() { return durationMs; }
		public float GetCurrentTimeMs() { return timeMs; }

		public void Seek(float timeMs)
		{
			if (!open)
				return;
			this.timeMs = Mathf.Clamp(timeMs, 0f, durationMs);
			finished = false;
		}

		public void CloseVideo()
		{
			open = playing = finished = false;
			durationMs = timeMs = 0f;
		}
	}

	public class MediaPlayer : MonoBehaviour
	{
		public enum FileLocation { AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder }

		private MediaPlayerEvent events;
		private BaseMediaPlayer player;
		private bool pendingReady;
		private bool pendingError;
		private bool autoPlay;

		public MediaPlayerEvent Events { get { return events ?? (events = new MediaPlayerEvent()); } }

		public BaseMediaPlayer Player { get { return player ?? (player = new BaseMediaPlayer()); } }

		/// <summary>
		/// In this stub the location matters only for project-relative paths, and a
		/// streaming-assets path is used as given. The plug-in resolves such a path against the
		/// StreamingAssets folder.
		/// </summary>
		public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
		{
			string full = path;
			if (location == FileLocation.RelativeToProjectFolder)
				full = Path.GetFullPath(path);
			if (!File.Exists(full)) {
				Player.CloseVideo();
				pendingReady = false;
				pendingError = true;
				return false;
			}
			return Open(File.ReadAllBytes(full), autoPlay);
		}

		public bool OpenVideoFromBuffer(byte[] buffer, bool autoPlay = true)
		{
			return Open(buffer, autoPlay);
		}

		private bool Open(byte[] content, bool autoPlay)
		{
			BaseMediaPlayer p = Player;
			p.CloseVideo();
			p.open = true;
			p.durationMs = LengthSeconds(content) * 1000f;
			this.autoPlay = autoPlay;
			pendingError = false;
			pendingReady = true;
			return true;
		}

		/// <summary>
		/// In this stub the duration comes from a leading "length:" line, or 10 seconds if there is
		/// none. The plug-in reads the duration from the decoded media.
		/// </summary>
		private static float LengthSeconds(byte[] content)
		{
			string first = Encoding.UTF8.GetString(content ?? new byte[0]).Split('\n')[0].Trim();
			float seconds;
			if (first.StartsWith("length:", StringComparison.OrdinalIgnoreCase)
				&& float.TryParse(first.Substring(7).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0f)
				return seconds;
			return 10f;
		}

		void Update()
		{
			BaseMediaPlayer p = Player;
			if (pendingError) {
				pendingError = false;
				Events.Invoke(this, MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed);
				return;
			}
			if (pendingReady) {
				pendingReady = false;
				if (autoPlay)
					p.Play();
				Events.Invoke(this, MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
				if (p.open)
					Events.Invoke(this, MediaPlayerEvent.EventType.FirstFrameReady, ErrorCode.None);
				return;
			}
			if (!p.open || !p.playing)
				return;
			p.timeMs = Mathf.Min(p.timeMs + Time.deltaTime * 1000f, p.durationMs);
			if (p.timeMs >= p.durationMs) {
				p.playing = false;
				p.finished = true;
				Events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
			}
		}
	}
}
