// Stand-in for the tweening plug-in (DG.Tweening): the DO... shortcuts on engine objects; not the plug-in's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 from = Vector3.zero;
			return new Tweener(target, duration, () => from = target.position, t => target.position = Snap(Lerp(from, endValue, t), snapping));
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return new Tweener(target, duration, () => from = target.localScale, t => target.localScale = Lerp(from, endValue, t));
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Vector3 from = Vector3.zero;
			Vector3 to = endValue;
			return new Tweener(target, duration, () => {
				from = target.eulerAngles;
				if (mode == RotateMode.Fast)
					to = from + new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
			}, t => target.eulerAngles = Lerp(from, to, t));
		}

		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			Vector3 from = Vector3.zero;
			return new Tweener(target, duration, () => from = target.localPosition, t => {
				float wave = (float)Math.Sin(t * Math.PI * (vibrato + 1));
				if (wave < 0f)
					wave *= elasticity;
				target.localPosition = Snap(from + punch * (wave * (1f - t)), snapping);
			});
		}

		/// <summary>
		/// In this stub randomness is ignored; in the plug-in it varies the shake direction.
		/// </summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			Vector3 from = Vector3.zero;
			Vector3[] offsets = ShakeOffsets(strength, duration, vibrato, fadeOut);
			return new Tweener(target, duration, () => from = target.localPosition, t => target.localPosition = Snap(from + Along(offsets, t), snapping));
		}

		/// <summary>
		/// In this stub randomness is ignored here too, unlike in the plug-in.
		/// </summary>
		public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
		{
			Vector3 from = Vector3.zero;
			Vector3[] offsets = ShakeOffsets(new Vector3(strength, strength, strength), duration, vibrato, fadeOut);
			return new Tweener(target, duration, () => from = target.localEulerAngles, t => target.localEulerAngles = from + Along(offsets, t));
		}

		/// <summary>
		/// In this stub pathType and pathMode are ignored, so every path is a Catmull-Rom curve.
		/// The plug-in also supports other path types.
		/// </summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.CatmullRom, PathMode pathMode = PathMode.TopDown2D, int resolution = 10)
		{
			Vector3[] samples = null;
			return new Tweener(target, duration, () => samples = CatmullRom(target.position, path, Math.Max(resolution, 1) * 4), t => target.position = AlongByLength(samples, t));
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			float from = 0f;
			return new Tweener(target, duration, () => from = target.color.a, t => {
				Color c = target.color;
				c.a = from + (endValue - from) * t;
				target.color = c;
			});
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			Vector2 from = Vector2.zero;
			return new Tweener(target, duration, () => from = target.anchoredPosition, t => target.anchoredPosition = Snap(from + (endValue - from) * t, snapping));
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		/// <summary>
		/// In this stub the method returns nothing. The plug-in's DOPause returns the number of
		/// tweens it affected.
		/// </summary>
		public static void DOPause(this Component target)
		{
			TweenRunner.SetPlaying(target, false);
		}

		public static void DOPlay(this Component target)
		{
			TweenRunner.SetPlaying(target, true);
		}

		private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * t;
		}

		private static Vector3 Snap(Vector3 v, bool snapping)
		{
			return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
		}

		private static Vector2 Snap(Vector2 v, bool snapping)
		{
			return snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;
		}

		private static Vector3[] ShakeOffsets(Vector3 strength, float duration, int vibrato, bool fadeOut)
		{
			int count = Math.Max(2, (int)(vibrato * duration));
			Vector3[] offsets = new Vector3[count + 1];
			for (int i = 1; i < count; i++) {
				float scale = fadeOut ? 1f - (float)i / count : 1f;
				offsets[i] = new Vector3(strength.x * Rand(), strength.y * Rand(), strength.z * Rand()) * scale;
			}
			return offsets;
		}

		/// <summary>
		/// In this stub values come from a fixed-seed generator that the runner reseeds on reset,
		/// so shakes repeat from run to run. The plug-in uses the engine's random generator.
		/// </summary>
		private static float Rand()
		{
			return (float)(TweenRunner.random.NextDouble() * 2 - 1);
		}

		private static Vector3 Along(Vector3[] points, float t)
		{
			float f = Mathf.Clamp01(t) * (points.Length - 1);
			int i = Math.Min((int)f, points.Length - 2);
			return Lerp(points[i], points[i + 1], f - i);
		}

		private static Vector3[] CatmullRom(Vector3 start, Vector3[] path, int steps)
		{
			List<Vector3> p = new List<Vector3> { start };
			p.AddRange(path);
			List<Vector3> samples = new List<Vector3> { start };
			for (int i = 0; i < p.Count - 1; i++) {
				Vector3 p0 = p[Math.Max(i - 1, 0)], p1 = p[i], p2 = p[i + 1], p3 = p[Math.Min(i + 2, p.Count - 1)];
				for (int s = 1; s <= steps; s++) {
					float u = (float)s / steps, u2 = u * u, u3 = u2 * u;
					samples.Add(0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3));
				}
			}
			return samples.ToArray();
		}

		private static Vector3 AlongByLength(Vector3[] samples, float t)
		{
			float total = 0f;
			for (int i = 1; i < samples.Length; i++)
				total += Vector3.Distance(samples[i - 1], samples[i]);
			float left = Mathf.Clamp01(t) * total;
			for (int i = 1; i < samples.Length; i++) {
				float d = Vector3.Distance(samples[i - 1], samples[i]);
				if (left <= d && d > 0f)
					return Lerp(samples[i - 1], samples[i], left / d);
				left -= d;
			}
			return samples[samples.Length - 1];
		}
	}
}
