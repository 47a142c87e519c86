/*
 * Checks what the plug-in does over engine steps rather than at load: chest feeding, followers on
 * teleport, boss minimap pins, summon despawning, trader stock reloads and the faction of tames.
 * Each test loads a fresh world through StandInGame.LoadWorldScene, builds its scene with
 * StandInGame helpers, then advances the engine with Engine.Run or Engine.Step before it asserts.
 * All tests share the Game collection's fixture, so the plug-in, its config folder and static
 * lists such as Plugin._traderItem are one instance for the whole run. For that reason the trader
 * test puts back both the list and the trader file before it ends. WaitFor connects a file written
 * on disk to the engine steps after which its change shows.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace RenegadeVikings.Tests;

/// <summary>What runs on the engine's steps: chests, followers, pins, summons, the trader, tames.</summary>
[Collection("Game")]
public class CompanionTests(GameFixture game)
{
	/// <summary>
	/// GetComponent gives null when the prefab has no Character, so callers that use the result
	/// depend on the name being a character prefab.
	/// </summary>
	private static Character Spawn(string name, float x = 0f, float z = 0f) => StandInGame.Spawn(name, x, z).GetComponent<Character>();

	/// <summary>
	/// Sums m_stack over every slot, so a chest holding 3 raspberries counts 3, and the same chest
	/// with one stone added counts 4.
	/// </summary>
	private static int Count(Container chest) => chest.GetInventory().GetAllItems().Sum(i => i.m_stack);

	[Fact]
	public void HungryNeutralVikingWalksToTheNearestFoodChestAndEatsOne()
	{
		StandInGame.LoadWorldScene();
		Character viking = Spawn("BRV_NeutralVikingT2");
		// The Raspberry chest is 8 units away along x and the Honey chest 30 along z, so only the
		// near one should lose an item.
		Container chest = StandInGame.PlaceChest(8f, 0f, "Raspberry", 3);
		Container far = StandInGame.PlaceChest(0f, 30f, "Honey", 3);
		Engine.Run(20f);
		Assert.True(Utils.DistanceXZ(viking.transform.position, chest.transform.position) <= 2.1f);
		Assert.Equal(2, Count(chest));
		// The chest's ZDO string must show the new count as well, so eating has to reach the
		// networked data and not only the in-memory inventory.
		Assert.Equal("Raspberry:2", chest.GetComponent<ZNetView>().GetZDO().GetString("items"));
		Assert.False(viking.GetComponent<Tameable>().IsHungry());
		Assert.Equal(3, Count(far));

		// Just fed, it doesn't go to a chest.
		Container another = StandInGame.PlaceChest(6f, 6f, "Raspberry", 3);
		// Position is compared exactly, so even a small step toward the new chest would fail the
		// test.
		Vector3 before = viking.transform.position;
		Engine.Run(10f);
		Assert.Equal(before, viking.transform.position);
		Assert.Equal(3, Count(another));
	}

	[Fact]
	public void ChestHoldingAnythingElseOrTooFarIsPassedOver()
	{
		StandInGame.LoadWorldScene();
		Character viking = Spawn("BRV_NeutralVikingT2", 100f, 100f);
		Container mixed = StandInGame.PlaceChest(106f, 100f, "Raspberry", 3);
		// The single stone makes this chest mixed, and that alone is why it is passed over
		// although it is only 6 units from the viking.
		mixed.GetInventory().AddItem(ObjectDB.instance.GetItemPrefab("Stone"), 1);
		// This chest is 25 units away along z and holds only Honey; being skipped shows that 25 is
		// outside the reach in which the first test's chest at 8 was used.
		Container far = StandInGame.PlaceChest(100f, 125f, "Honey", 3);
		Engine.Run(20f);
		Assert.Equal(new Vector3(100f, 0f, 100f), viking.transform.position);
		// 3 raspberries plus 1 stone, untouched.
		Assert.Equal(4, Count(mixed));
		Assert.Equal(3, Count(far));
		Assert.True(viking.GetComponent<Tameable>().IsHungry());
	}

	[Fact]
	public void FollowersTeleportWithThePlayerOneUnitAhead()
	{
		StandInGame.LoadWorldScene();
		Character[] vikings = Enumerable.Range(0, 4).Select(i => Spawn("BRV_NeutralVikingT1", i * 2f, 5f)).ToArray();
		// Three are tamed, but only the first two get Command below. The third shows that taming
		// alone does not make a viking follow, and the fourth stays wild.
		foreach (Character v in vikings.Take(3)) v.GetComponent<Tameable>().Tame();
		StandInGame.Command(vikings[0]);
		StandInGame.Command(vikings[1]);
		Player player = Player.m_localPlayer;
		Quaternion facing = Quaternion.AngleAxis(90f, Vector3.up);
		player.TeleportTo(new Vector3(500f, 0f, 500f), facing, true);
		// A 90-degree turn about up points forward along +x, so for this facing ahead is
		// 501,0,500.
		Vector3 ahead = new Vector3(500f, 0f, 500f) + player.transform.forward;
		Assert.All(vikings.Take(2), v => Assert.True(Vector3.Distance(ahead, v.transform.position) < 0.01f && v.transform.rotation == facing));
		// The tamed viking that got no command and the wild one both stay exactly where they
		// spawned.
		Assert.Equal(new Vector3(4f, 0f, 5f), vikings[2].transform.position);
		Assert.Equal(new Vector3(6f, 0f, 5f), vikings[3].transform.position);
	}

	[Fact]
	public void OverlordHasAMinimapPinWhileItLives()
	{
		StandInGame.LoadWorldScene();
		Character overlord = Spawn("BLV_OverlordVikingT3", 40f, 40f);
		Engine.Run(1f);
		// Assert.Single also proves that the overlord adds no second pin and that the freshly
		// loaded world starts with none.
		Minimap.PinData pin = Assert.Single(Minimap.instance.m_pins);
		Assert.Equal(new Vector3(40f, 0f, 40f), pin.m_pos);
		Assert.Equal("TrophySkeletonHildir", pin.m_icon.name);
		// The same PinData reference is checked after one step, so the pin must be moved in place;
		// a pin removed and added again would leave this object at 40.
		overlord.transform.position = new Vector3(45f, 0f, 40f);
		Engine.Step();
		Assert.Equal(new Vector3(45f, 0f, 40f), pin.m_pos);
		StandInGame.Hit(overlord, Player.m_localPlayer, 100000f);
		Engine.Run(1f);
		Assert.Empty(Minimap.instance.m_pins);
	}

	[Fact]
	public void SummonsVanishWithoutASummonerNearby()
	{
		StandInGame.LoadWorldScene();
		Character summoner = Spawn("BLV_OverlordVikingT6Summoner");
		Character skeleton = Spawn("BRV_SkeletonEnemy", 5f, 0f);
		Character bat = Spawn("BRV_BatEnemy", 100f, 0f);
		Character straying = Spawn("BRV_BatEnemy", 10f, 0f);
		Engine.Run(1f);
		// Unity's bool conversion is false for a destroyed object, so these checks say which
		// summons still exist. The skeleton at 5 and the bat at 10 are near the summoner, while
		// the bat at 100 is gone.
		Assert.True(skeleton && straying);
		Assert.False(bat);
		Assert.Contains(Object.FindObjectsOfType<TimedDestruction>(), e => e.name.StartsWith("vfx_ghost_death"));

		// 10 units from the summoner was near enough and 45 is not; a single step is enough for
		// the bat to vanish.
		straying.transform.position = new Vector3(45f, 0f, 0f);
		Engine.Step();
		Assert.False(straying);
		StandInGame.Hit(summoner, Player.m_localPlayer, 100000f);
		Engine.Run(1f);
		Assert.False(skeleton);
	}

	[Fact]
	public void TraderSellsTheYamlListAndAnEditRebuildsItsStock()
	{
		// A list read at start that names an unknown item still builds the trader, without it.
		var read = Plugin._traderItem;
		Plugin._traderItem = read.Prepend(new RenegadeVikings.Utilities.TraderYaml { m_prefab = "NoSuchItem", m_stack = 1, m_price = 1 }).ToList();
		StandInGame.LoadWorldScene();
		// The list is put back before the comparison, so matching it shows that the trader built
		// at world load left the unknown first entry out.
		Plugin._traderItem = read;
		Trader trader = StandInGame.Spawn("BLV_TraderViking", 3f, 3f).GetComponent<Trader>();
		Assert.Equal(Plugin._traderItem.Select(i => i.m_prefab), trader.m_items.Select(i => i.m_prefab.name));
		HitData.DamageModifiers modifiers = trader.GetComponent<Humanoid>().m_damageModifiers;
		// Every field of DamageModifiers is read by reflection, so any damage type the struct
		// holds must be Immune.
		Assert.All(typeof(HitData.DamageModifiers).GetFields(), type => Assert.Equal(HitData.DamageModifier.Immune, type.GetValue(modifiers)));
		string file = Path.Combine(game.ConfigDir, "RenegadeVikings.Trader.yml");
		// Kept so the finally block can write the user's file back whatever the test did to it.
		string original = File.ReadAllText(file);
		try
		{
			// Waiting on the already spawned trader's list shows that an edit rebuilds the stock
			// of existing traders, not only of new ones.
			WaitFor(file, "- Prefab: Coins\n  Stack: 10\n  Price: 5\n  Required Global Key: defeated_eikthyr\n- Prefab: Wood\n  Stack: 20\n  Price: 7\n  Required Global Key: \"\"\n",
				() => trader.m_items.Count == 2);
			// Wood's required key is the empty string, which leaves a trailing space after its
			// price.
			Assert.Equal(new[] { "Coins x10 5 defeated_eikthyr", "Wood x20 7 " }, trader.m_items.Select(i => $"{i.m_prefab.name} x{i.m_stack} {i.m_price} {i.m_requiredGlobalKey}"));
			Assert.Equal(2, StandInGame.Spawn("BLV_TraderViking", 0f, 0f).GetComponent<Trader>().m_items.Count);

			// Cleared so the two waits below react only to lines logged by these edits.
			game.Log.Clear();
			WaitFor(file, "this: is: not: [ yaml", () => game.Log.Any(l => l.StartsWith("Error")));
			WaitFor(file, "- Prefab: NoSuchItem\n  Stack: 1\n  Price: 1\n", () => game.Log.Any(l => l.Contains("unknown item: 'NoSuchItem'")));
			// After a file that is not YAML and a file naming only an unknown item, the stock from
			// the last good edit is still there.
			Assert.Equal(new[] { "Coins", "Wood" }, trader.m_items.Select(i => i.m_prefab.name));
		}
		finally
		{
			// The original file is the shipped default with four entries, as the start test shows,
			// so four items means the restore has arrived.
			WaitFor(file, original, () => trader.m_items.Count == 4);
		}
	}

	/// <summary>Writes the file, then runs engine steps until the watcher's change has arrived.</summary>
	private static void WaitFor(string file, string text, System.Func<bool> done)
	{
		// The loop polls every 20 ms and steps the engine between polls, for at most about 10
		// seconds. The last assert fails the test when the condition still does not hold after
		// that.
		File.WriteAllText(file, text);
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < 10)
		{
			System.Threading.Thread.Sleep(20);
			Engine.Step();
		}
		Assert.True(done());
	}

	[Fact]
	public void TamedNeutralVikingJoinsThePlayersFaction()
	{
		StandInGame.LoadWorldScene();
		Character tamed = Spawn("BRV_NeutralVikingT1");
		Character wild = Spawn("BRV_NeutralVikingT1", 3f, 0f);
		tamed.GetComponent<Tameable>().Tame();
		Engine.Step();
		// The wild viking of the same prefab keeps Dverger, so the change comes from taming and
		// not from the prefab.
		Assert.Equal(Character.Faction.Players, tamed.m_faction);
		Assert.Equal(Character.Faction.Dverger, wild.m_faction);

		// The ZDO is taken before Destroy. Making a new object from it shows that the Players
		// faction is kept in the ZDO and comes back when the object is built again.
		ZDO saved = tamed.GetComponent<ZNetView>().GetZDO();
		Object.Destroy(tamed.gameObject);
		Character again = ZNetScene.instance.CreateObject(saved, Vector3.zero, Quaternion.identity).GetComponent<Character>();
		Assert.Equal(Character.Faction.Players, again.m_faction);
	}
}
