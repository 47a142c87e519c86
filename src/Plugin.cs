using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using ServerSync;
using UnityEngine;

namespace RenegadeVikings
{
	/// <summary>
	/// The class the loader starts: binds the settings, loads the bundle, reads the trader list and
	/// applies the patches.
	/// </summary>
	[BepInPlugin(ModGUID, ModName, ModVersion)]
	public class Plugin : BaseUnityPlugin
	{
		private const string ModName = "RenegadeVikings";
		private const string ModVersion = "1.0.0";
		private const string ModGUID = "RenegadeVikings";
		private const string TraderFileName = ModGUID + ".Trader.yml";
		private static string TraderFile => Path.Combine(Paths.ConfigPath, TraderFileName);

		public static Plugin _instance;
		public static readonly ManualLogSource RVLogger = BepInEx.Logging.Logger.CreateLogSource(ModName);
		private static readonly ConfigSync ConfigSync = new(ModGUID);
		private readonly Harmony _harmony = new(ModGUID);

		public static GameObject _PrefabContainer;
		public static AssetBundle _renegadeBundle;
		public static GameObject _warHorn;
		public static GameObject _healingPill;
		public static GameObject _summonSkeletonSpawn;
		public static GameObject _summonBatsSpawn;
		public static GameObject _summonedSkeleton;
		public static GameObject _summonedBats;
		public static GameObject _attackSummonSkeleton;
		public static GameObject _attackSummonBats;
		public static GameObject _attackClusterBomb;

		/// <summary>The game's foods that neutral vikings accept.</summary>
		public static readonly List<string> VikingsFood = new()
		{
			"Raspberry", "Blueberries", "Honey", "CookedMeat", "CookedDeerMeat", "NeckTailGrilled",
			"FishCooked", "QueensJam", "CarrotSoup", "SerpentMeatCooked"
		};

		public static List<TraderYaml> _traderItem = new();
		public static readonly CustomSyncedValue<string> _TraderYml = new(ConfigSync, "trader yml", "");
		private static FileSystemWatcher _traderWatcher;
		private static volatile bool _traderFileChanged;

		private void Awake()
		{
			_instance = this;
			Config.SaveOnConfigSet = false;
			ConfigSetup.Init();
			Config.Save();
			Config.SaveOnConfigSet = true;

			_renegadeBundle = AssetBundle.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("RenegadeVikings.Assets.renegadevikings"));
			_warHorn = _renegadeBundle.LoadAsset<GameObject>("BRV_WarHorn");
			_healingPill = _renegadeBundle.LoadAsset<GameObject>("BRV_HealingPill");
			_summonSkeletonSpawn = _renegadeBundle.LoadAsset<GameObject>("BRV_SummonSkeleton_Spawn");
			_summonBatsSpawn = _renegadeBundle.LoadAsset<GameObject>("BRV_SummonBats_Spawn");

			if (!File.Exists(TraderFile))
			{
				using Stream defaults = Assembly.GetExecutingAssembly().GetManifestResourceStream("RenegadeVikings.Assets.TraderDefault.yml");
				using FileStream file = File.Create(TraderFile);
				defaults!.CopyTo(file);
			}
			string text = File.ReadAllText(TraderFile);
			_traderItem = ReadTraderList(text) ?? _traderItem;
			_TraderYml.AssignLocalValue(text);
			_traderWatcher = new FileSystemWatcher(Paths.ConfigPath, TraderFileName);
			_traderWatcher.Changed += (_, _) => _traderFileChanged = true;
			_traderWatcher.Created += (_, _) => _traderFileChanged = true;
			_traderWatcher.Renamed += (_, _) => _traderFileChanged = true;
			_traderWatcher.EnableRaisingEvents = true;

			_harmony.PatchAll(Assembly.GetExecutingAssembly());
		}

		/// <summary>Hands a change of the watched trader file to the synced value on the main thread.</summary>
		private void Update()
		{
			if (!_traderFileChanged) return;
			_traderFileChanged = false;
			try
			{
				_TraderYml.AssignLocalValue(File.ReadAllText(TraderFile));
			}
			catch (IOException e)
			{
				RVLogger.LogError($"{TraderFileName} could not be read: {e.Message}");
			}
		}

		public ConfigEntry<T> config<T>(string group, string name, T defValue, ConfigDescription description) =>
			Config.Bind(group, name, defValue, description);

		public ConfigEntry<T> config<T>(string group, string name, T defValue, string description) =>
			config(group, name, defValue, new ConfigDescription(description));

		/// <summary>Makes the inactive container that keeps cloned prefabs out of the scene, once.</summary>
		public static void PrefabContainerInit()
		{
			if (_PrefabContainer) return;
			_PrefabContainer = new GameObject("RenegadeVikingsPrefabs");
			_PrefabContainer.SetActive(false);
			DontDestroyOnLoad(_PrefabContainer);
		}

		/// <summary>
		/// Reads the synced trader list into _traderItem and rebuilds the stock of the trader prefab
		/// and of the live traders from it. A list that isn't YAML or names an unknown item is logged
		/// and the stock stays as it was.
		/// </summary>
		public static void TraderYmlOnValueChanged()
		{
			List<TraderYaml> items = ReadTraderList(_TraderYml.Value);
			if (items == null) return;
			string unknown = items.Select(item => item.m_prefab).FirstOrDefault(prefab => ObjectDB.instance?.GetItemPrefab(prefab ?? "") == null);
			if (items.Count > 0 && unknown != null)
			{
				RVLogger.LogError($"{TraderFileName} names an unknown item: '{unknown}'");
				return;
			}
			_traderItem = items;
			IEnumerable<Trader> traders = FindObjectsOfType<Trader>().Where(trader => trader.gameObject.name.StartsWith("BLV_TraderViking"));
			Trader prefab = ZNetScene.instance ? ZNetScene.instance.GetPrefab("BLV_TraderViking")?.GetComponent<Trader>() : null;
			foreach (Trader trader in prefab ? traders.Append(prefab) : traders)
			{
				trader.m_items.Clear();
				foreach (TraderYaml item in _traderItem)
				{
					trader.m_items.Add(new Trader.TradeItem
					{
						m_prefab = ObjectDB.instance.GetItemPrefab(item.m_prefab).GetComponent<ItemDrop>(),
						m_stack = item.m_stack,
						m_price = item.m_price,
						m_requiredGlobalKey = item.m_requiredGlobalKey
					});
				}
			}
		}

		/// <summary>The trader list in the text (empty when it holds none), or null, logged, when it isn't one.</summary>
		private static List<TraderYaml> ReadTraderList(string text)
		{
			try
			{
				return Helper.ReadSerializedYml(text) ?? new List<TraderYaml>();
			}
			catch (Exception e)
			{
				RVLogger.LogError($"{TraderFileName} is not a valid trader list: {e.Message}");
				return null;
			}
		}
	}
}
