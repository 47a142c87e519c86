// Stand-in for the game's networking and world classes (ZNetScene, ZNetView, ZDO, ZoneSystem,
// SpawnSystem, Minimap, EffectList, Utils). One player, so every live object is owned here and
// RPCs run locally.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Imitates the game's networking and world layer in memory: a ZDO is a map keyed by a string hash,
/// and ZNetScene.CreateObject passes a saved ZDO to the next ZNetView that wakes through a static
/// field, which that Awake then clears, so Instantiate has to follow straight after it is set.
/// </summary>
public static class StringExtensionMethods
{
	/// <summary>A fixed, deterministic hash of the string (32-bit FNV-1a).</summary>
	public static int GetStableHashCode(this string str)
	{
		// The game's own GetStableHashCode uses a different algorithm, so hashes made here do not
		// equal the game's for the same string.
		unchecked
		{
			uint hash = 2166136261;
			foreach (char c in str)
			{
				hash ^= c;
				hash *= 16777619;
			}
			return (int)hash;
		}
	}
}

public class ZDO
{
	public enum ObjectType
	{
		Default,
		Prioritized,
		Solid,
		Terrain
	}

	private static long s_nextId = 1;
	public readonly long m_uid = s_nextId++;
	public int m_prefab;
	private readonly Dictionary<int, object> m_values = new();

	public void Set(int hash, object value) => m_values[hash] = value;
	public void Set(string name, int value) => Set(name.GetStableHashCode(), value);
	public void Set(string name, float value) => Set(name.GetStableHashCode(), value);
	public void Set(string name, bool value) => Set(name.GetStableHashCode(), value);
	public void Set(string name, string value) => Set(name.GetStableHashCode(), value);
	public void Set(string name, Vector3 value) => Set(name.GetStableHashCode(), value);
	public void Set(int hash, int value) => m_values[hash] = value;
	public void Set(int hash, float value) => m_values[hash] = value;
	public void Set(int hash, bool value) => m_values[hash] = value;
	public void Set(int hash, string value) => m_values[hash] = value;

	private T Get<T>(int hash, T defaultValue) => m_values.TryGetValue(hash, out object v) && v is T t ? t : defaultValue;
	public int GetInt(int hash, int defaultValue = 0) => Get(hash, defaultValue);
	public int GetInt(string name, int defaultValue = 0) => Get(name.GetStableHashCode(), defaultValue);
	public float GetFloat(int hash, float defaultValue = 0f) => Get(hash, defaultValue);
	public float GetFloat(string name, float defaultValue = 0f) => Get(name.GetStableHashCode(), defaultValue);
	public bool GetBool(int hash, bool defaultValue = false) => Get(hash, defaultValue);
	public bool GetBool(string name, bool defaultValue = false) => Get(name.GetStableHashCode(), defaultValue);
	public string GetString(int hash, string defaultValue = "") => Get(hash, defaultValue);
	public string GetString(string name, string defaultValue = "") => Get(name.GetStableHashCode(), defaultValue);
}

public class ZNetView : MonoBehaviour
{
	public const long Everybody = 0L;

	/// <summary>Set while the scene recreates an object from a saved ZDO.</summary>
	public static ZDO m_initZDO;

	public bool m_persistent;
	public bool m_distant;
	public ZDO.ObjectType m_type;
	public bool m_syncInitialScale;

	[NonSerialized] public ZDO m_zdo;
	private readonly Dictionary<string, Delegate> m_functions = new();

	private void Awake()
	{
		m_zdo = m_initZDO ?? new ZDO { m_prefab = name.Replace("(Clone)", "").GetStableHashCode() };
		m_initZDO = null;
	}

	private void OnDestroy() => m_zdo = null;

	public ZDO GetZDO() => m_zdo;
	public bool IsValid() => m_zdo != null && this;
	/// <summary>
	/// Every valid view counts as owned in this stub; in the game, IsOwner compares the ZDO's owner
	/// with the local peer, so a valid object can belong to someone else.
	/// </summary>
	public bool IsOwner() => IsValid();

	public void Register(string name, Action<long> f) => m_functions[name] = f;

