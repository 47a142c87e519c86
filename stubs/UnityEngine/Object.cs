// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour, ScriptableObject): the game and its engine can't run here, so this gives the
// plug-in plain objects with the engine's rules for cloning, Awake, destruction and null checks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		internal bool m_dontDestroyOnLoad;
		private string m_name = "";
		internal static readonly List<Object> s_all = new();

		public Object()
		{
			s_all.Add(this);
		}

		public virtual string name
		{
			get => m_name;
			set => m_name = value;
		}

		public static implicit operator bool(Object o) => !(o is null) && !o.m_destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.m_destroyed;
			bool bNull = b is null || b.m_destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && m_destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Clones a GameObject into the world at the pose; Awake runs after the pose is set.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			Cloner.Clone(AsGameObject(original), null, false, true, position, rotation) as T;

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
			Cloner.Clone(AsGameObject(original), parent, worldPositionStays, false, default, default) as T;

		private static GameObject AsGameObject(Object original) =>
			original as GameObject ?? throw new ArgumentException("The stand-in instantiates GameObjects only");

		/// <summary>
		/// Destruction happens at once in this stub, and t is ignored; Unity defers it to the end
		/// of the frame, after t seconds.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!obj) return;
			switch (obj)
			{
				case GameObject go:
					go.DestroyHierarchy();
					break;
				case Transform tr:
					tr.gameObject.DestroyHierarchy();
					break;
				case Component component:
					component.DestroyComponent();
					break;
				default:
					obj.m_destroyed = true;
					s_all.Remove(obj);
					break;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		/// <summary>
		/// When T is GameObject, inactive GameObjects are still returned here; Unity leaves out
		/// objects that are not active.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object =>
			s_all.OfType<T>().Where(o => o && (!(o is Component c) || c.gameObject.activeInHierarchy)).ToArray();
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only the constructor runs in this stub; Unity also calls the new instance's Awake and
		/// OnEnable.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

		internal bool m_awoken;

		internal void DestroyComponent()
		{
			if (m_destroyed) return;
			if (m_awoken) Lifecycle.Call(this, "OnDestroy");
			m_destroyed = true;
			s_all.Remove(this);
			gameObject.m_components.Remove(this);
			if (this is MonoBehaviour mb) Engine.s_live.Remove(mb);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new();
		private Transform m_transform;
		private bool m_activeSelf = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_transform = new Transform { gameObject = this };
			m_components.Add(m_transform);
			Scene.s_roots.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		// Used by the cloner: a GameObject with its transform and no scene registration yet.
		internal GameObject(string name, bool bare)
		{
			this.name = name;
			m_transform = new Transform { gameObject = this };
			m_components.Add(m_transform);
		}

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => m_activeSelf;

		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed) return false;
				for (Transform t = m_transform; t != null; t = t.m_parent)
				{
					if (!t.gameObject.m_activeSelf) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (!was && activeInHierarchy) Lifecycle.AwakeHierarchy(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			m_components.Add(component);
			if (activeInHierarchy) Lifecycle.Awake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T t && !c.m_destroyed) return t;
			}
			return default;
		}

		public Component GetComponent(Type type) => m_components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_destroyed);

		public T[] GetComponents<T>() => m_components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.m_components.OfType<T>());
			foreach (Transform child in go.transform.m_children) Collect(child.gameObject, found, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}

		internal void DestroyHierarchy()
		{
			if (m_destroyed) return;
			foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.DestroyHierarchy();
			foreach (Component c in m_components.ToArray())
			{
				if (c is Transform) continue;
				c.DestroyComponent();
			}
			m_transform.m_destroyed = true;
			m_destroyed = true;
			s_all.Remove(this);
			s_all.Remove(m_transform);
			Scene.s_roots.Remove(this);
			m_transform.m_parent?.m_children.Remove(m_transform);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => m_parent;
			set => SetParent(value, true);
		}

		public Transform root => m_parent == null ? this : m_parent.root;
		/// <summary>
		/// Only a direct child with exactly that name is found here; Unity's Find also follows
		/// slash-separated paths down the hierarchy.
		/// </summary>
		public Transform Find(string n) => m_children.FirstOrDefault(c => c.gameObject.name == n);
		public IEnumerator GetEnumerator() => m_children.ToList().GetEnumerator();

		public Vector3 position
		{
			// Parent scale is left out of world positions in this stub; Unity applies each
			// parent's scale as well as its rotation.
			get => m_parent == null ? localPosition : m_parent.position + m_parent.rotation * localPosition;
			set => localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
		}

		public Quaternion rotation
		{
			get => m_parent == null ? localRotation : m_parent.rotation * localRotation;
			set => localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			m_parent?.m_children.Remove(this);
			if (m_parent == null) Scene.s_roots.Remove(gameObject);
			m_parent = newParent;
			if (newParent != null) newParent.m_children.Add(this);
			else Scene.s_roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			if (!wasActive && gameObject.activeInHierarchy) Lifecycle.AwakeHierarchy(gameObject);
		}
	}
}
