/*
 * Checks what the plug-in's single start, run by the shared fixture, left behind: the bound
 * settings and the .cfg text written from them, the trader file copied from the embedded default,
 * the loaded asset prefabs and the Harmony postfix on ZNetScene.Awake. Both values here come from
 * the user's edited .cfg that the fixture wrote before the start.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using RenegadeVikings.Functions;
using Xunit;

namespace RenegadeVikings.Tests;

[Collection("Game")]
public class StartTests(GameFixture game)
{
	[Fact]
	public void LoaderStartBindsSettingsLoadsAssetsWritesTraderListAndPatches()
	{
		string cfg = File.ReadAllText(Path.Combine(game.ConfigDir, "RenegadeVikings.cfg"));
		Assert.Equal(40f, ConfigData._renegadeT1SpawnChance.Value);
		// The fixture wrote 250; the 0 to 100 range shown below clamps it to 100, and the file is
		// rewritten with that value.
		Assert.Equal(100, ConfigData._renegadeT1NeutralChance.Value);
		Assert.Contains("Spawn Chance = 40", cfg);
		Assert.Contains("Neutral Spawn Chance = 100", cfg);
		Assert.Contains("## Chance to spawn each spawn interval\n# Setting type: Single\n# Default value: 13\nSpawn Chance = 13", cfg);
		Assert.Contains("# Acceptable value range: From 0 to 100", cfg);

		// The 23 levels and health settings are bound and written with their defaults.
		Assert.Equal(500f, ConfigData._renegadeTier1Health.Value);
		Assert.Contains("Overlord T6 Summoner Health = 1750", cfg);
		Assert.Contains("## Quality level of the weapons these vikings carry.", cfg);
		Assert.Equal(23, game.Plugin.Config.Entries.Count(e => e.Section == "Levels and Health"));

		string trader = Path.Combine(game.ConfigDir, "RenegadeVikings.Trader.yml");
		using (Stream shipped = typeof(Plugin).Assembly.GetManifestResourceStream("RenegadeVikings.Assets.TraderDefault.yml"))
		{
			// No trader file existed before the start, so it must equal the embedded default text
			// exactly.
			Assert.Equal(new StreamReader(shipped!).ReadToEnd(), File.ReadAllText(trader));
		}
		Assert.Equal(new[] { "ArrowFlint", "Honey", "HelmetYule", "ArrowIron" }, Plugin._traderItem.Select(i => i.m_prefab));

		Assert.NotNull(Plugin._warHorn.GetComponent<ItemDrop>());
		Assert.StartsWith("BRV_Healing", Plugin._healingPill.name);
		Assert.NotNull(Plugin._summonBatsSpawn.GetComponent<SpawnAbility>());
		Assert.NotNull(Plugin._summonSkeletonSpawn.GetComponent<SpawnAbility>());

		MethodBase awake = typeof(ZNetScene).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic);
		// The owner is the Harmony id the plug-in patched with.
		Assert.Contains(Harmony.GetPatchInfo(awake).Postfixes, p => p.owner == "RenegadeVikings");
	}
}
