// Stand-in for the Unity engine (UnityEngine.Transform): hierarchy in child order, local and world
// position, rotation and scale, hasChanged.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		[SerializeField] Vector3 m_LocalPosition = Vector3.zero;
		[SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		[NonSerialized] bool m_HasChanged = true;

		public bool hasChanged
		{
			get { return m_HasChanged; }
			set { m_HasChanged = value; }
		}

		void Changed()
		{
			m_HasChanged = true;
			foreach (Transform c in children) c.Changed();
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == m_Parent) return;
			for (Transform p = newParent; p != null; p = p.m_Parent)
				if (p == this) { Debug.LogError("Cannot parent a transform under itself"); return; }
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (m_Parent != null) m_Parent.children.Remove(this);
			m_Parent = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays)
			{
				Vector3 ps = newParent != null ? newParent.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				m_LocalRotation = newParent != null ? Quaternion.Inverse(newParent.rotation) * rot : rot;
				m_LocalPosition = newParent != null ? newParent.InverseTransformPoint(pos) : pos;
			}
			Changed();
			bool isActive = gameObject.activeInHierarchy;
			if (!wasActive && isActive) Scene.Activate(gameObject);
			else if (wasActive && !isActive) Scene.Deactivate(gameObject);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// A transform with no parent gives 0 here; in Unity a root transform gives its index among
		/// the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() { return m_Parent != null ? m_Parent.children.IndexOf(this) : 0; }

		/// <summary>The child by name, or a descendant by a path such as "a/b".</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; Changed(); }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; Changed(); }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; Changed(); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		/// <summary>
		/// Built from combined scale and rotation alone, so a rotated child under a non-uniformly
		/// scaled parent gets no shear; Unity's full matrix gives it one.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

	}
}
