/*
 * Helper methods for building custom Viking prefabs and feeding them. Clone copies a prefab under
 * Plugin._PrefabContainer, and AddClonedObject registers the copy in ZNetScene or ObjectDB,
 * replacing any entry of the same name by default. SetDropList and SetOverlordDropList split
 * config strings with SplitConfig and turn them into CharacterDrop entries. GetNearbyContainers
 * finds chests near a point, and FeedVikings walks a Viking to a given container and eats one item
 * from it after a delay.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using HarmonyLib;
using JetBrains.Annotations;
using UnityEngine;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using System.Threading.Tasks;
using Object = UnityEngine.Object;

namespace RenegadeVikings.Utilities;

/// <summary>
/// Optional display hints for a configuration entry; each field is nullable, so a hint that is not
/// set stays null.
/// </summary>
public class ConfigurationManagerAttributes
{
	[UsedImplicitly] public bool? ShowRangeAsPercent;
	[UsedImplicitly] public int? Order;
	[UsedImplicitly] public bool? Browsable;
	[UsedImplicitly] public string? Category;
	[UsedImplicitly] public Action<BepInEx.Configuration.ConfigEntryBase>? CustomDrawer;
}

public static class Helper
{
	/// <summary>
	/// Counter shared by both RandomValue overloads; each call bumps it, so two calls with the same
	/// time and value still get different seeds.
	/// </summary>
	public static int seed;

	/// <summary>
	/// Creates the copy directly under Plugin._PrefabContainer, keeping local transform values, and
	/// renames it so that lookups by name find the clone and not its source.
	/// </summary>
	public static GameObject Clone(this GameObject gameObject, string name)
	{
		GameObject clone = Object.Instantiate(gameObject, Plugin._PrefabContainer.transform, false);
		clone.name = name;
		clone.transform.SetParent(Plugin._PrefabContainer.transform, false);
		return clone;
	}

	public static GameObject CloneItem(this GameObject gameObject, string name)
	{
		GameObject clone = Object.Instantiate(gameObject, Plugin._PrefabContainer.transform, false);
		clone.name = name;
		return clone;
	}
	
	/// <summary>
	/// Adds the object to both the prefab list and the name-hash map. An existing prefab with the
	/// same name is first removed from both, because adding the same hash key to the map again
	/// would throw. With overWrite false the existing entry stays and nothing is added.
	/// </summary>
	public static void AddClonedObject(this ZNetScene zNetScene, GameObject gameObject, bool overWrite = true)
	{
		GameObject prefab;
		if ((prefab = zNetScene.GetPrefab(gameObject.name)) != null)
		{
			if (!overWrite) return;
			zNetScene.m_prefabs.Remove(prefab);
			zNetScene.m_namedPrefabs.Remove(gameObject.name.GetStableHashCode());
		}
		zNetScene.m_prefabs.Add(gameObject);
		zNetScene.m_namedPrefabs.Add(gameObject.name.GetStableHashCode(), gameObject);
	}
	
	public static void AddClonedObject(this ObjectDB objectDB, GameObject gameObject, bool overWrite = true)
	{
		GameObject prefab;
		if ((prefab = objectDB.GetItemPrefab(gameObject.name)) != null)
		{
			if (!overWrite) return;
			objectDB.m_items.Remove(prefab);
			objectDB.m_itemByHash.Remove(gameObject.name.GetStableHashCode());
		}
		objectDB.m_items.Add(gameObject);
		objectDB.m_itemByHash.Add(gameObject.name.GetStableHashCode(), gameObject);
	}

	/// <summary>
	/// Finds an existing recipe by the item it produces; that recipe is replaced unless overWrite
	/// is false, in which case the new one is dropped.
	/// </summary>
	public static void AddRecipe(this ObjectDB objectDB, Recipe recipe, bool overWrite = true)
	{
		Recipe? toOverwrite;
		if ((toOverwrite = objectDB.GetRecipe(recipe.m_item.m_itemData)) != null)
		{
			if (!overWrite) return;
			objectDB.m_recipes.Remove(toOverwrite);
		}
		objectDB.m_recipes.Add(recipe);
	}

	/// <summary>
	/// Reseeds UnityEngine.Random's global state from game time plus value in milliseconds plus the
	/// bumped seed, then scales a 0..1 draw by value. Example: Time.time 12.5, value 2 and seed 3
	/// after the increment give InitState(14503) and a result between 0 and 2.
	/// </summary>
	public static float RandomValue(this float value)
	{
		seed++;
		UnityEngine.Random.InitState((int)((Time.time + value) * 1000) + seed);
		return value * UnityEngine.Random.value;
	}

	/// <summary>
	/// Returns an index from 0 to value-1, because the upper bound is lowered by 0.0001 before
	/// flooring. Example: value 3 draws up to 2.9999 and floors to 0, 1 or 2.
	/// </summary>
	public static int RandomValue(this int value)
	{
		seed++;
		UnityEngine.Random.InitState((int)((Time.time + value) * 1000) + seed);
		return Mathf.FloorToInt(UnityEngine.Random.Range(0f, value - 0.0001f));
	}

	public static string GetRandomElement(this string[] array) => array[array.Length.RandomValue()];

	/// <summary>
	/// Destroys only the first component of that type, if there is one; Object.Destroy takes effect
	/// at the end of the frame.
	/// </summary>
	public static void RemoveComponent(this GameObject gameObject, Type type)
	{
		Component component = gameObject.GetComponent(type);
		if (component != null)
		{
			Object.Destroy(component);
		}
	}

	public static List<TraderYaml>? ReadSerializedYml(string str)
	{
		IDeserializer deserializer = new DeserializerBuilder().WithNamingConvention(CamelCaseNamingConvention.Instance)
			.Build();
		return deserializer.Deserialize<List<TraderYaml>>(str);
	}
	
	/// <summary>
	/// Collects containers that have colliders on the "piece" layer inside the sphere and returns
	/// them nearest first. A negative range is clamped to zero, and any exception yields an empty
	/// list.
	/// </summary>
	public static List<Container> GetNearbyContainers(Vector3 center, float range, MonsterAI monsterAI)
	{
		try
		{
			List<Container> containerList = new();
			foreach (Collider collider in Physics.OverlapSphere(center, Mathf.Max(range, 0.0f), LayerMask.GetMask("piece")))
			{
				// The Container is looked for two transform levels above the collider; the
				// null-conditional chain skips colliders that lack that hierarchy.
				Container? container = collider.transform.parent?.parent?.gameObject?.GetComponent<Container>();
				if (container != null)
				{
					if (container.GetComponent<ZNetView>()?.IsValid() != true) continue;
					if (!container.name.StartsWith("piece_chest") && !container.name.StartsWith("Container")) continue;
					if (container.GetInventory() == null) continue;
					foreach (ItemDrop.ItemData _ in container.GetInventory().GetAllItems().Where(
						         allItem => monsterAI.m_consumeItems.Exists(x =>
							         x.m_itemData.m_shared.m_name == allItem.m_shared.m_name)))
					{
					}

					containerList.Add(container);
				}
			}

			containerList = containerList.OrderBy(x => Vector3.Distance(x.transform.position, center)).ToList();
			return containerList;
		}
		catch
		{
			return new List<Container>();
		}
	}

	/// <summary>
	/// Plays the eating feedback: it fires the consume callback, spawns the Humanoid's consume
	/// effects at the character, and triggers the synced "consume" animation through the private
	/// m_animator field. The character must be a Humanoid, or the forced cast yields null.
	/// </summary>
	private static void ConsumeFood(ItemDrop.ItemData item, MonsterAI monsterAI, Character character)
	{
		monsterAI.m_onConsumedItem?.Invoke(null!);
		(character as Humanoid)!.m_consumeItemEffects.Create(character.transform.position, Quaternion.identity);
		Traverse.Create(monsterAI).Field("m_animator").GetValue<ZSyncAnimation>()
			.SetTrigger("consume");
	}
	
	/// <summary>
	/// Waits delay milliseconds and then makes one attempt. Any failed check below ends that
	/// attempt, so the Viking only keeps approaching if the method is called again.
	/// </summary>
	public static async void FeedVikings(MonsterAI monsterAI, Tameable tameable, Character character, Container container, ItemDrop.ItemData item, int delay)
	{
		await Task.Delay(delay);
		// Checked after the delay, because the Viking may have been destroyed or fed in the
		// meantime.
		if (tameable == null || !tameable.IsHungry()) return;
		// A container is used only if every item in it is in the consume list; a single non-food
		// item rejects it.
		if (container.GetInventory().GetAllItems().Any(allItem => !monsterAI.m_consumeItems.Exists(x => x.m_itemData.m_shared.m_name == allItem.m_shared.m_name))) return;
		ZoneSystem.instance.GetGroundHeight(container.transform.position, out float height);
		Vector3 position = new(container.transform.position.x, height, container.transform.position.z);
		Traverse traverseInstance = Traverse.Create(monsterAI);
		// Setting the last path-find time to zero makes MoveTo compute a fresh path on this call.
		traverseInstance.Field("m_lastFindPathTime").SetValue(0);
		bool arrived = traverseInstance.Method("MoveTo", 0.05f, position, 2f, false).GetValue<bool>();
		// Also requires the container to be within 2 units of the Viking's height, so a Viking on
		// a different floor does not eat from it.
		if (!(arrived &&
		      Mathf.Abs(container.transform.position.y - monsterAI.transform.position.y) <= 2f))
			return;
		traverseInstance.Method("LookAt", container.transform.position).GetValue();
		if (!traverseInstance.Method("IsLookingAt", container.transform.position, 90f).GetValue<bool>()) return;
		traverseInstance.Field("m_aiStatus").SetValue("Consume Item");
		ConsumeFood(item, monsterAI, character);
		// Removes one unit by shared name. It then calls the private Inventory.Changed and
		// Container.Save, so the change is signalled and the container runs its save.
		container.GetInventory().RemoveItem(item.m_shared.m_name, 1);
		typeof(Inventory).GetMethod("Changed", BindingFlags.NonPublic | BindingFlags.Instance)!
			.Invoke(container.GetInventory(), null);
		typeof(Container).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(container, null);
	}

	/// <summary>
	/// Splits a drop config on spaces and colons that are outside double quotes. The quote
	/// characters are dropped and empty tokens are skipped. Example: "Fine Wood":1:3 0.5 true false
	/// false gives Fine Wood, 1, 3, 0.5, true, false, false.
	/// </summary>
	private static string[] SplitConfig(string config)
	{
		var result = new List<string>();
		var current = new StringBuilder();
		bool inQuotes = false;

		foreach (char c in config)
		{
			if (c == '\"')
			{
				inQuotes = !inQuotes;
				continue;
			}

			if ((c == ' ' || c == ':') && !inQuotes)
			{
				if (current.Length > 0)
				{
					result.Add(current.ToString());
					current.Clear();
				}
				continue;
			}

			current.Append(c);
		}

		if (current.Length > 0)
			result.Add(current.ToString());

		return result.ToArray();
	}

	/// <summary>
	/// Builds a new drop list from up to four strings and replaces characterDrop.m_drops with it.
	/// Blank or rejected strings just leave fewer drops, and if all four fail the list is empty.
	/// Each string needs seven fields, in this order: prefab name, min, max, chance and three
	/// booleans. Any fields after the seventh are ignored.
	/// </summary>
	public static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene, string config1, string config2, string config3, string config4)
	{
		if (characterDrop == null || zNetScene == null)
			return;

		string[] configs = { config1, config2, config3, config4 };
		List<CharacterDrop.Drop> dropList = new();

		foreach (string config in configs)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(config))
					continue;

				// Split by ':', ' ', or quotes
				string[] parts = SplitConfig(config);

				if (parts.Length < 7)
				{
					Plugin.RVLogger.LogWarning($"Invalid drop format: '{config}' (expected 7 parts), skipping.");
					continue;
				}

				string itemName = parts[0].Trim();
				GameObject prefab = zNetScene.GetPrefab(itemName.GetStableHashCode());

				if (prefab == null)
				{
					Plugin.RVLogger.LogWarning($"Item prefab '{itemName}' not found in ZNetScene. Skipping.");
					continue;
				}

				// The booleans go through bool.TryParse, so only true or false, in any letter
				// case, are accepted.
				if (!int.TryParse(parts[1], out int min) ||
				    !int.TryParse(parts[2], out int max) ||
				    !float.TryParse(parts[3], out float chance) ||
				    !bool.TryParse(parts[4], out bool onePerPlayer) ||
				    !bool.TryParse(parts[5], out bool levelMultiplier) ||
				    !bool.TryParse(parts[6], out bool dontScale))
				{
					Plugin.RVLogger.LogWarning($"Failed to parse drop data for '{itemName}'. Skipping.");
					continue;
				}

				CharacterDrop.Drop drop = new()
				{
					m_prefab = prefab,
					m_amountMin = min,
					m_amountMax = max,
					m_chance = chance,
					m_onePerPlayer = onePerPlayer,
					m_levelMultiplier = levelMultiplier,
					m_dontScale = dontScale
				};

				dropList.Add(drop);
			}
			catch (Exception ex)
			{
				Plugin.RVLogger.LogWarning($"Exception processing drop config '{config}': {ex.Message}");
			}
		}

		characterDrop.m_drops = dropList;
	}

	/// <summary>
	/// Same parsing and replacement as SetDropList, but over six strings.
	/// </summary>
	public static void SetOverlordDropList(CharacterDrop characterDrop, ZNetScene zNetScene, string config1, string config2, string config3, string config4, string config5, string config6)
	{
		if (characterDrop == null || zNetScene == null)
			return;

		string[] configs = { config1, config2, config3, config4, config5, config6 };
		List<CharacterDrop.Drop> dropList = new();

		foreach (string config in configs)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(config))
					continue;

				// Split by ':', ' ', or quotes
				string[] parts = SplitConfig(config);

				if (parts.Length < 7)
				{
					Plugin.RVLogger.LogWarning($"Invalid drop format: '{config}' (expected 7 parts), skipping.");
					continue;
				}

				string itemName = parts[0].Trim();
				GameObject prefab = zNetScene.GetPrefab(itemName.GetStableHashCode());

				if (prefab == null)
				{
					Plugin.RVLogger.LogWarning($"Item prefab '{itemName}' not found in ZNetScene. Skipping.");
					continue;
				}

				if (!int.TryParse(parts[1], out int min) ||
				    !int.TryParse(parts[2], out int max) ||
				    !float.TryParse(parts[3], out float chance) ||
				    !bool.TryParse(parts[4], out bool onePerPlayer) ||
				    !bool.TryParse(parts[5], out bool levelMultiplier) ||
				    !bool.TryParse(parts[6], out bool dontScale))
				{
					Plugin.RVLogger.LogWarning($"Failed to parse drop data for '{itemName}'. Skipping.");
					continue;
				}

				CharacterDrop.Drop drop = new()
				{
					m_prefab = prefab,
					m_amountMin = min,
					m_amountMax = max,
					m_chance = chance,
					m_onePerPlayer = onePerPlayer,
					m_levelMultiplier = levelMultiplier,
					m_dontScale = dontScale
				};

				dropList.Add(drop);
			}
			catch (Exception ex)
			{
				Plugin.RVLogger.LogWarning($"Exception processing drop config '{config}': {ex.Message}");
			}
		}

		characterDrop.m_drops = dropList;
	}
}
