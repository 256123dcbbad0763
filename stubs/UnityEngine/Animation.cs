// Stand-in for the engine's animation (UnityEngine: Animator, AnimationClip, AnimationEvent, RuntimeAnimatorController); clips move nothing, they only keep time and fire their events; not the engine's code.
using System;
using System.Linq;

namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName, stringParameter;
	}

	public sealed class AnimationClip : Object
	{
		public AnimationEvent[] events;
		/// <summary>
		/// length is dropped, unlike Unity's clips; state time never wraps, so an event fires at
		/// most once per entry into the state.
		/// </summary>
		public AnimationClip(string name, float length, params AnimationEvent[] events)
		{
			this.name = name;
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

		public void Play(string stateName, int layer)
		{
			// States are found by clip name here; Unity finds controller states, whose names can
			// differ from their clips.
			AnimationClip clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && c.name == stateName);
			if (clip == null) Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName);
			else if (clip != state) Enter(clip);
		}

		void Enter(AnimationClip clip)
		{
			state = clip;
			stateTime = 0f;
			lastTime = -1e-6f;
		}

		internal override void OnEngineEnable(bool on) { if (!on) state = null; }

		internal override void OnEngineFrame(float dt)
		{
			if (state == null)
			{
				AnimationClip first = runtimeAnimatorController?.animationClips.FirstOrDefault();
				if (first == null) return;
				Enter(first);
			}
			AnimationClip clip = state;
			stateTime += dt * speed;
			float from = lastTime, to = stateTime;
			lastTime = stateTime;
			foreach (AnimationEvent e in clip.events.OrderBy(e => e.time))
				if (e.time > from && e.time <= to && state == clip && !destroyed && isActiveAndEnabled) Fire(e);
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
				Messages.Invoke(mb, m, p == typeof(AnimationEvent) ? e : (object)e.stringParameter);
			}
			if (!any) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + state?.name + "' has no receiver!");
		}
	}
}
