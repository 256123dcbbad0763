// Stand-in for the engine's animation (UnityEngine: Animator, AnimationClip, AnimationEvent, RuntimeAnimatorController); clips move nothing, they only keep time and fire their events; not the engine's code.
using System;
using System.Linq;

namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public float time, floatParameter;
		public int intParameter;
		public string functionName, stringParameter;
		public Object objectReferenceParameter;
	}

	public sealed class AnimationClip : Object
	{
		public float length;
		public bool isLooping;
		public AnimationEvent[] events;
		public AnimationClip(string name, float length, params AnimationEvent[] events)
		{
			this.name = name;
			this.length = length;
			this.events = events ?? new AnimationEvent[0];
		}
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips;
		public RuntimeAnimatorController(params AnimationClip[] clips) { animationClips = clips; }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		[NonSerialized] AnimationClip state;
		[NonSerialized] float stateTime, lastTime;

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			AnimationClip clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && c.name == stateName);
			if (clip == null) { Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName); return; }
			if (clip == state && float.IsNegativeInfinity(normalizedTime)) return;
			Enter(clip, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * clip.length);
		}

		void Enter(AnimationClip clip, float at)
		{
			state = clip;
			stateTime = at;
			lastTime = at - 1e-6f;
		}

		internal override void OnEngineEnable(bool on) { if (!on) state = null; }

		internal override void OnEngineFrame(float dt)
		{
			if (state == null)
			{
				AnimationClip first = runtimeAnimatorController?.animationClips.FirstOrDefault();
				if (first == null) return;
				Enter(first, 0f);
			}
			AnimationClip clip = state;
			stateTime += dt * speed;
			float from = lastTime, to = stateTime;
			lastTime = stateTime;
			foreach (AnimationEvent e in clip.events.OrderBy(e => e.time))
			{
				if (state != clip || destroyed || !isActiveAndEnabled) return;
				int first = 0, last = 0;
				if (clip.isLooping && clip.length > 0f)
				{
					first = (int)Math.Ceiling((from - e.time) / clip.length);
					last = (int)Math.Floor((to - e.time) / clip.length);
					if (e.time + first * clip.length <= from) first++;
				}
				else if (!(e.time > from && e.time <= to)) continue;
				for (int k = first; k <= last; k++) Fire(e);
			}
		}

		void Fire(AnimationEvent e)
		{
			bool any = false;
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
			{
				System.Reflection.MethodInfo m = Messages.Find(mb.GetType(), e.functionName, 1);
				if (m == null || mb.destroyed) continue;
				any = true;
				Type p = m.GetParameters().Select(x => x.ParameterType).FirstOrDefault();
				object arg = p == null ? null : p == typeof(string) ? e.stringParameter : p == typeof(float) ? e.floatParameter
					: p == typeof(int) ? e.intParameter : p == typeof(AnimationEvent) ? e : (object)e.objectReferenceParameter;
				Messages.Invoke(mb, m, arg);
			}
			if (!any) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + state?.name + "' has no receiver!");
		}
	}
}
