using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using RenegadeVikings;
using UnityEngine;
using Xunit;

namespace RenegadeVikings.Tests;

/// <summary>
/// Starts the plug-in once, as the loader does, on a config folder that a user has already edited.
/// Harmony patches and the game's singletons are process-wide, so every test shares this start.
/// </summary>
public sealed class GameFixture : IDisposable
{
	public readonly string ConfigDir = Path.Combine(Path.GetTempPath(), "rv-tests-" + Guid.NewGuid().ToString("N"));
	public readonly List<string> Log = new();
	public readonly Plugin Plugin;

	public GameFixture()
	{
		Directory.CreateDirectory(ConfigDir);
		File.WriteAllText(Path.Combine(ConfigDir, "RenegadeVikings.cfg"), """
			[Renegade Viking T1]
			Spawn Chance = 40
			Neutral Spawn Chance = 250

			[Renegade Viking T2]
			Enable = false
			Biome = Swamp
			Loot Drop 2 = Amber:1:1
			Loot Drop 3 = NoSuchPrefab:1:1:0.1:false:true:false
			Loot Drop 4 = Ruby:one:1:0.1:false:true:false

			[Levels and Health]
			Renegade T1 Health = 500

			[War Horn]
			Recipe = false
			Crafting Station = piece_workbench
			Required Material 1 = Wood:5:2
			Required Material 2 = Stone:3:1
			Required Material 3 = Coins:10:5
			""");
		Paths.ConfigPath = ConfigDir;
		Plugin.RVLogger.LogEvent += (_, e) => Log.Add($"{e.Level}: {e.Data}");
		Plugin = Chainloader.LoadPlugin<Plugin>();
		Engine.Step();
	}

	public void Dispose() => Directory.Delete(ConfigDir, true);
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
