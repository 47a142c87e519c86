// Stand-in for the game's content and for its part in running a world: the prefabs the plug-in
// looks up (built from Content.txt under an inactive prefab root), the menu and world scenes in the
// game's load order, and the local player's actions. The host and the tests both go through this.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class GameContent
{
	public static GameObject Root;
	public static readonly List<GameObject> Prefabs = new();
	public static readonly List<GameObject> Items = new();

	public static void Build()
	{
		if (Root) return;
		Root = new GameObject("_GamePrefabs");
		Root.SetActive(false);
		Object.DontDestroyOnLoad(Root);
		using Stream stream = typeof(GameContent).Assembly.GetManifestResourceStream("assembly_valheim.Content.txt");
		using StreamReader reader = new(stream!);
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (t.Length < 2 || t[0].StartsWith("#")) continue;
			if (t[0] == "sprite")
			{
				_ = new Sprite { name = t[1] };
				continue;
			}
			GameObject go = new(t[1]);
			go.transform.SetParent(Root.transform, false);
			switch (t[0])
			{
				case "effect":
					go.AddComponent<TimedDestruction>();
					break;
				case "item":
					MakeItem(go, Enum.Parse<ItemDrop.ItemData.ItemType>(t[2]), t.Length > 3 ? t[3] : null);
					break;
				case "player":
					MakePlayer(go);
					break;
				case "ragdoll":
					go.AddComponent<ZNetView>();
					go.AddComponent<Ragdoll>();
					break;
				case "creature":
					MakeCreature(go, Enum.Parse<Character.Faction>(t[2]), float.Parse(t[3]), t.Length > 4);
					break;
				case "station":
					go.AddComponent<ZNetView>();
					go.AddComponent<Piece>().m_name = "$piece_" + t[1];
					go.AddComponent<CraftingStation>().m_name = "$piece_" + t[1];
					break;
				case "chest":
					MakeChest(go);
					break;
			}
			Prefabs.Add(go);
		}
	}

	private static void MakeItem(GameObject go, ItemDrop.ItemData.ItemType type, string projectile)
	{
		go.AddComponent<ZNetView>();
		ItemDrop.ItemData.SharedData shared = go.AddComponent<ItemDrop>().m_itemData.m_shared;
		shared.m_name = "$item_" + go.name.ToLowerInvariant();
		shared.m_itemType = type;
		bool stacks = type == ItemDrop.ItemData.ItemType.Material || type == ItemDrop.ItemData.ItemType.Consumable || type == ItemDrop.ItemData.ItemType.Ammo;
		shared.m_maxStackSize = stacks ? 50 : 1;
		shared.m_maxQuality = stacks ? 1 : 4;
		if (projectile != null) shared.m_attack.m_attackProjectile = Prefabs.First(p => p.name == projectile);
		Items.Add(go);
	}

	private static void MakePlayer(GameObject go)
	{
		go.AddComponent<ZNetView>();
		go.AddComponent<ZSyncTransform>();
		go.AddComponent<ZSyncAnimation>();
		go.AddComponent<VisEquipment>();
		go.AddComponent<Rigidbody>();
		Player player = go.AddComponent<Player>();
		player.m_name = "Human";
		player.m_faction = Character.Faction.Players;
		player.m_health = 25f;
		go.AddComponent<PlayerController>();
		go.AddComponent<Talker>();
		go.AddComponent<Skills>();
		new GameObject("Visual").transform.SetParent(go.transform, false);
		go.transform.Find("Visual").gameObject.AddComponent<Animator>();
		new GameObject("EyePos").transform.SetParent(go.transform, false);
		go.transform.Find("EyePos").localPosition = new Vector3(0f, 1.7f, 0f);
	}

	private static void MakeCreature(GameObject go, Character.Faction faction, float health, bool tameable)
	{
		go.AddComponent<ZNetView>();
		go.AddComponent<ZSyncTransform>();
		go.AddComponent<ZSyncAnimation>();
		Humanoid humanoid = go.AddComponent<Humanoid>();
		humanoid.m_name = "$enemy_" + go.name.ToLowerInvariant();
		humanoid.m_faction = faction;
		humanoid.m_health = health;
		humanoid.m_defeatSetGlobalKey = "defeated_" + go.name.ToLowerInvariant();
		go.AddComponent<MonsterAI>();
		go.AddComponent<CharacterDrop>();
		if (tameable) go.AddComponent<Tameable>();
		new GameObject("Visual").transform.SetParent(go.transform, false);
		go.transform.Find("Visual").gameObject.AddComponent<Animator>();
	}

	private static void MakeChest(GameObject go)
	{
		go.AddComponent<ZNetView>();
		go.AddComponent<Piece>().m_name = "$piece_chestwood";
		go.AddComponent<Container>().m_name = "$piece_chestwood";
		GameObject model = new("New");
		model.transform.SetParent(go.transform, false);
		GameObject collider = new("collider") { layer = LayerMask.NameToLayer("piece") };
		collider.transform.SetParent(model.transform, false);
		collider.AddComponent<BoxCollider>();
	}
}

