/*
 * Checks single vikings as spawned in a loaded world: the name, look and gear rolled on spawn and
 * kept in the ZDO, settings changed while they live, the freeing of neutral vikings on a
 * renegade's death, and feeding or healing by hand. Settings belong to the one fixture that every
 * test in the Game collection shares, so each test that changes them puts its values back in a
 * finally block. Handlers counts subscribers of a setting's SettingChanged event through
 * reflection, which shows whether destroyed vikings still listen.
 */
using System.Linq;
using RenegadeVikings.Functions;
using UnityEngine;
using Xunit;

namespace RenegadeVikings.Tests;

/// <summary>A spawned viking: look, name and gear; live settings; death; feeding and healing.</summary>
[Collection("Game")]
public class VikingTests(GameFixture game)
{
	/// <summary>
	/// The neutral weapon pool is the union of the right-hand and left-hand lists that a new
	/// RenegadeSetup starts with.
	/// </summary>
	private static readonly string[] NeutralWeapons = new RenegadeSetup().m_weaponR.Concat(new RenegadeSetup().m_weaponL).ToArray();

	private static Humanoid Spawn(string name, float x = 0f, float z = 0f) => StandInGame.Spawn(name, x, z).GetComponent<Humanoid>();

	private static int Quality(GameObject item) => item.GetComponent<ItemDrop>().m_itemData.m_quality;

