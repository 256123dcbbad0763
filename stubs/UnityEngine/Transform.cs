// Stand-in for the engine's Transform (UnityEngine); not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;
		[NonSerialized] Transform parent0;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parent0; } set { SetParent(value, true); } }
		public Transform root { get { return parent0 is null ? this : parent0.root; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		/// <summary>
		/// Only direct children are matched here, by exact name; Unity's Find also accepts a
		/// slash-separated path to search deeper.
		/// </summary>
		public Transform Find(string n)
		{
			foreach (Transform c in children) if (c.name == n) return c;
			return null;
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; !(t is null); t = t.parent0) if (t == this) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Engine.ChangeActivation(go, () => SetParentRaw(p, false));
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p is null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}

		internal Transform ReplaceWith(Transform t)
		{
			t.go = go;
			t.m_LocalPosition = m_LocalPosition;
			t.m_LocalRotation = m_LocalRotation;
			t.m_LocalScale = m_LocalScale;
			if (!(parent0 is null)) parent0.children[parent0.children.IndexOf(this)] = t;
			t.parent0 = parent0;
			foreach (Transform c in children) { c.parent0 = t; t.children.Add(c); }
			go.components[0] = t;
			destroyed = true;
			return t;
		}

		internal void SetParentRaw(Transform p, bool unused)
		{
			if (!(parent0 is null)) parent0.children.Remove(this);
			parent0 = p;
			if (!(p is null)) p.children.Add(this);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value.Normalized(); } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parent0 is null ? m_LocalPosition : parent0.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = parent0 is null ? value : parent0.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parent0 is null ? m_LocalRotation : parent0.rotation * m_LocalRotation; }
			set { localRotation = parent0 is null ? value : Quaternion.Inverse(parent0.rotation) * value.Normalized(); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parent0 is null ? m_LocalScale : Vector3.Scale(parent0.lossyScale, m_LocalScale); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 l = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
			return parent0 is null ? l : parent0.TransformPoint(l);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = (parent0 is null ? p : parent0.InverseTransformPoint(p)) - m_LocalPosition;
			q = Quaternion.Inverse(m_LocalRotation) * q;
			return new Vector3(Div(q.x, m_LocalScale.x), Div(q.y, m_LocalScale.y), Div(q.z, m_LocalScale.z));
		}
		public Vector3 TransformVector(Vector3 v)
		{
			Vector3 l = m_LocalRotation * Vector3.Scale(m_LocalScale, v);
			return parent0 is null ? l : parent0.TransformVector(l);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Here the anchored position is only the local x and y, whereas Unity measures it from the
		/// anchor reference point inside the parent rectangle.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}
}
