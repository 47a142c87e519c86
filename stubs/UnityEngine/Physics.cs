// Stand-in for the engine's physics queries, colliders, rigidbodies, animators, sprites, resources
// and asset bundles, as far as the plug-in and the game stand-in use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> m_parameters = new();
		public void SetTrigger(string name) => m_parameters[name] = true;
	}

	public class Sprite : Object
	{
	}

	public struct LayerMask
	{
		private static readonly string[] s_layers =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "effect", "character", "piece",
			"terrain", "item", "ghost", "character_trigger", "static_solid", "piece_nonsolid", "character_ghost",
			"hitbox", "character_noenv", "vehicle"
		};

		public static int NameToLayer(string layerName) => Array.IndexOf(s_layers, layerName);

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string layerName in layerNames)
			{
				int layer = NameToLayer(layerName);
				if (layer >= 0) mask |= 1 << layer;
			}
			return mask;
		}
	}

	/// <summary>
	/// OverlapSphere tests only each collider's transform position against the radius; Unity tests
	/// the collider's shape, so a large collider whose centre lies outside the sphere is still
	/// found there but not here.
	/// </summary>
	public static class Physics
	{
		/// <summary>Live, enabled colliders on the masked layers whose position lies within the radius.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) =>
			Object.s_all.OfType<Collider>()
				.Where(c => c && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0 &&
				            Vector3.Distance(c.transform.position, position) <= radius)
				.ToArray();
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.s_all.OfType<T>().Where(o => o).ToArray();
	}

	/// <summary>
	/// The plug-in's art is missing, so its bundle is a text list: one asset a line, its name, then the
	/// components it carries, each optionally followed by field=value settings for that component.
	/// Lines starting with # are comments.
	/// </summary>
	public class AssetBundle : Object
	{
		private readonly Dictionary<string, Object> m_assets = new();

		public static AssetBundle LoadFromStream(Stream stream)
		{
			AssetBundle bundle = new();
			GameObject container = new("AssetBundle");
			container.SetActive(false);
			Object.DontDestroyOnLoad(container);
			using StreamReader reader = new(stream);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] tokens = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (tokens.Length == 0 || tokens[0].StartsWith("#")) continue;
				GameObject asset = new(tokens[0]);
				asset.transform.SetParent(container.transform, false);
				Component current = null;
				foreach (string token in tokens.Skip(1))
				{
					int eq = token.IndexOf('=');
					if (eq < 0) current = asset.AddComponent(FindType(token));
					else SetPath(current, token.Substring(0, eq), token.Substring(eq + 1));
				}
				bundle.m_assets[asset.name] = asset;
			}
			return bundle;
		}

		public T LoadAsset<T>(string assetName) where T : Object =>
			m_assets.TryGetValue(assetName, out Object asset) ? asset as T : null;

		private static Type FindType(string typeName)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
			if (type != null) return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().ToArray())
			{
				foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
				{
					type = Assembly.Load(reference).GetType(typeName);
					if (type != null) return type;
				}
			}
			throw new InvalidDataException("Unknown component in asset bundle: " + typeName);
		}

		private static void SetPath(object target, string path, string value)
		{
			string[] parts = path.Split('.');
			for (int i = 0; i < parts.Length - 1; i++) target = Field(target, parts[i]).GetValue(target);
			FieldInfo field = Field(target, parts[^1]);
			Type type = field.FieldType;
			field.SetValue(target, type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture));
		}

		private static FieldInfo Field(object target, string name) =>
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ??
			throw new InvalidDataException("Unknown field in asset bundle: " + name);
	}
}