	/// <summary>
	/// Reads the event's private backing field; when nothing is subscribed the delegate is null and
	/// the count is 0.
	/// </summary>
	private static int Handlers(BepInEx.Configuration.ConfigEntryBase setting) =>
		((System.Delegate)setting.GetType().GetField("SettingChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(setting))?.GetInvocationList().Length ?? 0;

	[Fact]
	public void SpawnedVikingRollsLookNameAndGearOnceAndKeepsThemInItsZDO()
	{
		StandInGame.LoadWorldScene();
		// ZDO keys are int hashes of their names, so the name is read back with this stable hash.
		int nameKey = "VikingName".GetStableHashCode();
		for (int i = 0; i < 2; i++)
		{
			Humanoid neutral = Spawn("BLV_NeutralVikings", i, 0f);
			ZDO zdo = neutral.GetComponent<ZNetView>().GetZDO();
			Assert.StartsWith("$blv_", neutral.m_name);
			Assert.Equal(zdo.GetString(nameKey), neutral.m_name);
			// Single also proves that exactly one weapon was rolled, and it must come from the
			// pool.
			Assert.Contains(neutral.m_randomWeapon.Single().name, NeutralWeapons);
			Assert.Equal(3, neutral.m_randomSets.Single().m_items.Length);
		}

		Humanoid t4 = Spawn("BLV_RenegadeVikingT4");
		RenegadeSetup lists = t4.GetComponent<RenegadeSetup>();
		// A T4 renegade draws from the tier 4 one-handed and two-handed lists, with the fang bow
		// added as a further choice.
		Assert.Contains(t4.m_randomWeapon.Single().name, lists.m_weapon_Tier4.Concat(lists.m_weapon2H_Tier4).Append("BLV_DraugrFangBow"));

		Humanoid overlord = Spawn("BLV_OverlordVikingT1");
		Assert.Contains(overlord.m_randomWeapon.Single().name, lists.m_weapon_Tier2.Append("AtgeirBronze").Append("BLV_FineWoodBow"));
		// Weapon quality and armour quality follow the overlord level settings, not the item
		// prefabs.
		Assert.Equal(ConfigData._overlordDmgLevel.Value, Quality(overlord.m_randomWeapon.Single()));
		Assert.All(overlord.m_randomSets.Single().m_items, item => Assert.Equal(ConfigData._overlordArmorLevel.Value, Quality(item)));

		// The same viking made again from its ZDO, as when its zone loads, keeps its look and name.
		Humanoid first = Spawn("BLV_NeutralVikings", 7f, 7f);
		ZDO saved = first.GetComponent<ZNetView>().GetZDO();
		string name = first.m_name;
		int model = saved.GetInt("ModelIndex");
		int hair = saved.GetInt("HairItem");
		Object.Destroy(first.gameObject);
		// Five rebuilds from the same ZDO are made. A fresh roll could match the saved look once
		// by chance, but five matches in a row show the values are read back. The saved ints are
		// also checked so a rebuild does not write new values.
		for (int i = 0; i < 5; i++)
		{
			Engine.Step();
			Humanoid again = ZNetScene.instance.CreateObject(saved, new Vector3(7f, 0f, 7f), Quaternion.identity).GetComponent<Humanoid>();
			Assert.Equal((name, model, hair), (again.m_name, saved.GetInt("ModelIndex"), saved.GetInt("HairItem")));
			// The model index has to reach VisEquipment, not only the ZDO.
			Assert.Equal(model, again.GetComponent<VisEquipment>().m_modelIndex);
			Object.Destroy(again.gameObject);
		}
	}

	[Fact]
	public void GearQualityAndHealthFollowLiveSettings()
	{
		StandInGame.LoadWorldScene();
		// Baseline from earlier tests, taken before this test's three spawns.
		int handlers = Handlers(ConfigData._renegadeDmgLevel) + Handlers(ConfigData._neutralArmorLevel);
		Humanoid renegade = Spawn("BLV_RenegadeVikingT3");
		Humanoid neutral = Spawn("BRV_NeutralVikingT3");
		try
		{
			game.Plugin.Config["Levels and Health", "Renegade Damage Level"].SetSerializedValue("3");
			game.Plugin.Config["Levels and Health", "Neutral Armor Level"].SetSerializedValue("4");
			// No engine step happens between the change and these checks, so the living vikings
			// must update at once from the change event.
			Assert.Equal(3, Quality(renegade.m_randomWeapon.Single()));
			Assert.All(neutral.m_randomSets.SelectMany(s => s.m_items), item => Assert.Equal(4, Quality(item)));
			// A viking that is gone no longer listens to the settings.
			Object.Destroy(neutral.gameObject);
			Object.Destroy(Spawn("BLV_RenegadeVikingT3").gameObject);
			// Of the three vikings spawned here, only the first renegade is still alive, so the
			// total is the baseline plus one.
			Assert.Equal(handlers + 1, Handlers(ConfigData._renegadeDmgLevel) + Handlers(ConfigData._neutralArmorLevel));

			game.Plugin.Config["Levels and Health", "Renegade T3 Health"].SetSerializedValue("321");
			// The existing renegade keeps its max health of 200, while new spawns take 321. The
			// neutral T3 takes 321 too, so it reads the same Renegade T3 Health setting.
			Assert.Equal(200f, renegade.GetMaxHealth());
			Assert.Equal(321f, Spawn("BLV_RenegadeVikingT3").GetHealth());
			Assert.Equal(321f, Spawn("BRV_NeutralVikingT3").GetMaxHealth());
		}
		finally
		{
			// Back to the values the other tests expect: quality 1 and T3 health 200.
			ConfigData._renegadeDmgLevel.Value = 1;
			ConfigData._neutralArmorLevel.Value = 1;
			ConfigData._renegadeTier3Health.Value = 200f;
		}
	}

	[Fact]
	public void LocalPlayersKillOfARenegadeMayFreeANeutralVikingAtAThirdOfItsHealth()
	{
		StandInGame.LoadWorldScene();
		Character renegade = Spawn("BLV_RenegadeVikingT1", 5f, 5f);
		StandInGame.Hit(renegade, Player.m_localPlayer, 10000f);
		Assert.False(renegade);
		Character freed = Assert.Single(Character.GetAllCharacters(), c => c.name.StartsWith("BRV_NeutralVikingT1"));
		Assert.True(Vector3.Distance(freed.transform.position, new Vector3(5f, 0f, 5f)) < 1f);
		// The freeing chance for T1 is 100 after the fixture's 250 was clamped, so this kill
		// always frees one viking, whose health must be a third of its max to three decimals.
		Assert.Equal(freed.GetMaxHealth() / 3f, freed.GetHealth(), 3);

		// T3 at chance 100 frees its own tier; a kill by something else frees nobody.
		ConfigData._renegadeT3NeutralChance.Value = 100;
		try
		{
			StandInGame.Hit(Spawn("BLV_RenegadeVikingT3"), Player.m_localPlayer, 10000f);
			Assert.Single(Character.GetAllCharacters(), c => c.name.StartsWith("BRV_NeutralVikingT3"));
			// A kill with no attacker and a kill by another renegade free nobody, because only the
			// local player's kills count.
			StandInGame.Hit(Spawn("BLV_RenegadeVikingT1"), null, 10000f);
			StandInGame.Hit(Spawn("BLV_RenegadeVikingT1"), Spawn("BLV_RenegadeVikingT2"), 10000f);
			ConfigData._renegadeT1NeutralChance.Value = 0;
			StandInGame.Hit(Spawn("BLV_RenegadeVikingT1"), Player.m_localPlayer, 10000f);
			// Still the one T1 freed by the first kill: no later T1 death, including the player's
			// at chance 0, added another.
			Assert.Single(Character.GetAllCharacters(), c => c.name.StartsWith("BRV_NeutralVikingT1"));
		}
		finally
		{
			// T1 goes back to 100, the clamped value from the fixture's file.
			ConfigData._renegadeT1NeutralChance.Value = 100;
			ConfigData._renegadeT3NeutralChance.Value = 15;
		}
	}

	[Fact]
	public void FeedingANeutralVikingByHandNeedsItHungry()
	{
		StandInGame.LoadWorldScene();
		Player player = Player.m_localPlayer;
		Character viking = Spawn("BRV_NeutralVikingT1");
		StandInGame.Give("Raspberry", 3);
		player.m_hovering = viking.gameObject;

		StandInGame.Use("Raspberry");
		// The message uses the viking's m_name as it stands, without localisation.
		Assert.Equal("$brv_neutralrenegade_meadows is very happy.", player.m_messages.Last());
		Assert.Equal(2, player.GetInventory().CountItems("$item_raspberry"));
		Assert.False(viking.GetComponent<Tameable>().IsHungry());

		StandInGame.Use("Raspberry");
		Assert.Equal("$brv_neutralrenegade_meadows is not yet hungry.", player.m_messages.Last());
		// Refused because the viking is not hungry, so the raspberry is not used up.
		Assert.Equal(2, player.GetInventory().CountItems("$item_raspberry"));

		// Looking at nothing, the item goes to the game's own use: the player eats it.
		player.m_hovering = null;
		StandInGame.Use("Raspberry");
		Assert.Equal(1, player.GetInventory().CountItems("$item_raspberry"));
		Assert.StartsWith("You eat", player.m_messages.Last());
	}

	[Fact]
	public void HealingPillRestoresFiftyHealthOfAHoveredNeutralViking()
	{
		StandInGame.LoadWorldScene();
		Player player = Player.m_localPlayer;
		Character viking = Spawn("BRV_NeutralVikingT1");
		viking.SetHealth(20f);
		StandInGame.Give(Plugin._healingPill.name, 2);
		player.m_hovering = viking.gameObject;
		StandInGame.Use(Plugin._healingPill.name);
		// 20 plus 50 gives 70.
		Assert.Equal(70f, viking.GetHealth());
		Assert.Equal("$brv_neutralrenegade_meadows restored some health.", player.m_messages.Last());
		Assert.Equal(1, player.GetInventory().CountItems("$item_brv_healingpill"));

		// A renegade is not a neutral viking: the pill is the game's own use and nothing heals.
		Character renegade = Spawn("BLV_RenegadeVikingT1");
		renegade.SetHealth(20f);
		player.m_hovering = renegade.gameObject;
		StandInGame.Use(Plugin._healingPill.name);
		Assert.Equal(20f, renegade.GetHealth());
		// The count is unchanged, so the pill was not used up on the renegade either.
		Assert.Equal(1, player.GetInventory().CountItems("$item_brv_healingpill"));
	}
}
