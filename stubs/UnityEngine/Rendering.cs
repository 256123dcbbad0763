// Stand-in for the engine's rendering components (UnityEngine: Camera, Renderer, SpriteRenderer, Material, LineRenderer, ParticleSystem); nothing is drawn; not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				Camera[] all = FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();
				// Unity's Camera.main takes only an enabled camera tagged MainCamera and gives
				// null otherwise; this stub also accepts one named Main Camera and then falls back
				// to the first enabled camera.
				return all.FirstOrDefault(c => c.gameObject.tag == "MainCamera" || c.name == "Main Camera") ?? all.FirstOrDefault();
			}
		}

		/// <summary>
		/// Both conversions return the point unchanged in this stub, where Unity projects it
		/// through the camera, so screen and world coordinates are the same here.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		internal Material() { }
		internal Material(Material source) { color = source.color; name = source.name; }
	}

	public class Renderer : Component
	{
		Material m_Material = new Material();
		[NonSerialized] bool instanced;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		public bool enabled = true;
		public Material material
		{
			get
			{
				if (!instanced) { m_Material = new Material(m_Material); instanced = true; }
				return m_Material;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

		public int positionCount
		{
			get { return m_Positions.Length; }
			set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
		}
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
		}

		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			public float duration { get { return ps.m_Duration; } set { ps.m_Duration = value; } }
			public bool loop { get { return ps.m_Loop; } set { ps.m_Loop = value; } }
			public float startSpeedMultiplier { get { return ps.m_StartSpeed; } set { ps.m_StartSpeed = value; } }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public bool enabled { get { return ps.m_EmissionEnabled; } set { ps.m_EmissionEnabled = value; } }
			public float rateOverTime { get { return ps.m_Rate; } set { ps.m_Rate = value; } }
		}

		float m_Duration = 5f, m_StartLifetime = 5f, m_StartSpeed = 5f, m_Rate = 10f;
		bool m_Loop = true, m_EmissionEnabled = true;
		int m_MaxParticles = 1000;
		[NonSerialized] bool playing;
		[NonSerialized] float elapsed, owed;
		[NonSerialized] readonly List<float> births = new List<float>();

		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public bool isPlaying { get { return playing; } }

		public int particleCount { get { return births.Count; } }

		public void Play() { Play(true); }
		void Play(bool withChildren)
		{
			if (!playing) elapsed = 0f;
			playing = true;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}
		public void Stop() { Stop(true); }
		void Stop(bool withChildren)
		{
			playing = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
		}
		public bool IsAlive() { return IsAlive(true); }
		bool IsAlive(bool withChildren)
		{
			return playing || births.Count > 0 || withChildren && Children().Any(p => p.IsAlive(false));
		}
		/// <summary>
		/// Only the count is returned and the array is left unfilled, unlike Unity, which copies
		/// the live particles into it.
		/// </summary>
		public int GetParticles(Particle[] particles) { return Math.Min(particles.Length, births.Count); }

		IEnumerable<ParticleSystem> Children() { return GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this); }

		internal override void OnEngineEnable(bool on)
		{
			if (!on) { playing = false; births.Clear(); }
			else if (!playing) Play(false);
		}

		internal override void OnEngineFrame(float dt)
		{
			for (int i = births.Count - 1; i >= 0; i--)
				if ((births[i] += dt) >= m_StartLifetime) births.RemoveAt(i);
			if (!playing) return;
			elapsed += dt;
			if (!m_Loop && elapsed >= m_Duration) { playing = false; return; }
			if (!m_EmissionEnabled) return;
			owed += m_Rate * dt;
			for (; owed >= 1f; owed -= 1f)
				if (births.Count < m_MaxParticles) births.Add(0f);
		}
	}
}
