// Stand-in for the tweening plug-in (DG.Tweening): tweens, their settings and the runner; not the plug-in's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// In this stub only three eases exist, and any ease other than Linear or OutSine is computed
	/// as OutQuad. The plug-in offers many more.
	/// </summary>
	public enum Ease { Linear, OutSine, OutQuad }

	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast, FastBeyond360 }

	public enum PathType { CatmullRom }

	public enum PathMode { TopDown2D }

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal float delay;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenCallback onComplete;
		internal bool active = true;
		internal bool playing = true;
		internal bool started;
		internal float position;
		internal int completedLoops;
		private float waited;

		internal abstract void Startup();
		internal abstract void Apply(float t);

		internal void Step(float dt)
		{
			if (waited < delay) {
				waited += dt;
				if (waited < delay)
					return;
				dt = waited - delay;
			}
			if (!started) {
				started = true;
				Startup();
			}
			position += dt;
			while (duration > 0f && position >= duration && (loops < 0 || completedLoops < loops - 1)) {
				position -= duration;
				completedLoops++;
			}
			if (loops >= 0 && completedLoops >= loops - 1 && position >= duration) {
				Complete();
				return;
			}
			Apply(Eased());
		}

		internal void Complete()
		{
			if (!active || loops < 0)
				return;
			if (!started) {
				started = true;
				Startup();
			}
			completedLoops = loops - 1;
			position = duration;
			Apply(Eased());
			active = false;
			if (onComplete == null)
				return;
			try {
				onComplete();
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}

		private float Eased()
		{
			float t = duration > 0f ? Mathf.Clamp01(position / duration) : 1f;
			if (loopType == LoopType.Yoyo && completedLoops % 2 == 1)
				t = 1f - t;
			switch (ease) {
			case Ease.Linear:
				return t;
			case Ease.OutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			default:
				return 1f - (1f - t) * (1f - t);
			}
		}
	}

	public class Tweener : Tween
	{
		private readonly Action startup;
		private readonly Action<float> apply;

		internal Tweener(object target, float duration, Action startup, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.startup = startup;
			this.apply = apply;
			TweenRunner.Add(this);
		}

		internal override void Startup() { startup(); }
		internal override void Apply(float t) { apply(t); }
	}

	/// <summary>
	/// In this stub tweens advance only when Engine raises TweenStep, not on the plug-in's own
	/// per-frame update.
	/// </summary>
	internal static class TweenRunner
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		internal static System.Random random = new System.Random(1);
		private static bool hooked;

		internal static void Add(Tween tween)
		{
			if (!hooked) {
				hooked = true;
				Engine.TweenStep += Step;
				Engine.Resetting += Reset;
			}
			tweens.Add(tween);
		}

		private static void Reset()
		{
			Engine.TweenStep -= Step;
			Engine.Resetting -= Reset;
			hooked = false;
			tweens.Clear();
			random = new System.Random(1);
		}

		private static void Step(float dt)
		{
			foreach (Tween tween in tweens.ToArray()) {
				if (!tween.active || !tween.playing)
					continue;
				if (tween.target is UnityEngine.Object o && o == null) {
					tween.active = false;
					continue;
				}
				try {
					tween.Step(dt);
				} catch (Exception e) {
					tween.active = false;
					Debug.LogException(e);
				}
			}
			tweens.RemoveAll(t => !t.active);
		}

		internal static int Kill(Func<Tween, bool> match, bool complete)
		{
			int count = 0;
			foreach (Tween tween in tweens.ToArray()) {
				if (!tween.active || !match(tween))
					continue;
				if (complete)
					tween.Complete();
				tween.active = false;
				count++;
			}
			tweens.RemoveAll(t => !t.active);
			return count;
		}

		internal static void SetPlaying(object target, bool playing)
		{
			foreach (Tween tween in tweens)
				if (tween.target == target)
					tween.playing = playing;
		}
	}

	public static class DOTween
	{
		/// <summary>
		/// In this stub only tweens whose target is the argument are matched. The plug-in also
		/// matches tweens by id, and these tweens have no id.
		/// </summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			return TweenRunner.Kill(t => t.target == targetOrId, complete);
		}

		public static int KillAll(bool complete = false)
		{
			return TweenRunner.Kill(t => true, complete);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (!t.active)
				return;
			if (complete)
				t.Complete();
			t.active = false;
		}

		public static float Elapsed(this Tween t, bool includeLoops = true)
		{
			return includeLoops ? t.completedLoops * t.duration + t.position : t.position;
		}

		public static float Duration(this Tween t, bool includeLoops = true)
		{
			if (!includeLoops)
				return t.duration;
			return t.loops < 0 ? float.PositiveInfinity : t.duration * t.loops;
		}
	}
}
