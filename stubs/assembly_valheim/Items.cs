// Stand-in for the game's items and crafting (ItemDrop with its item data, Attack, ObjectDB, Recipe,
// Piece requirements, crafting stations) and its storage (Inventory, Container).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Imitates the game's item, recipe and storage data as plain fields: ObjectDB indexes item prefabs
/// by name hash, Inventory keeps stacks in a flat list, and Container rebuilds its inventory from a
/// ZDO string when it wakes, looking prefabs up through ObjectDB.instance, so ObjectDB must already
/// have woken.
/// </summary>
public class StatusEffect : ScriptableObject
{
}

[Serializable]
public class Attack
{
	public string m_attackAnimation = "";
	public float m_attackStamina = 20f;
	public float m_attackEitr;
	public float m_attackHealth;
	public float m_speedFactor = 0.2f;
	public float m_speedFactorRotation = 0.2f;
	public float m_attackStartNoise = 10f;
	public float m_attackHitNoise = 30f;
	public float m_attackRayWidth;
	public bool m_bowDraw;
	public float m_drawDurationMin;
	public float m_drawStaminaDrain;
	public string m_drawAnimationState = "";
	public bool m_requiresReload;
	public string m_reloadAnimation = "";
	public float m_reloadTime = 2f;
	public float m_reloadStaminaDrain;
	public GameObject m_attackProjectile;
	public float m_projectileVel = 10f;
	public float m_projectileVelMin = 2f;
	public float m_projectileAccuracy = 10f;
	public float m_projectileAccuracyMin = 20f;
	public int m_projectileBursts = 1;
	public float m_burstInterval;
	public bool m_useCharacterFacingYAim;
	public EffectList m_startEffect = new();
}

public class ItemDrop : MonoBehaviour
{
	[Serializable]
	public class ItemData
	{
		public enum ItemType
		{
			None,
			Material,
			Consumable,
			OneHandedWeapon,
			Bow,
			Shield,
			Helmet,
			Chest,
			Ammo = 9,
			Customization,
			Legs,
			Hands,
			Trophy,
			TwoHandedWeapon,
			Torch,
			Misc,
			Shoulder,
			Utility,
			Tool,
			Attach_Atgeir,
			Fish,
			TwoHandedWeaponLeft,
			AmmoNonEquipable
		}

		[Serializable]
		public class SharedData
		{
			public string m_name = "";
			public ItemType m_itemType = ItemType.Misc;
			public int m_maxStackSize = 1;
			public int m_maxQuality = 1;
			public string m_ammoType = "";
			public HitData.DamageTypes m_damages;
			public Attack m_attack = new();
			public StatusEffect m_attackStatusEffect;
			public float m_aiAttackRange = 2f;
			public float m_aiAttackRangeMin;
			public float m_aiAttackInterval = 2f;
			public float m_aiAttackMaxAngle = 5f;
			public EffectList m_trailStartEffect = new();
		}

		public int m_stack = 1;
		public int m_quality = 1;
		public SharedData m_shared = new();
		[NonSerialized] public GameObject m_dropPrefab;
	}

	public ItemData m_itemData = new();

	public void SetQuality(int quality) => m_itemData.m_quality = quality;
}

public class CraftingStation : MonoBehaviour
{
	public string m_name = "";
}

public class Piece : MonoBehaviour
{
	[Serializable]
	public class Requirement
	{
		public ItemDrop m_resItem;
		public int m_amount = 1;
		public int m_extraAmountOnlyOneIngredient;
		public int m_amountPerLevel = 1;
		public bool m_recover = true;
	}

	public string m_name = "";
}

public class Recipe : ScriptableObject
{
	public ItemDrop m_item;
	public int m_amount = 1;
	public bool m_enabled = true;
	public float m_qualityResultAmountMultiplier = 1f;
	public CraftingStation m_craftingStation;
	public CraftingStation m_repairStation;
	public int m_minStationLevel = 1;
	public bool m_requireOnlyOneIngredient;
	public Piece.Requirement[] m_resources = Array.Empty<Piece.Requirement>();
}

public class ObjectDB : MonoBehaviour
{
	public static ObjectDB instance;
	public List<GameObject> m_items = new();
	public List<Recipe> m_recipes = new();
	[NonSerialized] public Dictionary<int, GameObject> m_itemByHash = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		instance = this;
		UpdateRegisters();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CopyOtherDB(ObjectDB other)
	{
		m_items = new List<GameObject>(other.m_items);
		m_recipes = new List<Recipe>(other.m_recipes);
		UpdateRegisters();
	}

