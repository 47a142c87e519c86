// Stand-in for the engine's runtime: cloning with its serialization rules, the Awake/Start/Update/
// OnDestroy calls, the player loop's step, its main-thread synchronization context, and scenes.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	/// <summary>Copies a hierarchy as the engine does when it instantiates.</summary>
	internal static class Cloner
	{
		public static GameObject Clone(GameObject root, Transform parent, bool worldPositionStays, bool setPose, Vector3 pos, Quaternion rot)
		{
			Dictionary<Object, Object> map = new();
			GameObject clone = CopyObjects(root, map);
			clone.name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, map);
			}
			if (parent != null)
			{
				clone.transform.m_parent = parent;
				parent.m_children.Add(clone.transform);
				if (worldPositionStays)
				{
					clone.transform.position = root.transform.position;
					clone.transform.rotation = root.transform.rotation;
				}
			}
			else
			{
				Scene.s_roots.Add(clone);
			}
			if (setPose)
			{
				clone.transform.position = pos;
				clone.transform.rotation = rot;
			}
			if (clone.activeInHierarchy) Lifecycle.AwakeHierarchy(clone);
			return clone;
		}

		private static GameObject CopyObjects(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new(src.name, true);
			go.layer = src.layer;
			go.tag = src.tag;
			if (!src.activeSelf) go.SetActive(false);
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
				go.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.m_children)
			{
				GameObject childCopy = CopyObjects(child.gameObject, map);
				childCopy.transform.m_parent = go.transform;
				go.transform.m_children.Add(childCopy.transform);
			}
			return go;
		}

		private static readonly Dictionary<Type, FieldInfo[]> s_fields = new();

		/// <summary>Public fields and [SerializeField] ones, from the type and its bases.</summary>
		internal static FieldInfo[] SerializedFields(Type type)
		{
			if (s_fields.TryGetValue(type, out FieldInfo[] fields)) return fields;
			List<FieldInfo> list = new();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					list.Add(f);
				}
			}
			return s_fields[type] = list.ToArray();
		}

		private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				if (TryCopy(f.GetValue(src), f.FieldType, map, out object value)) f.SetValue(dst, value);
			}
		}

		private static bool IsSerializable(Type type) =>
			type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType ||
			typeof(Object).IsAssignableFrom(type) || (type.IsArray && IsSerializable(type.GetElementType())) ||
			(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(type.GetGenericArguments()[0])) ||
			(type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !(typeof(IDictionary).IsAssignableFrom(type)));

		private static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
		{
			copy = value;
			if (!IsSerializable(type)) return false;
			switch (value)
			{
				// A null field of a plain serializable class stays null in this stub. Unity fills
				// such a field with a new instance when it instantiates.
				case null:
					return true;
				case Object obj:
					copy = map.TryGetValue(obj, out Object mapped) ? mapped : obj;
					return true;
				case string:
					return true;
				case Array array:
				{
					Type elementType = type.GetElementType();
					Array result = Array.CreateInstance(elementType, array.Length);
					for (int i = 0; i < array.Length; i++)
					{
						TryCopy(array.GetValue(i), elementType, map, out object element);
						result.SetValue(element, i);
					}
					copy = result;
					return true;
				}
				case IList list when type.IsGenericType:
				{
					Type elementType = type.GetGenericArguments()[0];
					IList result = (IList)Activator.CreateInstance(type);
					foreach (object item in list)
					{
						TryCopy(item, elementType, map, out object element);
						result.Add(element);
					}
					copy = result;
					return true;
				}
			}
			if (type.IsValueType) return true;
			object instance = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, instance, map);
			copy = instance;
			return true;
		}
	}

	/// <summary>The engine's calls to a behaviour's Awake, Start, Update and OnDestroy.</summary>
	internal static class Lifecycle
	{
		private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new();

		public static void Call(Component component, string method)
		{
			Type type = component.GetType();
			if (!s_methods.TryGetValue((type, method), out MethodInfo info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
				{
					info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				s_methods[(type, method)] = info;
			}
			try
			{
				info?.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		public static void Awake(Component component)
		{
			if (component.m_awoken || component.m_destroyed) return;
			component.m_awoken = true;
			if (component is MonoBehaviour mb) Engine.s_live.Add(mb);
			// No OnEnable call follows Awake in this stub, unlike Unity, which calls OnEnable
			// right after Awake on an active behaviour.
			Call(component, "Awake");
		}

		public static void AwakeHierarchy(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.m_children.ToArray()) AwakeHierarchy(child.gameObject);
		}
	}

	/// <summary>
	/// The player loop. Stand-in only: the host's "wait" and the tests run engine steps through it.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<MonoBehaviour> s_live = new();
		private static readonly MainThreadContext s_context = new();

		/// <summary>One frame: time advances, posted continuations run, then Start and Update.</summary>
		public static void Step(float deltaTime = 0.05f)
		{
			SynchronizationContext previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(s_context);
			try
			{
				Time.deltaTime = deltaTime;
				Time.time += deltaTime;
				s_context.RunPending();
				foreach (MonoBehaviour mb in s_live.ToArray())
				{
					if (!mb || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
					if (!mb.m_started)
					{
						mb.m_started = true;
						Lifecycle.Call(mb, "Start");
					}
					Lifecycle.Call(mb, "Update");
				}
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(previous);
			}
		}

		/// <summary>Engine steps covering the given game time.</summary>
		public static void Run(float seconds, float deltaTime = 0.05f)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += deltaTime) Step(deltaTime);
		}

		/// <summary>Continuations of awaited tasks come back to the main thread, as in the engine.</summary>
		private sealed class MainThreadContext : SynchronizationContext
		{
			private readonly ConcurrentQueue<(SendOrPostCallback, object)> m_queue = new();

			public override void Post(SendOrPostCallback d, object state) => m_queue.Enqueue((d, state));

			public void RunPending()
			{
				int count = m_queue.Count;
				while (count-- > 0 && m_queue.TryDequeue(out (SendOrPostCallback d, object state) item))
				{
					try
					{
						item.d(item.state);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				}
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.05f;
	}

	public static class Debug
	{
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
	}

	public struct Scene
	{
		internal static readonly List<GameObject> s_roots = new();
		public string name { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static Scene s_active = new() { name = "" };

		public static Scene GetActiveScene() => s_active;

		/// <summary>Unloads what the previous scene holds, except objects kept on load, then names the new one.</summary>
		public static void LoadScene(string sceneName)
		{
			// Here the old scene's roots are destroyed at once and the new name is active
			// immediately. In Unity, LoadScene completes only in the next frame.
			foreach (GameObject root in Scene.s_roots.ToArray())
			{
				if (!root.m_dontDestroyOnLoad) Object.Destroy(root);
			}
			s_active = new Scene { name = sceneName };
		}
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName)
		{
		}
	}
}