	/// <summary>With one player every target is this client, so the call runs here at once.</summary>
	public void InvokeRPC(long targetID, string method, params object[] parameters)
	{
		if (!m_functions.TryGetValue(method, out Delegate f)) return;
		f.DynamicInvoke(new object[] { 0L }.Concat(parameters).ToArray());
	}
}

public class ZSyncTransform : MonoBehaviour
{
	public bool m_syncPosition = true;
	public bool m_syncRotation = true;
	public bool m_syncScale;
	public bool m_syncBodyVelocity;
	public bool m_characterParentSync;
}

public class ZSyncAnimation : MonoBehaviour
{
	public bool m_smoothCharacterSpeeds = true;

	public void SetTrigger(string name) => GetComponentInChildren<Animator>()?.SetTrigger(name);
}

public class ZNetScene : MonoBehaviour
{
	public static ZNetScene instance;
	public List<GameObject> m_prefabs = new();
	[NonSerialized] public Dictionary<int, GameObject> m_namedPrefabs = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		instance = this;
		foreach (GameObject prefab in m_prefabs) m_namedPrefabs[prefab.name.GetStableHashCode()] = prefab;
	}

	private void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	public GameObject GetPrefab(string name) => GetPrefab(name.GetStableHashCode());

	public GameObject GetPrefab(int hash) => m_namedPrefabs.TryGetValue(hash, out GameObject prefab) ? prefab : null;

	/// <summary>Removes a networked object from the world, and its ZDO with it.</summary>
	public void Destroy(GameObject go) => Object.Destroy(go);

	/// <summary>Makes an object again from its saved ZDO, as when its zone loads.</summary>
	public GameObject CreateObject(ZDO zdo, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = GetPrefab(zdo.m_prefab);
		if (prefab == null) return null;
		ZNetView.m_initZDO = zdo;
		return Object.Instantiate(prefab, position, rotation);
	}
}

public class ZoneSystem : MonoBehaviour
{
	public static ZoneSystem instance;

	private void Awake() => instance = this;

	/// <summary>The stand-in's world is flat ground at height 0.</summary>
	public bool GetGroundHeight(Vector3 p, out float height)
	{
		height = 0f;
		return true;
	}
}

public class Heightmap : MonoBehaviour
{
	[Flags]
	public enum Biome
	{
		None = 0,
		Meadows = 1,
		Swamp = 2,
		Mountain = 4,
		BlackForest = 8,
		Plains = 16,
		AshLands = 32,
		DeepNorth = 64,
		Ocean = 256,
		Mistlands = 512
	}

	[Flags]
	public enum BiomeArea
	{
		Edge = 1,
		Median = 2,
		Edge2 = 4,
		Everything = 7
	}
}

public class SpawnSystemList : MonoBehaviour
{
	public List<SpawnSystem.SpawnData> m_spawners = new();
}

public class SpawnSystem : MonoBehaviour
{
	[Serializable]
	public class SpawnData
	{
		public string m_name = "";
		public bool m_enabled = true;
		public GameObject m_prefab;
		public Heightmap.Biome m_biome;
		public Heightmap.BiomeArea m_biomeArea = Heightmap.BiomeArea.Everything;
		public int m_maxSpawned = 1;
		public float m_spawnInterval = 4f;
		public float m_spawnChance = 100f;
		public float m_spawnDistance = 10f;
		public string m_requiredGlobalKey = "";
		public int m_groupSizeMin = 1;
		public int m_groupSizeMax = 1;
		public float m_groupRadius = 3f;
		public bool m_spawnAtDay = true;
		public bool m_spawnAtNight = true;
		public float m_minAltitude = -1000f;
		public float m_maxAltitude = 1000f;
		public float m_minTilt;
		public float m_maxTilt = 35f;
		public bool m_inForest = true;
		public bool m_outsideForest = true;
		public bool m_huntPlayer;
		public float m_groundOffset = 0.5f;
		public int m_maxLevel = 1;
		public int m_minLevel = 1;
		public float m_overrideLevelupChance = -1f;
		public float m_levelUpMinCenterDistance;
	}

	public List<SpawnSystemList> m_spawnLists = new();

	/// <summary>The entries in force, gathered from every list by UpdateSpawnList.</summary>
	[NonSerialized] public List<SpawnData> m_spawners = new();