	public void UpdateRegisters()
	{
		m_itemByHash.Clear();
		foreach (GameObject item in m_items) m_itemByHash[item.name.GetStableHashCode()] = item;
	}

	public GameObject GetItemPrefab(string name) => GetItemPrefab(name.GetStableHashCode());

	public GameObject GetItemPrefab(int hash) => m_itemByHash.TryGetValue(hash, out GameObject item) ? item : null;

	public Recipe GetRecipe(ItemDrop.ItemData item) =>
		m_recipes.FirstOrDefault(recipe => recipe.m_item != null && recipe.m_item.m_itemData.m_shared.m_name == item.m_shared.m_name);
}

public class Inventory
{
	private readonly List<ItemDrop.ItemData> m_inventory = new();
	public string m_name;
	public int m_width;
	public int m_height;
	public Action m_onChanged;

	public Inventory(string name, int w, int h)
	{
		m_name = name;
		m_width = w;
		m_height = h;
	}

	public List<ItemDrop.ItemData> GetAllItems() => m_inventory;

	/// <summary>Adds the amount of an item prefab, filling stacks up to their size.</summary>
	public void AddItem(GameObject prefab, int amount)
	{
		ItemDrop drop = prefab.GetComponent<ItemDrop>();
		// Width and height are never checked here, so the list grows without limit and no call
		// fails; the game's Inventory puts items into grid slots and refuses them when the grid is
		// full.
		while (amount > 0)
		{
			ItemDrop.ItemData stack = m_inventory.FirstOrDefault(i => i.m_dropPrefab == prefab && i.m_stack < i.m_shared.m_maxStackSize);
			if (stack == null)
			{
				stack = new ItemDrop.ItemData { m_shared = drop.m_itemData.m_shared, m_quality = drop.m_itemData.m_quality, m_stack = 0, m_dropPrefab = prefab };
				m_inventory.Add(stack);
			}
			int added = Math.Min(amount, Math.Max(1, stack.m_shared.m_maxStackSize) - stack.m_stack);
			stack.m_stack += added;
			amount -= added;
		}
		Changed();
	}

	public bool ContainsItem(ItemDrop.ItemData item) => m_inventory.Contains(item);

	public ItemDrop.ItemData GetItem(string name) => m_inventory.FirstOrDefault(i => i.m_shared.m_name == name);

	public int CountItems(string name) => m_inventory.Where(i => i.m_shared.m_name == name).Sum(i => i.m_stack);

	public bool RemoveOneItem(ItemDrop.ItemData item)
	{
		if (!m_inventory.Contains(item)) return false;
		if (--item.m_stack <= 0) m_inventory.Remove(item);
		Changed();
		return true;
	}

	/// <summary>Removes the amount of the named item; the caller tells the inventory it changed.</summary>
	public void RemoveItem(string name, int amount)
	{
		foreach (ItemDrop.ItemData item in m_inventory.Where(i => i.m_shared.m_name == name).ToList())
		{
			int removed = Math.Min(amount, item.m_stack);
			item.m_stack -= removed;
			amount -= removed;
			if (item.m_stack <= 0) m_inventory.Remove(item);
			if (amount <= 0) break;
		}
	}

	private void Changed() => m_onChanged?.Invoke();
}

public class Container : MonoBehaviour
{
	public string m_name = "Container";
	public int m_width = 3;
	public int m_height = 2;

	[NonSerialized] public ZNetView m_nview;
	[NonSerialized] public Inventory m_inventory;

	private void Awake()
	{
		m_nview = GetComponent<ZNetView>();
		m_inventory = new Inventory(m_name, m_width, m_height);
		Load();
	}

	public Inventory GetInventory() => m_inventory;

	/// <summary>Keeps the contents in the ZDO: prefab names and stacks.</summary>
	private void Save()
	{
		if (!m_nview.IsValid()) return;
		// Only the prefab name and stack count are written, so quality is lost when the container
		// loads again, whereas the game saves each item's fuller data through its inventory save.
		m_nview.GetZDO().Set("items", string.Join(";", m_inventory.GetAllItems().Select(i => i.m_dropPrefab.name + ":" + i.m_stack)));
	}

	private void Load()
	{
		if (!m_nview.IsValid()) return;
		foreach (string entry in m_nview.GetZDO().GetString("items").Split(';', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = entry.Split(':');
			GameObject prefab = ObjectDB.instance.GetItemPrefab(parts[0]);
			if (prefab != null) m_inventory.AddItem(prefab, int.Parse(parts[1]));
		}
	}
}
