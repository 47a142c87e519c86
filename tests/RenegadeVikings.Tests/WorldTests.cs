/*
 * Checks the world load as the plug-in handles it: prefabs registered on ZNetScene, health,
 * faction and loot from settings, AI gear and recipes on the world's ObjectDB, and entries
 * appended to the spawn system. Most expected values come from the user's edited .cfg that the
 * fixture wrote: T1 health 500, T2 disabled in Swamp with broken loot lines, and the War Horn
 * recipe settings. Other tests call Helper's drop-list parsing directly with good and bad entries,
 * and repeat a database copy and a spawn list update to show that repeats replace rather than
 * duplicate.
 */
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;
using Xunit;

namespace RenegadeVikings.Tests;

/// <summary>The world load: prefabs, loot, AI gear and recipes, spawn entries.</summary>
[Collection("Game")]
public class WorldTests(GameFixture game)
{
	private static T Prefab<T>(string name) => ZNetScene.instance.GetPrefab(name).GetComponent<T>();

	[Fact]
	public void WorldLoadRegistersEveryVikingWithSettingsAndLoot()
	{
		game.Log.Clear();
		StandInGame.LoadWorldScene();

		string[] names =
		{
			"BLV_VikingRagdoll", "BLV_NeutralVikings", "BLV_TraderViking", "BLV_OverlordVikingT6Summoner", "BRV_SkeletonEnemy", "BRV_BatEnemy",
			"brv_sfx_warhorn", "BRV_SummonSkeleton_Spawn", "BRV_SummonBats_Spawn", "BRV_RenegadeVikingT7Melee", "BRV_RenegadeVikingT7Magic",
			"BRV_NeutralVikingT6Magic", "BRV_NeutralVikingT7Melee", "BLV_OverlordVikingT6"
		};
		// 14 named prefabs plus three families for tiers 1 to 5 makes 29 names to find.
		names = names.Concat(Enumerable.Range(1, 5).SelectMany(t => new[] { $"BLV_RenegadeVikingT{t}", $"BLV_OverlordVikingT{t}", $"BRV_NeutralVikingT{t}" })).ToArray();
		Assert.All(names, name => Assert.NotNull(ZNetScene.instance.GetPrefab(name)));

		Humanoid t1 = Prefab<Humanoid>("BLV_RenegadeVikingT1");
		// Health 500 is the fixture's Renegade T1 Health, not a default.
		Assert.Equal(("T1Vikings", Character.Faction.Demon, 500f), (t1.m_group, t1.m_faction, t1.m_health));
		Assert.Equal(new[] { "Coins", "Amber", "AmberPearl", "Ruby" }, Prefab<CharacterDrop>("BLV_RenegadeVikingT1").m_drops.Select(d => d.m_prefab.name));

		Humanoid neutral = Prefab<Humanoid>("BRV_NeutralVikingT3");
		// Neutral T3 takes the Renegade T3 Health value, 200, as VikingTests also shows.
		Assert.Equal(("NeutralRenegadeVikingT3", Character.Faction.Dverger, 200f), (neutral.m_group, neutral.m_faction, neutral.m_health));
		Assert.NotNull(Prefab<TamedFix>("BRV_NeutralVikingT3"));
		Assert.Contains(Prefab<MonsterAI>("BRV_NeutralVikingT3").m_consumeItems, i => i.name == "Raspberry");
		Assert.Contains(Prefab<MonsterAI>("BRV_NeutralVikingT3").m_consumeItems, i => i.name == Plugin._healingPill.name);

		Humanoid summoner = Prefab<Humanoid>("BLV_OverlordVikingT6Summoner");
		Assert.Equal(("OverlordVikingT6Summoner", Character.Faction.Boss, 1750f), (summoner.m_group, summoner.m_faction, summoner.m_health));
		Assert.NotNull(Prefab<BossPin>("BLV_OverlordVikingT6Summoner"));
		Assert.Equal("BlackCore", Prefab<CharacterDrop>("BLV_OverlordVikingT6Summoner").m_drops.Last().m_prefab.name);
		Assert.Equal("vfx_skeleton_death", Prefab<FixedDespawn>("BRV_SkeletonEnemy").m_unsummonEffect.m_effectPrefabs[0].m_prefab.name);
		Assert.Null(Prefab<Tameable>("BRV_SkeletonEnemy"));
		// Same checks reference identity: the spawn ability must hold the plug-in's own bat
		// prefab, not a copy.
		Assert.Same(Plugin._summonedBats, Prefab<SpawnAbility>("BRV_SummonBats_Spawn").m_spawnPrefab[0]);

		// The T2 loot the user broke in the .cfg: three entries logged and skipped, the coins stay.
		Assert.Equal(new[] { "Coins" }, Prefab<CharacterDrop>("BLV_RenegadeVikingT2").m_drops.Select(d => d.m_prefab.name));
		// 'Amber:1:1' has too few fields, NoSuchPrefab is not in the scene, and "one" is not a
		// number; each entry gets its own log line.
		Assert.Contains(game.Log, l => l.Contains("Invalid drop format: 'Amber:1:1'"));
		Assert.Contains(game.Log, l => l.Contains("'NoSuchPrefab' not found"));
		Assert.Contains(game.Log, l => l.Contains("Failed to parse drop data for 'Ruby'"));
	}