	private void Awake()
	{
		m_spawnLists = GetComponentsInChildren<SpawnSystemList>(true).ToList();
		UpdateSpawnList();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateSpawnList()
	{
		m_spawners = m_spawnLists.SelectMany(list => list.m_spawners).ToList();
	}
}

namespace Splatform
{
	public struct PlatformUserID
	{
		public string m_userID;
	}
}

public class Minimap : MonoBehaviour
{
	public enum PinType
	{
		Icon0,
		Icon1,
		Icon2,
		Icon3,
		Death,
		Bed,
		Icon4,
		Shout,
		None,
		Boss,
		Player,
		RandomEvent,
		Ping,
		EventArea
	}

	public class PinData
	{
		public string m_name;
		public PinType m_type;
		public Sprite m_icon;
		public Vector3 m_pos;
		public bool m_save;
		public bool m_checked;
		public long m_ownerID;
		public Splatform.PlatformUserID m_author;
		public float m_worldSize;
	}

	public static Minimap instance;
	[NonSerialized] public List<PinData> m_pins = new();

	private void Awake() => instance = this;

	public PinData AddPin(Vector3 pos, PinType type, string name, bool save, bool isChecked, long ownerID = 0L, Splatform.PlatformUserID author = default)
	{
		PinData pin = new() { m_type = type, m_name = name, m_pos = pos, m_save = save, m_checked = isChecked, m_ownerID = ownerID, m_author = author };
		m_pins.Add(pin);
		return pin;
	}

	public void RemovePin(PinData pin) => m_pins.Remove(pin);
}

[Serializable]
public class EffectList
{
	[Serializable]
	public class EffectData
	{
		public GameObject m_prefab;
		public bool m_enabled = true;
		public int m_variant = -1;
		public bool m_attach;
	}

	public EffectData[] m_effectPrefabs = Array.Empty<EffectData>();

	/// <summary>Places each enabled effect prefab at the position.</summary>
	public GameObject[] Create(Vector3 basePos, Quaternion baseRot, Transform baseParent = null, float scale = 1f, int variant = -1)
	{
		List<GameObject> created = new();
		foreach (EffectData effect in m_effectPrefabs)
		{
			if (!effect.m_enabled || effect.m_prefab == null) continue;
			if (variant >= 0 && effect.m_variant >= 0 && variant != effect.m_variant) continue;
			// baseParent, scale and m_attach are ignored, so every effect is placed unparented at
			// its full size; the game parents attached effects to baseParent and applies the
			// scale.
			created.Add(Object.Instantiate(effect.m_prefab, basePos, baseRot));
		}
		return created.ToArray();
	}
}

/// <summary>Removes a blank effect after its time, as the game's effects do.</summary>
public class TimedDestruction : MonoBehaviour
{
	public float m_timeout = 1f;
	private float m_start;

	private void Awake() => m_start = Time.time;

	private void Update()
	{
		if (Time.time - m_start >= m_timeout) Object.Destroy(gameObject);
	}
}

public static class Pathfinding
{
	public enum AgentType
	{
		Humanoid = 1,
		TrollSize,
		HugeSize,
		HorseSize,
		HumanoidNoSwim,
		HumanoidAvoidWater,
		Fish,
		HumanoidBig,
		BigFish,
		GoblinBruteSize,
		HumanoidBigNoSwim,
		Abomination,
		SeekerQueen
	}
}

public static class Utils
{
	public enum IterativeSearchType
	{
		DepthFirst,
		BreadthFirst
	}

	public static Transform FindChild(Transform aParent, string aName, IterativeSearchType searchType = IterativeSearchType.BreadthFirst)
	{
		if (searchType == IterativeSearchType.DepthFirst)
		{
			foreach (Transform child in aParent)
			{
				if (child.name == aName) return child;
				Transform found = FindChild(child, aName, searchType);
				if (found != null) return found;
			}
			return null;
		}
		Queue<Transform> queue = new();
		queue.Enqueue(aParent);
		while (queue.Count > 0)
		{
			foreach (Transform child in queue.Dequeue())
			{
				if (child.name == aName) return child;
				queue.Enqueue(child);
			}
		}
		return null;
	}

	public static float DistanceXZ(Vector3 v0, Vector3 v1)
	{
		float dx = v1.x - v0.x;
		float dz = v1.z - v0.z;
		return Mathf.Sqrt(dx * dx + dz * dz);
	}
}