public static class StandInGame
{
	public static SpawnSystem SpawnSystem;

	/// <summary>The menu scene: its ObjectDB holds the game's items and recipes.</summary>
	public static void LoadMenuScene()
	{
		GameContent.Build();
		SceneManager.LoadScene("start");
		GameObject menu = new("_GameMain");
		// The menu's item database stays until the world's own takes over, as in the game's load.
		Object.DontDestroyOnLoad(menu);
		menu.SetActive(false);
		menu.AddComponent<ObjectDB>().m_items = new List<GameObject>(GameContent.Items);
		menu.SetActive(true);
	}

	/// <summary>
	/// The world scene "main": ZNetScene, then the world's ObjectDB, the zone system, the minimap, a
	/// spawn system with one list holding one of the game's own entries, and the local player at 0,0.
	/// </summary>
	public static void LoadWorldScene()
	{
		if (!ObjectDB.instance) LoadMenuScene();
		ObjectDB menuDB = ObjectDB.instance;
		SceneManager.LoadScene("main");

		GameObject scene = new("_ZNetScene");
		scene.SetActive(false);
		scene.AddComponent<ZNetScene>().m_prefabs = new List<GameObject>(GameContent.Prefabs);
		scene.SetActive(true);

		GameObject main = new("_GameMain");
		main.SetActive(false);
		main.AddComponent<ObjectDB>().m_items = new List<GameObject>(GameContent.Items);
		main.SetActive(true);
		Object.Destroy(menuDB.gameObject);

		new GameObject("_ZoneSystem").AddComponent<ZoneSystem>();
		new GameObject("_Minimap").AddComponent<Minimap>();

		GameObject spawner = new("_ZoneCtrl");
		spawner.SetActive(false);
		SpawnSystem = spawner.AddComponent<SpawnSystem>();
		GameObject list = new("SpawnList");
		list.transform.SetParent(spawner.transform, false);
		list.AddComponent<SpawnSystemList>().m_spawners.Add(new SpawnSystem.SpawnData
		{
			m_name = "Deer", m_prefab = ZNetScene.instance.GetPrefab("Deer"), m_biome = Heightmap.Biome.Meadows, m_maxSpawned = 2,
			m_spawnInterval = 60f, m_spawnChance = 50f
		});
		spawner.SetActive(true);

		Player.m_localPlayer = Object.Instantiate(ZNetScene.instance.GetPrefab("Player"), Vector3.zero, Quaternion.identity).GetComponent<Player>();
	}

	public static GameObject Spawn(string prefabName, float x, float z)
	{
		GameObject prefab = ZNetScene.instance.GetPrefab(prefabName) ?? throw new ArgumentException("No prefab " + prefabName);
		return Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity);
	}

	/// <summary>The id the host shows for a networked object: its ZDO's.</summary>
	public static long Id(Component component) => component.GetComponent<ZNetView>().GetZDO()?.m_uid ?? 0L;

	public static Character FindCharacter(long id) => Character.GetAllCharacters().FirstOrDefault(c => Id(c) == id);

	public static Container PlaceChest(float x, float z, string itemName, int amount)
	{
		Container chest = Spawn("piece_chest_wood", x, z).GetComponent<Container>();
		chest.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab(itemName) ?? throw new ArgumentException("No item " + itemName), amount);
		typeof(Container).GetMethod("Save", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(chest, null);
		return chest;
	}

	/// <summary>A hit from the attacker (null: not a character) with the given damage.</summary>
	public static void Hit(Character target, Character attacker, float damage)
	{
		HitData hit = new() { m_damage = { m_damage = damage }, m_point = target.transform.position };
		hit.SetAttacker(attacker);
		target.Damage(hit);
	}

	public static void Give(string itemName, int amount) =>
		Player.m_localPlayer.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab(itemName) ?? throw new ArgumentException("No item " + itemName), amount);

	/// <summary>The local player uses one of the named item from the inventory.</summary>
	public static void Use(string itemName)
	{
		Player player = Player.m_localPlayer;
		ItemDrop.ItemData item = player.GetInventory().GetAllItems().FirstOrDefault(i => i.m_dropPrefab.name == itemName) ??
		                         throw new ArgumentException("No " + itemName + " in the inventory");
		player.UseItem(player.GetInventory(), item, false);
	}

	/// <summary>The command a player gives a tame by interacting with it.</summary>
	public static void Command(Character tame) => tame.GetComponent<Tameable>().Command(Player.m_localPlayer);
}