	[Fact]
	public void DropListRulesSkipBadEntriesAndAlwaysReplace()
	{
		StandInGame.LoadWorldScene();
		GameObject go = new("drops");
		CharacterDrop drop = go.AddComponent<CharacterDrop>();
		drop.m_drops.Add(new CharacterDrop.Drop());

		Helper.SetDropList(drop, null, "Coins:1:2:1:false:true:false", "", "", "");
		// With no scene to look prefabs up in, the list is left as it was, including the
		// placeholder drop added above.
		Assert.Single(drop.m_drops);

		// The accepted entry is split on spaces, has its quotes stripped and ignores the extra
		// eighth word. The blank entry, the six-field Ruby entry and the non-numeric Amber entry
		// are all skipped, and the old list is replaced.
		Helper.SetDropList(drop, ZNetScene.instance, "\"Coins\" 2 4 0.5 true false true extra", "  ", "Ruby:1:1:0.1:false:true", "Amber:1:x:1:false:true:false");
		CharacterDrop.Drop coins = Assert.Single(drop.m_drops);
		Assert.Equal((2, 4, 0.5f, true, false, true), (coins.m_amountMin, coins.m_amountMax, coins.m_chance, coins.m_onePerPlayer, coins.m_levelMultiplier, coins.m_dontScale));

		Helper.SetDropList(drop, ZNetScene.instance, "Nothing:1:1:1:false:true:false", "", "", "");
		// When no entry parses, the list is still replaced, leaving it empty.
		Assert.Empty(drop.m_drops);

		// The overlord form takes six entries; "maybe" is not a bool, so BlackCore is skipped and
		// only Ruby stays.
		Helper.SetOverlordDropList(drop, ZNetScene.instance, "", "", "", "", "Ruby:1:1:1:false:true:false", "BlackCore:2:3:1:false:maybe:true");
		Assert.Equal(new[] { "Ruby" }, drop.m_drops.Select(d => d.m_prefab.name));
		Object.Destroy(go);
	}

	[Fact]
	public void WorldObjectDBGetsAIGearAndRecipesWhileTheMenuGetsNothing()
	{
		StandInGame.LoadMenuScene();
		// The menu's database gets none of the AI gear.
		Assert.Null(ObjectDB.instance.GetItemPrefab("BLV_FineWoodBow"));
		StandInGame.LoadWorldScene();

		ItemDrop.ItemData.SharedData bow = ObjectDB.instance.GetItemPrefab("BLV_FineWoodBow").GetComponent<ItemDrop>().m_itemData.m_shared;
		Assert.Equal(("Tier2Bow", "", "draugr_bow_projectile", 25f, 4f, false), (bow.m_name, bow.m_ammoType, bow.m_attack.m_attackProjectile.name, bow.m_aiAttackRange, bow.m_aiAttackInterval, bow.m_attack.m_bowDraw));
		ItemDrop.ItemData.SharedData original = ObjectDB.instance.GetItemPrefab("BowFineWood").GetComponent<ItemDrop>().m_itemData.m_shared;
		// The game's own bow keeps its name, projectile and range, so the AI bow is a separate
		// item and its edits leave the original alone.
		Assert.Equal(("$item_bowfinewood", "bow_projectile", 2f), (original.m_name, original.m_attack.m_attackProjectile.name, original.m_aiAttackRange));

		ItemDrop.ItemData.SharedData ripper = ObjectDB.instance.GetItemPrefab("BRV_CrossbowRipper").GetComponent<ItemDrop>().m_itemData.m_shared;
		Assert.Equal((160f, "DvergerArbalest_projectile", false), (ripper.m_damages.m_pierce, ripper.m_attack.m_attackProjectile.name, ripper.m_attack.m_requiresReload));
		ItemDrop.ItemData.SharedData summon = ObjectDB.instance.GetItemPrefab("BRV_AttackSummon_Skeleton").GetComponent<ItemDrop>().m_itemData.m_shared;
		Assert.Same(Plugin._summonSkeletonSpawn, summon.m_attack.m_attackProjectile);
		Assert.Equal(("staff_summon", 8f, 15f, "fx_summon_skeleton"), (summon.m_attack.m_attackAnimation, summon.m_aiAttackRangeMin, summon.m_aiAttackRange, summon.m_attack.m_startEffect.m_effectPrefabs[0].m_prefab.name));
		Assert.NotNull(ZNetScene.instance.GetPrefab("BRV_StaffLightning"));

		Recipe horn = ObjectDB.instance.GetRecipe(Plugin._warHorn.GetComponent<ItemDrop>().m_itemData);
		// Disabled and built from the fixture's Recipe = false, Crafting Station and
		// "name:amount:per level" material lines, in their order.
		Assert.False(horn.m_enabled);
		Assert.Equal("piece_workbench", horn.m_craftingStation.name);
		Assert.Equal(new[] { "Wood:5:2", "Stone:3:1", "Coins:10:5" }, horn.m_resources.Select(r => $"{r.m_resItem.name}:{r.m_amount}:{r.m_amountPerLevel}"));
		Recipe pill = ObjectDB.instance.GetRecipe(Plugin._healingPill.GetComponent<ItemDrop>().m_itemData);
		Assert.Equal(new[] { "Dandelion", "Mushroom", "Raspberry", "Resin" }, pill.m_resources.Select(r => r.m_resItem.name));
		Assert.Null(pill.m_craftingStation);
	}

	[Fact]
	public void CopyOtherDBInTheWorldAddsTheGearAgainWithoutDoubles()
	{
		StandInGame.LoadWorldScene();
		GameObject other = new("other");
		other.SetActive(false);
		ObjectDB otherDB = other.AddComponent<ObjectDB>();
		otherDB.m_items = new List<GameObject>(GameContent.Items);
		ObjectDB.instance.CopyOtherDB(otherDB);
		// Copying the game's items in again must leave one crossbow and one war-horn recipe, not
		// two.
		Assert.Single(ObjectDB.instance.m_items, i => i.name == "BLV_Crossbow");
		Assert.Single(ObjectDB.instance.m_recipes, r => r.name == "Recipe_BRV_WarHorn");
		Object.Destroy(other);
	}

	[Fact]
	public void SpawnSystemGetsEighteenEntriesFromSettingsAndARepeatReplacesThem()
	{
		StandInGame.LoadWorldScene();
		List<SpawnSystem.SpawnData> spawners = StandInGame.SpawnSystem.m_spawners;
		Assert.Equal(19, spawners.Count);
		Assert.Equal("Deer", spawners[0].m_name);
		Assert.All(spawners, s => Assert.NotNull(s.m_prefab));
		SpawnSystem.SpawnData t2 = spawners.Single(s => s.m_name == "RenegadeVikingT2");
		// Disabled and in Swamp as the fixture's .cfg set for T2.
		Assert.Equal((false, Heightmap.Biome.Swamp), (t2.m_enabled, t2.m_biome));

		game.Plugin.Config["Renegade Viking T1", "Spawn Chance"].SetSerializedValue("50");
		try
		{
			StandInGame.SpawnSystem.UpdateSpawnList();
			spawners = StandInGame.SpawnSystem.m_spawners;
			// Still 19 after the update, so a repeat replaces the plug-in's entries rather than
			// adding more.
			Assert.Equal(19, spawners.Count);
			Assert.Equal(50f, spawners.Single(s => s.m_name == "RenegadeVikingT1").m_spawnChance);
			Assert.Equal("Deer", spawners[0].m_name);
		}
		finally
		{
			// 40 is the value from the fixture's .cfg.
			ConfigData._renegadeT1SpawnChance.Value = 40f;
		}
	}
}
