/*
 * Registers every setting of the mod by passing a section string, a key text, a default value and
 * a description to Plugin._instance.config, then stores each result in a static field of
 * ConfigData. Init is the only public member and the single entry point. It calls one private
 * method per viking group, then the shared health and equipment-level method, then the war horn
 * recipe method. The methods share no state in this file apart from the constant section and help
 * strings at the end of the class. In this file the ConfigData fields are assigned only through
 * Init's calls, so Init has to run after Plugin._instance is set and before those fields are read.
 */
using BepInEx.Configuration;
using UnityEngine;

namespace RenegadeVikings.Functions;

/// <summary>
/// Static holder with no fields of its own: besides the binding methods it declares only const
/// strings, which give each group its section name and each kind of setting its help text. Every
/// group reuses the same key texts, such as "Enable", "Biome" and "Spawn Chance", so the section
/// string is the only thing that tells one group's entries apart from another's. If two groups were
/// given the same section constant, they would pass identical section and key pairs to
/// Plugin._instance.config.
/// </summary>
public static class ConfigSetup
{
	/// <summary>
	/// Calls each of the twenty private binding methods once, in a fixed order. No callee reads
	/// anything another one writes, so reordering the calls leaves every stored value the same and
	/// changes only the order of the calls into Plugin._instance.config. Plugin._instance must
	/// already be non-null, because the first callee dereferences it; a null would throw a
	/// NullReferenceException before any field is set. Calling Init a second time would repeat
	/// every call with the same section and key pairs and overwrite each ConfigData field with the
	/// new result.
	/// </summary>
	public static void Init()
	{
		// The two groups that are not renegades or overlords come first: the neutral vikings and
		// the trader.
		NeutralViking();
		TraderViking();
		// Renegade tiers follow the biome order of their defaults, from Meadows at T1 to AshLands
		// at T7. T6 and T7 each split into a magic variant and a melee variant with separate
		// sections and fields.
		RenegadeT1();
		RenegadeT2();
		RenegadeT3();
		RenegadeT4();
		RenegadeT5();
		// Magic is bound before melee at T6 and melee before magic at T7; neither order affects
		// the stored values.
		RenegadeT6Magic();
		RenegadeT6Melee();
		RenegadeT7Melee();
		RenegadeT7Magic();
		// Overlord tiers T1 to T6 use the same biome defaults as renegade tiers T1 to T6, and the
		// T6 summoner shares the Mistlands default with OverlordT6.
		OverlordT1();
		OverlordT2();
		OverlordT3();
		OverlordT4();
		OverlordT5();
		OverlordT6();
		OverlordT6Summoner();
		// Health and equipment quality for all groups sit in one shared section rather than in
		// each group's own section.
		LevelsAndHealth();
		// The war horn recipe is the only setting bound here that is not tied to a viking group.
		WarHorn();
	}

	/// <summary>
	/// Binds the recipe settings for the war horn item: an on/off switch, the crafting station name
	/// and three material strings. Unlike the other methods, it keeps its section text in a local
	/// variable instead of a class constant, so renaming the section means editing this method.
	/// Each material string follows _matDesc: item name, amount and amount per level, separated by
	/// colons. This method does not split or check the strings, so a malformed one is stored
	/// exactly as given.
	/// </summary>
	private static void WarHorn()
	{
		string sect = "War Horn";
		// The description says a change to this switch needs a logout; this method only binds the
		// entry and does not watch it for changes.
		ConfigData._enableWarHorn = Plugin._instance.config(sect, "Recipe", defValue: true, new ConfigDescription("Enable/Disables recipe. (Needs Logout)"));
		// The station is given as a plain string, "piece_workbench" by default, and nothing here
		// checks that it names an existing station.
		ConfigData._warHornCraftingStation = Plugin._instance.config(sect, "Crafting Station", "piece_workbench", new ConfigDescription(_craftingStationDesc));
		// Read under _matDesc's format, "Bronze:2:1" is the item Bronze, amount 2, and 1 per
		// level.
		ConfigData._warHornMat1 = Plugin._instance.config(sect, "Required Material 1", "Bronze:2:1", new ConfigDescription(_matDesc));
		// TrollHide follows the same pattern as Bronze: amount 2 and 1 per level.
		ConfigData._warHornMat2 = Plugin._instance.config(sect, "Required Material 2", "TrollHide:2:1", new ConfigDescription(_matDesc));
		// Coins use amount 300 and 150 per level, so this is by far the largest of the three
		// default material amounts.
		ConfigData._warHornMat3 = Plugin._instance.config(sect, "Required Material 3", "Coins:300:150", new ConfigDescription(_matDesc));
	}

	/// <summary>
	/// Binds the spawn, placement, behaviour and level settings for the neutral group, 25 entries
	/// in all. Its key set matches a renegade tier except for the four loot drops and the neutral
	/// spawn chance, which only renegade sections bind. Its defaults make neutrals rare and widely
	/// spaced: an interval of 2200 and a minimum spacing of 400, against 400 and 128 for renegades.
	/// </summary>
	private static void NeutralViking()
	{
		// Each group has its own "Enable" entry, so turning off the neutral group leaves every
		// other group's switch as it is.
		ConfigData._neutralEnable = Plugin._instance.config(_neutralSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		// The default's type, Heightmap.Biome, becomes the entry's type, so the stored value is
		// the game's biome enum rather than a string.
		ConfigData._neutralBiome = Plugin._instance.config(_neutralSect, "Biome", Heightmap.Biome.Meadows, new ConfigDescription(_biomeDesc));
		// Heightmap.BiomeArea.Everything is the biome area default in every group, including the
		// trader.
		ConfigData._neutralBiomeArea = Plugin._instance.config(_neutralSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		// Max Spawned is an int, while intervals, chances and distances are floats. The literal's
		// type decides which overload or type argument of config is used, so writing 1f here would
		// change the type that the ConfigData field has to accept.
		ConfigData._neutralMaxSpawned = Plugin._instance.config(_neutralSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		// 2200 for neutrals; the trader uses 1800, every renegade tier 400 and every overlord tier
		// 4000, so neutrals have the second-longest default interval.
		ConfigData._neutralSpawnInterval = Plugin._instance.config(_neutralSect, "Spawn Interval", 2200f, new ConfigDescription(_spawnIntervalDesc));
		// 12 here, the same as the trader; renegade chances run from 13 down to 9 and overlord
		// chances are 3.
		ConfigData._neutralSpawnChance = Plugin._instance.config(_neutralSect, "Spawn Chance", 12f, new ConfigDescription(_spawnChanceDesc));
		// The help text calls this the minimum distance to another instance; 400 matches the
		// trader, against 128 for renegades and 2000 for overlords.
		ConfigData._neutralSpawnDistance = Plugin._instance.config(_neutralSect, "Spawn Distance", 400f, new ConfigDescription(_spawnDistanceDesc));
		// The key defaults to an empty string for the neutral group, the trader and every renegade
		// tier; only the overlord sections default to a named key.
		ConfigData._neutralGlobalKey = Plugin._instance.config(_neutralSect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		// Group Size Min and Max both default to 1 in every group, so by default each spawn is a
		// single viking. Nothing here checks that Min is not above Max; both values are stored as
		// entered.
		ConfigData._neutralGroupSizeMin = Plugin._instance.config(_neutralSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._neutralGroupSizeMax = Plugin._instance.config(_neutralSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		// A radius of 250 for neutrals, between the renegades' 64 and the trader's 800.
		ConfigData._neutralGroupRadius = Plugin._instance.config(_neutralSect, "Group Radius", 250f, new ConfigDescription(_groupingDesc));
		// Day and night both default to true here; the trader is the only group whose night
		// default is false.
		ConfigData._neutralSpawnAtDay = Plugin._instance.config(_neutralSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._neutralSpawnAtNight = Plugin._instance.config(_neutralSect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		// Altitude 0 to 1000 and tilt 0 to 35 are the defaults in every group; nothing here checks
		// that a Min value stays below its Max.
		ConfigData._neutralMinAltitude = Plugin._instance.config(_neutralSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._neutralMaxAltitude = Plugin._instance.config(_neutralSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._neutralMinTilt = Plugin._instance.config(_neutralSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._neutralMaxTilt = Plugin._instance.config(_neutralSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		// In Forest false with Outside Forest true is the pair the neutral group shares with the
		// trader and OverlordT1; Renegade T1 uses the reverse pair.
		ConfigData._neutralInForest = Plugin._instance.config(_neutralSect, "In Forest", defValue: false, new ConfigDescription(_forestDesc));
		ConfigData._neutralOutForest = Plugin._instance.config(_neutralSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		// Hunt Player and Ground Offset share the _statesDesc text. Hunt Player defaults to false
		// and Ground Offset to 0.5 in every group that binds them.
		ConfigData._neutralHuntPlayer = Plugin._instance.config(_neutralSect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._neutralGroundOffset = Plugin._instance.config(_neutralSect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		// Max Level is bound before Min Level, unlike the other Min and Max pairs, which bind Min
		// first. The default range is 1 to 3 in every group that has level settings.
		ConfigData._neutralMaxLevel = Plugin._instance.config(_neutralSect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._neutralMinLevel = Plugin._instance.config(_neutralSect, "Min Level", 1, new ConfigDescription(_levelDesc));
		// LevelUp Min Center Distance defaults to 800 and Override LevelUp Chance to -1 in every
		// group with level settings. All four level entries carry the same generic _levelDesc
		// text.
		ConfigData._neutralLevelUpMinCenterDistance = Plugin._instance.config(_neutralSect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._neutralOverrideLevelUpChance = Plugin._instance.config(_neutralSect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
	}

	/// <summary>
	/// Binds only the trader's spawn and placement settings. It stops after the forest flags and
	/// binds no hunt, ground offset, level, loot or neutral chance entries: 19 entries against the
	/// neutral group's 25. The trader also has no health entry in LevelsAndHealth.
	/// </summary>
	private static void TraderViking()
	{
		ConfigData._traderEnable = Plugin._instance.config(_traderSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		// Meadows by default, the same biome as the neutral group, Renegade T1 and OverlordT1.
		ConfigData._traderBiome = Plugin._instance.config(_traderSect, "Biome", Heightmap.Biome.Meadows, new ConfigDescription(_biomeDesc));
		ConfigData._traderBiomeArea = Plugin._instance.config(_traderSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._traderMaxSpawned = Plugin._instance.config(_traderSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		// 1800 for the trader, shorter than the neutral group's 2200 but well above the renegades'
		// 400.
		ConfigData._traderSpawnInterval = Plugin._instance.config(_traderSect, "Spawn Interval", 1800f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._traderSpawnChance = Plugin._instance.config(_traderSect, "Spawn Chance", 12f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._traderSpawnDistance = Plugin._instance.config(_traderSect, "Spawn Distance", 400f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._traderGlobalKey = Plugin._instance.config(_traderSect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._traderGroupSizeMin = Plugin._instance.config(_traderSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._traderGroupSizeMax = Plugin._instance.config(_traderSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		// The trader's group radius of 800 is the largest default outside the overlord sections,
		// which use 2000.
		ConfigData._traderGroupRadius = Plugin._instance.config(_traderSect, "Group Radius", 800f, new ConfigDescription(_groupingDesc));
		ConfigData._traderSpawnAtDay = Plugin._instance.config(_traderSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		// The trader is the only group that defaults to not spawning at night: day true, night
		// false.
		ConfigData._traderSpawnAtNight = Plugin._instance.config(_traderSect, "Spawn At Night", defValue: false, new ConfigDescription(_timeOfDayDesc));
		ConfigData._traderMinAltitude = Plugin._instance.config(_traderSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._traderMaxAltitude = Plugin._instance.config(_traderSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._traderMinTilt = Plugin._instance.config(_traderSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._traderMaxTilt = Plugin._instance.config(_traderSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		// Like the neutral group, the trader defaults to spawning outside forest only.
		ConfigData._traderInForest = Plugin._instance.config(_traderSect, "In Forest", defValue: false, new ConfigDescription(_forestDesc));
		ConfigData._traderOutForest = Plugin._instance.config(_traderSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
	}

	/// <summary>
	/// Binds the first renegade tier. It has the same spawn, placement, behaviour and level keys as
	/// the neutral group, plus four loot drop strings and a neutral spawn chance, 30 entries in
	/// all. Renegade T2 to T7 repeat this layout line for line, each with its own section and
	/// ConfigData fields. A key added here needs a matching line and field in each of those methods
	/// if the tiers are to stay alike.
	/// </summary>
	private static void RenegadeT1()
	{
		ConfigData._renegadeT1Enable = Plugin._instance.config(_renegadeT1Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		// Meadows by default, the first step in the renegade biome order that ends at AshLands for
		// T7.
		ConfigData._renegadeT1Biome = Plugin._instance.config(_renegadeT1Sect, "Biome", Heightmap.Biome.Meadows, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT1BiomeArea = Plugin._instance.config(_renegadeT1Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT1MaxSpawned = Plugin._instance.config(_renegadeT1Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		// Interval 400, spacing 128 and group radius 64 are the same in every renegade tier; from
		// tier to tier the biome, the spawn chance and the coin range change.
		ConfigData._renegadeT1SpawnInterval = Plugin._instance.config(_renegadeT1Sect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// 13 for T1 and T2. Later tiers default to 12, 12, 11, then 10 for the melee variants and
		// 9 for the magic variants.
		ConfigData._renegadeT1SpawnChance = Plugin._instance.config(_renegadeT1Sect, "Spawn Chance", 13f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT1SpawnDistance = Plugin._instance.config(_renegadeT1Sect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT1GlobalKey = Plugin._instance.config(_renegadeT1Sect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT1GroupSizeMin = Plugin._instance.config(_renegadeT1Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT1GroupSizeMax = Plugin._instance.config(_renegadeT1Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT1GroupRadius = Plugin._instance.config(_renegadeT1Sect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT1SpawnAtDay = Plugin._instance.config(_renegadeT1Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT1SpawnAtNight = Plugin._instance.config(_renegadeT1Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT1MinAltitude = Plugin._instance.config(_renegadeT1Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT1MaxAltitude = Plugin._instance.config(_renegadeT1Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT1MinTilt = Plugin._instance.config(_renegadeT1Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT1MaxTilt = Plugin._instance.config(_renegadeT1Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		// T1 is the only renegade tier with Outside Forest false, so by default it spawns in
		// forest only; T2 to T7 allow both.
		ConfigData._renegadeT1InForest = Plugin._instance.config(_renegadeT1Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT1OutForest = Plugin._instance.config(_renegadeT1Sect, "Outside Forest", defValue: false, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT1HuntPlayer = Plugin._instance.config(_renegadeT1Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT1GroundOffset = Plugin._instance.config(_renegadeT1Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT1MaxLevel = Plugin._instance.config(_renegadeT1Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT1MinLevel = Plugin._instance.config(_renegadeT1Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT1LevelUpMinCenterDistance = Plugin._instance.config(_renegadeT1Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT1OverrideLevelUpChance = Plugin._instance.config(_renegadeT1Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// Loot entries pass the description as a plain string rather than a ConfigDescription.
		// The format follows _dropDescription: "Coins:3:5:1:false:true:false" means
		// prefab Coins, 3 to 5 of them, chance 1, not one per player, scaled by level multiplier,
		// dontScale false.
		ConfigData._renegadeT1CDrop1 = Plugin._instance.config(_renegadeT1Sect, "Loot Drop 1", "Coins:3:5:1:false:true:false", _dropDescription);
		// Amber, AmberPearl and Ruby each default to 1 at chance 0.1, the same three entries in
		// every renegade tier; only Loot Drop 1's coin range differs between tiers.
		ConfigData._renegadeT1CDrop2 = Plugin._instance.config(_renegadeT1Sect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT1CDrop3 = Plugin._instance.config(_renegadeT1Sect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT1CDrop4 = Plugin._instance.config(_renegadeT1Sect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		// An int from 0 to 100, given as an AcceptableValueRange on the ConfigDescription. With
		// the default of 15, the _chanceDesc text reads as a 15 in 100 chance per renegade kill.
		// Every renegade tier repeats this entry with the same default; the neutral, trader and
		// overlord sections have none.
		ConfigData._renegadeT1NeutralChance = Plugin._instance.config(_renegadeT1Sect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// Second renegade tier, BlackForest by default. It is the RenegadeT1 layout with three
	/// defaults changed: the biome, Outside Forest set to true, and coins 5 to 7 instead of 3 to 5.
	/// </summary>
	private static void RenegadeT2()
	{
		ConfigData._renegadeT2Enable = Plugin._instance.config(_renegadeT2Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._renegadeT2Biome = Plugin._instance.config(_renegadeT2Sect, "Biome", Heightmap.Biome.BlackForest, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT2BiomeArea = Plugin._instance.config(_renegadeT2Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT2MaxSpawned = Plugin._instance.config(_renegadeT2Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT2SpawnInterval = Plugin._instance.config(_renegadeT2Sect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._renegadeT2SpawnChance = Plugin._instance.config(_renegadeT2Sect, "Spawn Chance", 13f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT2SpawnDistance = Plugin._instance.config(_renegadeT2Sect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT2GlobalKey = Plugin._instance.config(_renegadeT2Sect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT2GroupSizeMin = Plugin._instance.config(_renegadeT2Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT2GroupSizeMax = Plugin._instance.config(_renegadeT2Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT2GroupRadius = Plugin._instance.config(_renegadeT2Sect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT2SpawnAtDay = Plugin._instance.config(_renegadeT2Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT2SpawnAtNight = Plugin._instance.config(_renegadeT2Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT2MinAltitude = Plugin._instance.config(_renegadeT2Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT2MaxAltitude = Plugin._instance.config(_renegadeT2Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT2MinTilt = Plugin._instance.config(_renegadeT2Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT2MaxTilt = Plugin._instance.config(_renegadeT2Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT2InForest = Plugin._instance.config(_renegadeT2Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		// From this tier on, renegades allow spawning both inside and outside forest.
		ConfigData._renegadeT2OutForest = Plugin._instance.config(_renegadeT2Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT2HuntPlayer = Plugin._instance.config(_renegadeT2Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT2GroundOffset = Plugin._instance.config(_renegadeT2Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT2MaxLevel = Plugin._instance.config(_renegadeT2Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT2MinLevel = Plugin._instance.config(_renegadeT2Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT2LevelUpMinCenterDistance = Plugin._instance.config(_renegadeT2Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT2OverrideLevelUpChance = Plugin._instance.config(_renegadeT2Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 5:7 continues straight on from T1's 3:5: the top of one tier's coin range is the bottom
		// of the next, in the chain 3-5, 5-7, 7-10, 10-13, 13-17, 17-20.
		ConfigData._renegadeT2CDrop1 = Plugin._instance.config(_renegadeT2Sect, "Loot Drop 1", "Coins:5:7:1:false:true:false", _dropDescription);
		ConfigData._renegadeT2CDrop2 = Plugin._instance.config(_renegadeT2Sect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT2CDrop3 = Plugin._instance.config(_renegadeT2Sect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT2CDrop4 = Plugin._instance.config(_renegadeT2Sect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		// Same 15 default and 0 to 100 range as T1; each tier's value is a separate entry, so
		// changing one leaves the others unchanged.
		ConfigData._renegadeT2NeutralChance = Plugin._instance.config(_renegadeT2Sect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// Third renegade tier, Swamp by default. It has the same keys as RenegadeT2, with spawn chance
	/// 12 and coins 7 to 10.
	/// </summary>
	private static void RenegadeT3()
	{
		ConfigData._renegadeT3Enable = Plugin._instance.config(_renegadeT3Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._renegadeT3Biome = Plugin._instance.config(_renegadeT3Sect, "Biome", Heightmap.Biome.Swamp, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT3BiomeArea = Plugin._instance.config(_renegadeT3Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT3MaxSpawned = Plugin._instance.config(_renegadeT3Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT3SpawnInterval = Plugin._instance.config(_renegadeT3Sect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// The first renegade chance below 13. Because the interval of 400 is shared, this value is
		// the only spawn-rate difference from T2.
		ConfigData._renegadeT3SpawnChance = Plugin._instance.config(_renegadeT3Sect, "Spawn Chance", 12f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT3SpawnDistance = Plugin._instance.config(_renegadeT3Sect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT3GlobalKey = Plugin._instance.config(_renegadeT3Sect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT3GroupSizeMin = Plugin._instance.config(_renegadeT3Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT3GroupSizeMax = Plugin._instance.config(_renegadeT3Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT3GroupRadius = Plugin._instance.config(_renegadeT3Sect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT3SpawnAtDay = Plugin._instance.config(_renegadeT3Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT3SpawnAtNight = Plugin._instance.config(_renegadeT3Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT3MinAltitude = Plugin._instance.config(_renegadeT3Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT3MaxAltitude = Plugin._instance.config(_renegadeT3Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT3MinTilt = Plugin._instance.config(_renegadeT3Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT3MaxTilt = Plugin._instance.config(_renegadeT3Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT3InForest = Plugin._instance.config(_renegadeT3Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT3OutForest = Plugin._instance.config(_renegadeT3Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT3HuntPlayer = Plugin._instance.config(_renegadeT3Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT3GroundOffset = Plugin._instance.config(_renegadeT3Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT3MaxLevel = Plugin._instance.config(_renegadeT3Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT3MinLevel = Plugin._instance.config(_renegadeT3Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT3LevelUpMinCenterDistance = Plugin._instance.config(_renegadeT3Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT3OverrideLevelUpChance = Plugin._instance.config(_renegadeT3Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// Each loot string is stored as written; this method does not split it or check that the
		// prefab name exists, so a typo is not caught here.
		ConfigData._renegadeT3CDrop1 = Plugin._instance.config(_renegadeT3Sect, "Loot Drop 1", "Coins:7:10:1:false:true:false", _dropDescription);
		ConfigData._renegadeT3CDrop2 = Plugin._instance.config(_renegadeT3Sect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT3CDrop3 = Plugin._instance.config(_renegadeT3Sect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT3CDrop4 = Plugin._instance.config(_renegadeT3Sect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT3NeutralChance = Plugin._instance.config(_renegadeT3Sect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// Fourth renegade tier, Mountain by default, with spawn chance 12 and coins 10 to 13; all
	/// other defaults match RenegadeT3.
	/// </summary>
	private static void RenegadeT4()
	{
		ConfigData._renegadeT4Enable = Plugin._instance.config(_renegadeT4Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._renegadeT4Biome = Plugin._instance.config(_renegadeT4Sect, "Biome", Heightmap.Biome.Mountain, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT4BiomeArea = Plugin._instance.config(_renegadeT4Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT4MaxSpawned = Plugin._instance.config(_renegadeT4Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT4SpawnInterval = Plugin._instance.config(_renegadeT4Sect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// Same 12 as T3, so T3 and T4 differ by default only in biome and coin range.
		ConfigData._renegadeT4SpawnChance = Plugin._instance.config(_renegadeT4Sect, "Spawn Chance", 12f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT4SpawnDistance = Plugin._instance.config(_renegadeT4Sect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT4GlobalKey = Plugin._instance.config(_renegadeT4Sect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT4GroupSizeMin = Plugin._instance.config(_renegadeT4Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT4GroupSizeMax = Plugin._instance.config(_renegadeT4Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT4GroupRadius = Plugin._instance.config(_renegadeT4Sect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT4SpawnAtDay = Plugin._instance.config(_renegadeT4Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT4SpawnAtNight = Plugin._instance.config(_renegadeT4Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT4MinAltitude = Plugin._instance.config(_renegadeT4Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT4MaxAltitude = Plugin._instance.config(_renegadeT4Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT4MinTilt = Plugin._instance.config(_renegadeT4Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT4MaxTilt = Plugin._instance.config(_renegadeT4Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT4InForest = Plugin._instance.config(_renegadeT4Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT4OutForest = Plugin._instance.config(_renegadeT4Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT4HuntPlayer = Plugin._instance.config(_renegadeT4Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT4GroundOffset = Plugin._instance.config(_renegadeT4Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT4MaxLevel = Plugin._instance.config(_renegadeT4Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT4MinLevel = Plugin._instance.config(_renegadeT4Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT4LevelUpMinCenterDistance = Plugin._instance.config(_renegadeT4Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT4OverrideLevelUpChance = Plugin._instance.config(_renegadeT4Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 10:13 keeps the chain going from T3's upper value of 10.
		ConfigData._renegadeT4CDrop1 = Plugin._instance.config(_renegadeT4Sect, "Loot Drop 1", "Coins:10:13:1:false:true:false", _dropDescription);
		ConfigData._renegadeT4CDrop2 = Plugin._instance.config(_renegadeT4Sect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT4CDrop3 = Plugin._instance.config(_renegadeT4Sect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT4CDrop4 = Plugin._instance.config(_renegadeT4Sect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT4NeutralChance = Plugin._instance.config(_renegadeT4Sect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// Fifth renegade tier, Plains by default, with spawn chance 11 and coins 13 to 17.
	/// </summary>
	private static void RenegadeT5()
	{
		ConfigData._renegadeT5Enable = Plugin._instance.config(_renegadeT5Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._renegadeT5Biome = Plugin._instance.config(_renegadeT5Sect, "Biome", Heightmap.Biome.Plains, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT5BiomeArea = Plugin._instance.config(_renegadeT5Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT5MaxSpawned = Plugin._instance.config(_renegadeT5Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT5SpawnInterval = Plugin._instance.config(_renegadeT5Sect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// 11 sits between the 12 of T3 and T4 and the 10 and 9 of the T6 and T7 variants.
		ConfigData._renegadeT5SpawnChance = Plugin._instance.config(_renegadeT5Sect, "Spawn Chance", 11f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT5SpawnDistance = Plugin._instance.config(_renegadeT5Sect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT5GlobalKey = Plugin._instance.config(_renegadeT5Sect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT5GroupSizeMin = Plugin._instance.config(_renegadeT5Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT5GroupSizeMax = Plugin._instance.config(_renegadeT5Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT5GroupRadius = Plugin._instance.config(_renegadeT5Sect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT5SpawnAtDay = Plugin._instance.config(_renegadeT5Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT5SpawnAtNight = Plugin._instance.config(_renegadeT5Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT5MinAltitude = Plugin._instance.config(_renegadeT5Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT5MaxAltitude = Plugin._instance.config(_renegadeT5Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT5MinTilt = Plugin._instance.config(_renegadeT5Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT5MaxTilt = Plugin._instance.config(_renegadeT5Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT5InForest = Plugin._instance.config(_renegadeT5Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT5OutForest = Plugin._instance.config(_renegadeT5Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT5HuntPlayer = Plugin._instance.config(_renegadeT5Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT5GroundOffset = Plugin._instance.config(_renegadeT5Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT5MaxLevel = Plugin._instance.config(_renegadeT5Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT5MinLevel = Plugin._instance.config(_renegadeT5Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT5LevelUpMinCenterDistance = Plugin._instance.config(_renegadeT5Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT5OverrideLevelUpChance = Plugin._instance.config(_renegadeT5Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// A spread of 4, from 13 to 17, the widest of the renegade coin defaults; the others span
		// 2 or 3.
		ConfigData._renegadeT5CDrop1 = Plugin._instance.config(_renegadeT5Sect, "Loot Drop 1", "Coins:13:17:1:false:true:false", _dropDescription);
		ConfigData._renegadeT5CDrop2 = Plugin._instance.config(_renegadeT5Sect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT5CDrop3 = Plugin._instance.config(_renegadeT5Sect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT5CDrop4 = Plugin._instance.config(_renegadeT5Sect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT5NeutralChance = Plugin._instance.config(_renegadeT5Sect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// Mistlands melee renegade. Its section, health entry and ConfigData fields are separate from
	/// RenegadeT6Magic, so each variant has its own enable switch, count limit and chance in the
	/// same biome. The only default that differs between the two is the spawn chance: 10 here and 9
	/// for magic. Init calls this method after RenegadeT6Magic even though it is declared first.
	/// </summary>
	private static void RenegadeT6Melee()
	{
		ConfigData._renegadeT6MeleeEnable = Plugin._instance.config(_renegadeT6MeleeSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		// Mistlands, the same biome default as RenegadeT6Magic, OverlordT6 and the T6 summoner.
		ConfigData._renegadeT6MeleeBiome = Plugin._instance.config(_renegadeT6MeleeSect, "Biome", Heightmap.Biome.Mistlands, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT6MeleeBiomeArea = Plugin._instance.config(_renegadeT6MeleeSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT6MeleeMaxSpawned = Plugin._instance.config(_renegadeT6MeleeSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT6MeleeSpawnInterval = Plugin._instance.config(_renegadeT6MeleeSect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// 10 for the melee variant against 9 for magic; RenegadeT7Melee uses the same 10.
		ConfigData._renegadeT6MeleeSpawnChance = Plugin._instance.config(_renegadeT6MeleeSect, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT6MeleeSpawnDistance = Plugin._instance.config(_renegadeT6MeleeSect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT6MeleeGlobalKey = Plugin._instance.config(_renegadeT6MeleeSect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT6MeleeGroupSizeMin = Plugin._instance.config(_renegadeT6MeleeSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT6MeleeGroupSizeMax = Plugin._instance.config(_renegadeT6MeleeSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT6MeleeGroupRadius = Plugin._instance.config(_renegadeT6MeleeSect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT6MeleeSpawnAtDay = Plugin._instance.config(_renegadeT6MeleeSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT6MeleeSpawnAtNight = Plugin._instance.config(_renegadeT6MeleeSect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT6MeleeMinAltitude = Plugin._instance.config(_renegadeT6MeleeSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT6MeleeMaxAltitude = Plugin._instance.config(_renegadeT6MeleeSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT6MeleeMinTilt = Plugin._instance.config(_renegadeT6MeleeSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT6MeleeMaxTilt = Plugin._instance.config(_renegadeT6MeleeSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT6MeleeInForest = Plugin._instance.config(_renegadeT6MeleeSect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT6MeleeOutForest = Plugin._instance.config(_renegadeT6MeleeSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT6MeleeHuntPlayer = Plugin._instance.config(_renegadeT6MeleeSect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT6MeleeGroundOffset = Plugin._instance.config(_renegadeT6MeleeSect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT6MeleeMaxLevel = Plugin._instance.config(_renegadeT6MeleeSect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT6MeleeMinLevel = Plugin._instance.config(_renegadeT6MeleeSect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT6MeleeLevelUpMinCenterDistance = Plugin._instance.config(_renegadeT6MeleeSect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT6MeleeOverrideLevelUpChance = Plugin._instance.config(_renegadeT6MeleeSect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 17:20 is the end of the chained renegade coin ranges and matches RenegadeT6Magic's
		// default.
		ConfigData._renegadeT6MeleeCDrop1 = Plugin._instance.config(_renegadeT6MeleeSect, "Loot Drop 1", "Coins:17:20:1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MeleeCDrop2 = Plugin._instance.config(_renegadeT6MeleeSect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MeleeCDrop3 = Plugin._instance.config(_renegadeT6MeleeSect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MeleeCDrop4 = Plugin._instance.config(_renegadeT6MeleeSect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		// Each T6 variant has its own Neutral Spawn Chance entry, although both default to 15.
		ConfigData._renegadeT6MeleeNeutralChance = Plugin._instance.config(_renegadeT6MeleeSect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// Mistlands magic renegade, the counterpart of RenegadeT6Melee. It has the same layout and
	/// defaults except for a spawn chance of 9, and its values are written to its own Magic-named
	/// ConfigData fields.
	/// </summary>
	private static void RenegadeT6Magic()
	{
		ConfigData._renegadeT6MagicEnable = Plugin._instance.config(_renegadeT6MagicSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._renegadeT6MagicBiome = Plugin._instance.config(_renegadeT6MagicSect, "Biome", Heightmap.Biome.Mistlands, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT6MagicBiomeArea = Plugin._instance.config(_renegadeT6MagicSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT6MagicMaxSpawned = Plugin._instance.config(_renegadeT6MagicSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT6MagicSpawnInterval = Plugin._instance.config(_renegadeT6MagicSect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// 9, the lowest renegade default, shared with RenegadeT7Magic.
		ConfigData._renegadeT6MagicSpawnChance = Plugin._instance.config(_renegadeT6MagicSect, "Spawn Chance", 9f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT6MagicSpawnDistance = Plugin._instance.config(_renegadeT6MagicSect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT6MagicGlobalKey = Plugin._instance.config(_renegadeT6MagicSect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT6MagicGroupSizeMin = Plugin._instance.config(_renegadeT6MagicSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT6MagicGroupSizeMax = Plugin._instance.config(_renegadeT6MagicSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT6MagicGroupRadius = Plugin._instance.config(_renegadeT6MagicSect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT6MagicSpawnAtDay = Plugin._instance.config(_renegadeT6MagicSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT6MagicSpawnAtNight = Plugin._instance.config(_renegadeT6MagicSect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT6MagicMinAltitude = Plugin._instance.config(_renegadeT6MagicSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT6MagicMaxAltitude = Plugin._instance.config(_renegadeT6MagicSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT6MagicMinTilt = Plugin._instance.config(_renegadeT6MagicSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT6MagicMaxTilt = Plugin._instance.config(_renegadeT6MagicSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT6MagicInForest = Plugin._instance.config(_renegadeT6MagicSect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT6MagicOutForest = Plugin._instance.config(_renegadeT6MagicSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT6MagicHuntPlayer = Plugin._instance.config(_renegadeT6MagicSect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT6MagicGroundOffset = Plugin._instance.config(_renegadeT6MagicSect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT6MagicMaxLevel = Plugin._instance.config(_renegadeT6MagicSect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT6MagicMinLevel = Plugin._instance.config(_renegadeT6MagicSect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT6MagicLevelUpMinCenterDistance = Plugin._instance.config(_renegadeT6MagicSect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT6MagicOverrideLevelUpChance = Plugin._instance.config(_renegadeT6MagicSect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// The same 17:20 coin range as the melee variant.
		ConfigData._renegadeT6MagicCDrop1 = Plugin._instance.config(_renegadeT6MagicSect, "Loot Drop 1", "Coins:17:20:1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MagicCDrop2 = Plugin._instance.config(_renegadeT6MagicSect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MagicCDrop3 = Plugin._instance.config(_renegadeT6MagicSect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MagicCDrop4 = Plugin._instance.config(_renegadeT6MagicSect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT6MagicNeutralChance = Plugin._instance.config(_renegadeT6MagicSect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// AshLands melee renegade with spawn chance 10 and coins 22 to 25, the highest renegade coin
	/// default. Apart from the biome and coins, its defaults match RenegadeT6Melee.
	/// </summary>
	private static void RenegadeT7Melee()
	{
		ConfigData._renegadeT7MeleeEnable = Plugin._instance.config(_renegadeT7MeleeSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		// AshLands, which this method and RenegadeT7Magic are the only groups to use by default.
		ConfigData._renegadeT7MeleeBiome = Plugin._instance.config(_renegadeT7MeleeSect, "Biome", Heightmap.Biome.AshLands, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT7MeleeBiomeArea = Plugin._instance.config(_renegadeT7MeleeSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT7MeleeMaxSpawned = Plugin._instance.config(_renegadeT7MeleeSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT7MeleeSpawnInterval = Plugin._instance.config(_renegadeT7MeleeSect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._renegadeT7MeleeSpawnChance = Plugin._instance.config(_renegadeT7MeleeSect, "Spawn Chance", 10f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT7MeleeSpawnDistance = Plugin._instance.config(_renegadeT7MeleeSect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT7MeleeGlobalKey = Plugin._instance.config(_renegadeT7MeleeSect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT7MeleeGroupSizeMin = Plugin._instance.config(_renegadeT7MeleeSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT7MeleeGroupSizeMax = Plugin._instance.config(_renegadeT7MeleeSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT7MeleeGroupRadius = Plugin._instance.config(_renegadeT7MeleeSect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT7MeleeSpawnAtDay = Plugin._instance.config(_renegadeT7MeleeSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT7MeleeSpawnAtNight = Plugin._instance.config(_renegadeT7MeleeSect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT7MeleeMinAltitude = Plugin._instance.config(_renegadeT7MeleeSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT7MeleeMaxAltitude = Plugin._instance.config(_renegadeT7MeleeSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT7MeleeMinTilt = Plugin._instance.config(_renegadeT7MeleeSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT7MeleeMaxTilt = Plugin._instance.config(_renegadeT7MeleeSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT7MeleeInForest = Plugin._instance.config(_renegadeT7MeleeSect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT7MeleeOutForest = Plugin._instance.config(_renegadeT7MeleeSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT7MeleeHuntPlayer = Plugin._instance.config(_renegadeT7MeleeSect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT7MeleeGroundOffset = Plugin._instance.config(_renegadeT7MeleeSect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT7MeleeMaxLevel = Plugin._instance.config(_renegadeT7MeleeSect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT7MeleeMinLevel = Plugin._instance.config(_renegadeT7MeleeSect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT7MeleeLevelUpMinCenterDistance = Plugin._instance.config(_renegadeT7MeleeSect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT7MeleeOverrideLevelUpChance = Plugin._instance.config(_renegadeT7MeleeSect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 22:25 leaves a gap above the Mistlands tiers' 17:20, so the two ranges do not overlap.
		ConfigData._renegadeT7MeleeCDrop1 = Plugin._instance.config(_renegadeT7MeleeSect, "Loot Drop 1", "Coins:22:25:1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MeleeCDrop2 = Plugin._instance.config(_renegadeT7MeleeSect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MeleeCDrop3 = Plugin._instance.config(_renegadeT7MeleeSect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MeleeCDrop4 = Plugin._instance.config(_renegadeT7MeleeSect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MeleeNeutralChance = Plugin._instance.config(_renegadeT7MeleeSect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// AshLands magic renegade with spawn chance 9. Its coin default is 17 to 20, the same as both
	/// T6 variants, while RenegadeT7Melee defaults to 22 to 25; the two AshLands variants therefore
	/// differ in both chance and coins.
	/// </summary>
	private static void RenegadeT7Magic()
	{
		ConfigData._renegadeT7MagicEnable = Plugin._instance.config(_renegadeT7MagicSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._renegadeT7MagicBiome = Plugin._instance.config(_renegadeT7MagicSect, "Biome", Heightmap.Biome.AshLands, new ConfigDescription(_biomeDesc));
		ConfigData._renegadeT7MagicBiomeArea = Plugin._instance.config(_renegadeT7MagicSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._renegadeT7MagicMaxSpawned = Plugin._instance.config(_renegadeT7MagicSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._renegadeT7MagicSpawnInterval = Plugin._instance.config(_renegadeT7MagicSect, "Spawn Interval", 400f, new ConfigDescription(_spawnIntervalDesc));
		// 9, matching RenegadeT6Magic.
		ConfigData._renegadeT7MagicSpawnChance = Plugin._instance.config(_renegadeT7MagicSect, "Spawn Chance", 9f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._renegadeT7MagicSpawnDistance = Plugin._instance.config(_renegadeT7MagicSect, "Spawn Distance", 128f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._renegadeT7MagicGlobalKey = Plugin._instance.config(_renegadeT7MagicSect, "Required Global Key", "", new ConfigDescription(_globalKeyDesc));
		ConfigData._renegadeT7MagicGroupSizeMin = Plugin._instance.config(_renegadeT7MagicSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT7MagicGroupSizeMax = Plugin._instance.config(_renegadeT7MagicSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT7MagicGroupRadius = Plugin._instance.config(_renegadeT7MagicSect, "Group Radius", 64f, new ConfigDescription(_groupingDesc));
		ConfigData._renegadeT7MagicSpawnAtDay = Plugin._instance.config(_renegadeT7MagicSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT7MagicSpawnAtNight = Plugin._instance.config(_renegadeT7MagicSect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._renegadeT7MagicMinAltitude = Plugin._instance.config(_renegadeT7MagicSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT7MagicMaxAltitude = Plugin._instance.config(_renegadeT7MagicSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._renegadeT7MagicMinTilt = Plugin._instance.config(_renegadeT7MagicSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT7MagicMaxTilt = Plugin._instance.config(_renegadeT7MagicSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._renegadeT7MagicInForest = Plugin._instance.config(_renegadeT7MagicSect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT7MagicOutForest = Plugin._instance.config(_renegadeT7MagicSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._renegadeT7MagicHuntPlayer = Plugin._instance.config(_renegadeT7MagicSect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT7MagicGroundOffset = Plugin._instance.config(_renegadeT7MagicSect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._renegadeT7MagicMaxLevel = Plugin._instance.config(_renegadeT7MagicSect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT7MagicMinLevel = Plugin._instance.config(_renegadeT7MagicSect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT7MagicLevelUpMinCenterDistance = Plugin._instance.config(_renegadeT7MagicSect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._renegadeT7MagicOverrideLevelUpChance = Plugin._instance.config(_renegadeT7MagicSect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 17:20 here, the same string as both T6 variants.
		ConfigData._renegadeT7MagicCDrop1 = Plugin._instance.config(_renegadeT7MagicSect, "Loot Drop 1", "Coins:17:20:1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MagicCDrop2 = Plugin._instance.config(_renegadeT7MagicSect, "Loot Drop 2", "Amber:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MagicCDrop3 = Plugin._instance.config(_renegadeT7MagicSect, "Loot Drop 3", "AmberPearl:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MagicCDrop4 = Plugin._instance.config(_renegadeT7MagicSect, "Loot Drop 4", "Ruby:1:1:0.1:false:true:false", _dropDescription);
		ConfigData._renegadeT7MagicNeutralChance = Plugin._instance.config(_renegadeT7MagicSect, "Neutral Spawn Chance", 15, new ConfigDescription(_chanceDesc, new AcceptableValueRange<int>(0, 100)));
	}

	/// <summary>
	/// First overlord tier, Meadows by default. Overlord sections keep the renegade spawn,
	/// placement, behaviour and level keys, drop the neutral spawn chance and bind six loot strings
	/// instead of four. Their shared defaults make them rare and far apart: interval 4000, chance
	/// 3, spacing 2000 and group radius 2000.
	/// </summary>
	private static void OverlordT1()
	{
		ConfigData._overlordT1Enable = Plugin._instance.config(_overlordT1Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT1Biome = Plugin._instance.config(_overlordT1Sect, "Biome", Heightmap.Biome.Meadows, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT1BiomeArea = Plugin._instance.config(_overlordT1Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._overlordT1MaxSpawned = Plugin._instance.config(_overlordT1Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		// 4000 in every overlord section, ten times the renegade interval of 400.
		ConfigData._overlordT1SpawnInterval = Plugin._instance.config(_overlordT1Sect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		// 3 in every overlord section against 9 to 13 for renegades, so overlords default to both
		// fewer spawn intervals and a lower chance in each one.
		ConfigData._overlordT1SpawnChance = Plugin._instance.config(_overlordT1Sect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		// A minimum spacing of 2000 between overlord instances against 128 for renegades.
		ConfigData._overlordT1SpawnDistance = Plugin._instance.config(_overlordT1Sect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		// Each overlord tier defaults to a different key string, except T6 and the T6 summoner,
		// which share one. The renegade tier in the same biome defaults to no key at all.
		ConfigData._overlordT1GlobalKey = Plugin._instance.config(_overlordT1Sect, "Required Global Key", "defeated_eikthyr", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT1GroupSizeMin = Plugin._instance.config(_overlordT1Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT1GroupSizeMax = Plugin._instance.config(_overlordT1Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT1GroupRadius = Plugin._instance.config(_overlordT1Sect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT1SpawnAtDay = Plugin._instance.config(_overlordT1Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT1SpawnAtNight = Plugin._instance.config(_overlordT1Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT1MinAltitude = Plugin._instance.config(_overlordT1Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT1MaxAltitude = Plugin._instance.config(_overlordT1Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT1MinTilt = Plugin._instance.config(_overlordT1Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT1MaxTilt = Plugin._instance.config(_overlordT1Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		// OverlordT1 is the one overlord tier with In Forest false; T2 to T6 and the summoner
		// allow both.
		ConfigData._overlordT1InForest = Plugin._instance.config(_overlordT1Sect, "In Forest", defValue: false, new ConfigDescription(_forestDesc));
		ConfigData._overlordT1OutForest = Plugin._instance.config(_overlordT1Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT1HuntPlayer = Plugin._instance.config(_overlordT1Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT1GroundOffset = Plugin._instance.config(_overlordT1Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT1MaxLevel = Plugin._instance.config(_overlordT1Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT1MinLevel = Plugin._instance.config(_overlordT1Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT1LevelUpMinCenterDistance = Plugin._instance.config(_overlordT1Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT1OverrideLevelUpChance = Plugin._instance.config(_overlordT1Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// Overlord coin ranges start higher than the renegade range in the same biome: 10 to 15
		// here against Renegade T1's 3 to 5.
		ConfigData._overlordT1CDrop1 = Plugin._instance.config(_overlordT1Sect, "Loot Drop 1", "Coins:10:15:1:false:true:false", _dropDescription);
		// Amber, AmberPearl, Ruby and SilverNecklace each drop a fixed count, with min equal to
		// max, at chance 0.1. The count is 2 here and rises by 2 a tier to 12 at T6 and the
		// summoner.
		ConfigData._overlordT1CDrop2 = Plugin._instance.config(_overlordT1Sect, "Loot Drop 2", "Amber:2:2:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT1CDrop3 = Plugin._instance.config(_overlordT1Sect, "Loot Drop 3", "AmberPearl:2:2:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT1CDrop4 = Plugin._instance.config(_overlordT1Sect, "Loot Drop 4", "Ruby:2:2:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT1CDrop5 = Plugin._instance.config(_overlordT1Sect, "Loot Drop 5", "SilverNecklace:2:2:0.1:false:true:false", _dropDescription);
		// Loot Drop 6 is the only default drop entry, renegade or overlord, whose last field is
		// true, so under _dropDescription its dontScale field is set. T1 uses HardAntler 3 at
		// chance 1.
		ConfigData._overlordT1CDrop6 = Plugin._instance.config(_overlordT1Sect, "Loot Drop 6", "HardAntler:3:3:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// Second overlord tier, BlackForest by default. It has its own key, coins 15 to 20, four each
	/// of Amber, AmberPearl, Ruby and SilverNecklace, and SurtlingCore 5 as the sixth drop. Apart
	/// from those, it matches OverlordT1's defaults except that In Forest is true.
	/// </summary>
	private static void OverlordT2()
	{
		ConfigData._overlordT2Enable = Plugin._instance.config(_overlordT2Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT2Biome = Plugin._instance.config(_overlordT2Sect, "Biome", Heightmap.Biome.BlackForest, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT2BiomeArea = Plugin._instance.config(_overlordT2Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._overlordT2MaxSpawned = Plugin._instance.config(_overlordT2Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._overlordT2SpawnInterval = Plugin._instance.config(_overlordT2Sect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._overlordT2SpawnChance = Plugin._instance.config(_overlordT2Sect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._overlordT2SpawnDistance = Plugin._instance.config(_overlordT2Sect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		// A different key from T1's, so each overlord tier waits on its own key while the renegade
		// in the same biome needs none by default.
		ConfigData._overlordT2GlobalKey = Plugin._instance.config(_overlordT2Sect, "Required Global Key", "defeated_gdking", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT2GroupSizeMin = Plugin._instance.config(_overlordT2Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT2GroupSizeMax = Plugin._instance.config(_overlordT2Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT2GroupRadius = Plugin._instance.config(_overlordT2Sect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT2SpawnAtDay = Plugin._instance.config(_overlordT2Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT2SpawnAtNight = Plugin._instance.config(_overlordT2Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT2MinAltitude = Plugin._instance.config(_overlordT2Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT2MaxAltitude = Plugin._instance.config(_overlordT2Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT2MinTilt = Plugin._instance.config(_overlordT2Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT2MaxTilt = Plugin._instance.config(_overlordT2Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT2InForest = Plugin._instance.config(_overlordT2Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT2OutForest = Plugin._instance.config(_overlordT2Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT2HuntPlayer = Plugin._instance.config(_overlordT2Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT2GroundOffset = Plugin._instance.config(_overlordT2Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT2MaxLevel = Plugin._instance.config(_overlordT2Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT2MinLevel = Plugin._instance.config(_overlordT2Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT2LevelUpMinCenterDistance = Plugin._instance.config(_overlordT2Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT2OverrideLevelUpChance = Plugin._instance.config(_overlordT2Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// The coin range steps by 5 from T1's 10:15; see OverlordT3 for the full chain.
		ConfigData._overlordT2CDrop1 = Plugin._instance.config(_overlordT2Sect, "Loot Drop 1", "Coins:15:20:1:false:true:false", _dropDescription);
		ConfigData._overlordT2CDrop2 = Plugin._instance.config(_overlordT2Sect, "Loot Drop 2", "Amber:4:4:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT2CDrop3 = Plugin._instance.config(_overlordT2Sect, "Loot Drop 3", "AmberPearl:4:4:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT2CDrop4 = Plugin._instance.config(_overlordT2Sect, "Loot Drop 4", "Ruby:4:4:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT2CDrop5 = Plugin._instance.config(_overlordT2Sect, "Loot Drop 5", "SilverNecklace:4:4:0.1:false:true:false", _dropDescription);
		// SurtlingCore 5 is the sixth drop for T2 through T5; T1 uses HardAntler 3, and T6 and the
		// summoner use BlackCore 15.
		ConfigData._overlordT2CDrop6 = Plugin._instance.config(_overlordT2Sect, "Loot Drop 6", "SurtlingCore:5:5:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// Third overlord tier, Swamp by default, with coins 20 to 25 and six of each fixed-count drop;
	/// all other defaults match OverlordT2.
	/// </summary>
	private static void OverlordT3()
	{
		ConfigData._overlordT3Enable = Plugin._instance.config(_overlordT3Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT3Biome = Plugin._instance.config(_overlordT3Sect, "Biome", Heightmap.Biome.Swamp, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT3BiomeArea = Plugin._instance.config(_overlordT3Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._overlordT3MaxSpawned = Plugin._instance.config(_overlordT3Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._overlordT3SpawnInterval = Plugin._instance.config(_overlordT3Sect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._overlordT3SpawnChance = Plugin._instance.config(_overlordT3Sect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._overlordT3SpawnDistance = Plugin._instance.config(_overlordT3Sect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._overlordT3GlobalKey = Plugin._instance.config(_overlordT3Sect, "Required Global Key", "defeated_bonemass", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT3GroupSizeMin = Plugin._instance.config(_overlordT3Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT3GroupSizeMax = Plugin._instance.config(_overlordT3Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT3GroupRadius = Plugin._instance.config(_overlordT3Sect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT3SpawnAtDay = Plugin._instance.config(_overlordT3Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT3SpawnAtNight = Plugin._instance.config(_overlordT3Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT3MinAltitude = Plugin._instance.config(_overlordT3Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT3MaxAltitude = Plugin._instance.config(_overlordT3Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT3MinTilt = Plugin._instance.config(_overlordT3Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT3MaxTilt = Plugin._instance.config(_overlordT3Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT3InForest = Plugin._instance.config(_overlordT3Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT3OutForest = Plugin._instance.config(_overlordT3Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT3HuntPlayer = Plugin._instance.config(_overlordT3Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT3GroundOffset = Plugin._instance.config(_overlordT3Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT3MaxLevel = Plugin._instance.config(_overlordT3Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT3MinLevel = Plugin._instance.config(_overlordT3Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT3LevelUpMinCenterDistance = Plugin._instance.config(_overlordT3Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT3OverrideLevelUpChance = Plugin._instance.config(_overlordT3Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// Overlord coin ranges step by 5 through T4 (10-15, 15-20, 20-25, 25-30), then by 10 to
		// 35-40 at T5 and 45-50 at T6.
		ConfigData._overlordT3CDrop1 = Plugin._instance.config(_overlordT3Sect, "Loot Drop 1", "Coins:20:25:1:false:true:false", _dropDescription);
		ConfigData._overlordT3CDrop2 = Plugin._instance.config(_overlordT3Sect, "Loot Drop 2", "Amber:6:6:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT3CDrop3 = Plugin._instance.config(_overlordT3Sect, "Loot Drop 3", "AmberPearl:6:6:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT3CDrop4 = Plugin._instance.config(_overlordT3Sect, "Loot Drop 4", "Ruby:6:6:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT3CDrop5 = Plugin._instance.config(_overlordT3Sect, "Loot Drop 5", "SilverNecklace:6:6:0.1:false:true:false", _dropDescription);
		// The same SurtlingCore 5 string as T2, so the sixth drop does not grow with the tier
		// until T6 switches items.
		ConfigData._overlordT3CDrop6 = Plugin._instance.config(_overlordT3Sect, "Loot Drop 6", "SurtlingCore:5:5:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// Fourth overlord tier, Mountain by default, with coins 25 to 30 and eight of each fixed-count
	/// drop.
	/// </summary>
	private static void OverlordT4()
	{
		ConfigData._overlordT4Enable = Plugin._instance.config(_overlordT4Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT4Biome = Plugin._instance.config(_overlordT4Sect, "Biome", Heightmap.Biome.Mountain, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT4BiomeArea = Plugin._instance.config(_overlordT4Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._overlordT4MaxSpawned = Plugin._instance.config(_overlordT4Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._overlordT4SpawnInterval = Plugin._instance.config(_overlordT4Sect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._overlordT4SpawnChance = Plugin._instance.config(_overlordT4Sect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._overlordT4SpawnDistance = Plugin._instance.config(_overlordT4Sect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		// Each overlord's key is an ordinary string entry, so a user can point any tier at a
		// different key; nothing here checks the value.
		ConfigData._overlordT4GlobalKey = Plugin._instance.config(_overlordT4Sect, "Required Global Key", "defeated_dragon", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT4GroupSizeMin = Plugin._instance.config(_overlordT4Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT4GroupSizeMax = Plugin._instance.config(_overlordT4Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT4GroupRadius = Plugin._instance.config(_overlordT4Sect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT4SpawnAtDay = Plugin._instance.config(_overlordT4Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT4SpawnAtNight = Plugin._instance.config(_overlordT4Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT4MinAltitude = Plugin._instance.config(_overlordT4Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT4MaxAltitude = Plugin._instance.config(_overlordT4Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT4MinTilt = Plugin._instance.config(_overlordT4Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT4MaxTilt = Plugin._instance.config(_overlordT4Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT4InForest = Plugin._instance.config(_overlordT4Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT4OutForest = Plugin._instance.config(_overlordT4Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT4HuntPlayer = Plugin._instance.config(_overlordT4Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT4GroundOffset = Plugin._instance.config(_overlordT4Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT4MaxLevel = Plugin._instance.config(_overlordT4Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT4MinLevel = Plugin._instance.config(_overlordT4Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT4LevelUpMinCenterDistance = Plugin._instance.config(_overlordT4Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT4OverrideLevelUpChance = Plugin._instance.config(_overlordT4Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 25:30 is the last step of 5 in the overlord coin chain.
		ConfigData._overlordT4CDrop1 = Plugin._instance.config(_overlordT4Sect, "Loot Drop 1", "Coins:25:30:1:false:true:false", _dropDescription);
		ConfigData._overlordT4CDrop2 = Plugin._instance.config(_overlordT4Sect, "Loot Drop 2", "Amber:8:8:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT4CDrop3 = Plugin._instance.config(_overlordT4Sect, "Loot Drop 3", "AmberPearl:8:8:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT4CDrop4 = Plugin._instance.config(_overlordT4Sect, "Loot Drop 4", "Ruby:8:8:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT4CDrop5 = Plugin._instance.config(_overlordT4Sect, "Loot Drop 5", "SilverNecklace:8:8:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT4CDrop6 = Plugin._instance.config(_overlordT4Sect, "Loot Drop 6", "SurtlingCore:5:5:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// Fifth overlord tier, Plains by default, with coins 35 to 40 and ten of each fixed-count
	/// drop. It is the last tier that uses SurtlingCore as Loot Drop 6.
	/// </summary>
	private static void OverlordT5()
	{
		ConfigData._overlordT5Enable = Plugin._instance.config(_overlordT5Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT5Biome = Plugin._instance.config(_overlordT5Sect, "Biome", Heightmap.Biome.Plains, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT5BiomeArea = Plugin._instance.config(_overlordT5Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._overlordT5MaxSpawned = Plugin._instance.config(_overlordT5Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._overlordT5SpawnInterval = Plugin._instance.config(_overlordT5Sect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._overlordT5SpawnChance = Plugin._instance.config(_overlordT5Sect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._overlordT5SpawnDistance = Plugin._instance.config(_overlordT5Sect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._overlordT5GlobalKey = Plugin._instance.config(_overlordT5Sect, "Required Global Key", "defeated_goblinking", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT5GroupSizeMin = Plugin._instance.config(_overlordT5Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT5GroupSizeMax = Plugin._instance.config(_overlordT5Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT5GroupRadius = Plugin._instance.config(_overlordT5Sect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT5SpawnAtDay = Plugin._instance.config(_overlordT5Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT5SpawnAtNight = Plugin._instance.config(_overlordT5Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT5MinAltitude = Plugin._instance.config(_overlordT5Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT5MaxAltitude = Plugin._instance.config(_overlordT5Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT5MinTilt = Plugin._instance.config(_overlordT5Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT5MaxTilt = Plugin._instance.config(_overlordT5Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT5InForest = Plugin._instance.config(_overlordT5Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT5OutForest = Plugin._instance.config(_overlordT5Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT5HuntPlayer = Plugin._instance.config(_overlordT5Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT5GroundOffset = Plugin._instance.config(_overlordT5Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT5MaxLevel = Plugin._instance.config(_overlordT5Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT5MinLevel = Plugin._instance.config(_overlordT5Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT5LevelUpMinCenterDistance = Plugin._instance.config(_overlordT5Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT5OverrideLevelUpChance = Plugin._instance.config(_overlordT5Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// 35:40 is the first step of 10 after T4's 25:30.
		ConfigData._overlordT5CDrop1 = Plugin._instance.config(_overlordT5Sect, "Loot Drop 1", "Coins:35:40:1:false:true:false", _dropDescription);
		ConfigData._overlordT5CDrop2 = Plugin._instance.config(_overlordT5Sect, "Loot Drop 2", "Amber:10:10:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT5CDrop3 = Plugin._instance.config(_overlordT5Sect, "Loot Drop 3", "AmberPearl:10:10:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT5CDrop4 = Plugin._instance.config(_overlordT5Sect, "Loot Drop 4", "Ruby:10:10:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT5CDrop5 = Plugin._instance.config(_overlordT5Sect, "Loot Drop 5", "SilverNecklace:10:10:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT5CDrop6 = Plugin._instance.config(_overlordT5Sect, "Loot Drop 6", "SurtlingCore:5:5:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// Sixth overlord tier, Mistlands by default, with coins 45 to 50, twelve of each fixed-count
	/// drop and BlackCore 15 as the sixth drop. OverlordT6Summoner binds the same keys with the
	/// same defaults under its own section.
	/// </summary>
	private static void OverlordT6()
	{
		ConfigData._overlordT6Enable = Plugin._instance.config(_overlordT6Sect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT6Biome = Plugin._instance.config(_overlordT6Sect, "Biome", Heightmap.Biome.Mistlands, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT6BiomeArea = Plugin._instance.config(_overlordT6Sect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		ConfigData._overlordT6MaxSpawned = Plugin._instance.config(_overlordT6Sect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._overlordT6SpawnInterval = Plugin._instance.config(_overlordT6Sect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._overlordT6SpawnChance = Plugin._instance.config(_overlordT6Sect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._overlordT6SpawnDistance = Plugin._instance.config(_overlordT6Sect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		// The same key string as OverlordT6Summoner, so both Mistlands overlords share a key by
		// default but each keeps its own entry.
		ConfigData._overlordT6GlobalKey = Plugin._instance.config(_overlordT6Sect, "Required Global Key", "defeated_queen", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT6GroupSizeMin = Plugin._instance.config(_overlordT6Sect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT6GroupSizeMax = Plugin._instance.config(_overlordT6Sect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT6GroupRadius = Plugin._instance.config(_overlordT6Sect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT6SpawnAtDay = Plugin._instance.config(_overlordT6Sect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT6SpawnAtNight = Plugin._instance.config(_overlordT6Sect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT6MinAltitude = Plugin._instance.config(_overlordT6Sect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT6MaxAltitude = Plugin._instance.config(_overlordT6Sect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT6MinTilt = Plugin._instance.config(_overlordT6Sect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT6MaxTilt = Plugin._instance.config(_overlordT6Sect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT6InForest = Plugin._instance.config(_overlordT6Sect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT6OutForest = Plugin._instance.config(_overlordT6Sect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT6HuntPlayer = Plugin._instance.config(_overlordT6Sect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT6GroundOffset = Plugin._instance.config(_overlordT6Sect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT6MaxLevel = Plugin._instance.config(_overlordT6Sect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6MinLevel = Plugin._instance.config(_overlordT6Sect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6LevelUpMinCenterDistance = Plugin._instance.config(_overlordT6Sect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6OverrideLevelUpChance = Plugin._instance.config(_overlordT6Sect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6CDrop1 = Plugin._instance.config(_overlordT6Sect, "Loot Drop 1", "Coins:45:50:1:false:true:false", _dropDescription);
		ConfigData._overlordT6CDrop2 = Plugin._instance.config(_overlordT6Sect, "Loot Drop 2", "Amber:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6CDrop3 = Plugin._instance.config(_overlordT6Sect, "Loot Drop 3", "AmberPearl:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6CDrop4 = Plugin._instance.config(_overlordT6Sect, "Loot Drop 4", "Ruby:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6CDrop5 = Plugin._instance.config(_overlordT6Sect, "Loot Drop 5", "SilverNecklace:12:12:0.1:false:true:false", _dropDescription);
		// BlackCore 15 at chance 1 with a final true; 15 is the largest fixed count of any
		// non-coin default drop.
		ConfigData._overlordT6CDrop6 = Plugin._instance.config(_overlordT6Sect, "Loot Drop 6", "BlackCore:15:15:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// The Mistlands summoner variant. It uses the same global key as OverlordT6, so both unlock
	/// together. Its loot entries are bound under its own section.
	/// </summary>
	private static void OverlordT6Summoner()
	{
		// Every default in this method equals OverlordT6's, so the two Mistlands overlords differ
		// only in section, ConfigData fields and their separate health entries.
		ConfigData._overlordT6SEnable = Plugin._instance.config(_overlordT6SSect, "Enable", defValue: true, new ConfigDescription(_enableDesc));
		ConfigData._overlordT6SBiome = Plugin._instance.config(_overlordT6SSect, "Biome", Heightmap.Biome.Mistlands, new ConfigDescription(_biomeDesc));
		ConfigData._overlordT6SBiomeArea = Plugin._instance.config(_overlordT6SSect, "Biome Area", Heightmap.BiomeArea.Everything, new ConfigDescription(_biomeAreaDesc));
		// This Max Spawned entry is separate from OverlordT6's, so with both at 1 each variant has
		// its own limit of 1.
		ConfigData._overlordT6SMaxSpawned = Plugin._instance.config(_overlordT6SSect, "Max Spawned", 1, new ConfigDescription(_maxSpawnedDesc));
		ConfigData._overlordT6SSpawnInterval = Plugin._instance.config(_overlordT6SSect, "Spawn Interval", 4000f, new ConfigDescription(_spawnIntervalDesc));
		ConfigData._overlordT6SSpawnChance = Plugin._instance.config(_overlordT6SSect, "Spawn Chance", 3f, new ConfigDescription(_spawnChanceDesc));
		ConfigData._overlordT6SSpawnDistance = Plugin._instance.config(_overlordT6SSect, "Spawn Distance", 2000f, new ConfigDescription(_spawnDistanceDesc));
		ConfigData._overlordT6SGlobalKey = Plugin._instance.config(_overlordT6SSect, "Required Global Key", "defeated_queen", new ConfigDescription(_globalKeyDesc));
		ConfigData._overlordT6SGroupSizeMin = Plugin._instance.config(_overlordT6SSect, "Group Size Min", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT6SGroupSizeMax = Plugin._instance.config(_overlordT6SSect, "Group Size Max", 1, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT6SGroupRadius = Plugin._instance.config(_overlordT6SSect, "Group Radius", 2000f, new ConfigDescription(_groupingDesc));
		ConfigData._overlordT6SSpawnAtDay = Plugin._instance.config(_overlordT6SSect, "Spawn At Day", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT6SSpawnAtNight = Plugin._instance.config(_overlordT6SSect, "Spawn At Night", defValue: true, new ConfigDescription(_timeOfDayDesc));
		ConfigData._overlordT6SMinAltitude = Plugin._instance.config(_overlordT6SSect, "Min Altitude", 0f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT6SMaxAltitude = Plugin._instance.config(_overlordT6SSect, "Max Altitude", 1000f, new ConfigDescription(_altitudeDesc));
		ConfigData._overlordT6SMinTilt = Plugin._instance.config(_overlordT6SSect, "Min Tilt", 0f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT6SMaxTilt = Plugin._instance.config(_overlordT6SSect, "Max Tilt", 35f, new ConfigDescription(_terrainTiltDesc));
		ConfigData._overlordT6SInForest = Plugin._instance.config(_overlordT6SSect, "In Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT6SOutForest = Plugin._instance.config(_overlordT6SSect, "Outside Forest", defValue: true, new ConfigDescription(_forestDesc));
		ConfigData._overlordT6SHuntPlayer = Plugin._instance.config(_overlordT6SSect, "Hunt Player", defValue: false, new ConfigDescription(_statesDesc));
		ConfigData._overlordT6SGroundOffset = Plugin._instance.config(_overlordT6SSect, "Ground Offset", 0.5f, new ConfigDescription(_statesDesc));
		ConfigData._overlordT6SMaxLevel = Plugin._instance.config(_overlordT6SSect, "Max Level", 3, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6SMinLevel = Plugin._instance.config(_overlordT6SSect, "Min Level", 1, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6SLevelUpMinCenterDistance = Plugin._instance.config(_overlordT6SSect, "LevelUp Min Center Distance", 800f, new ConfigDescription(_levelDesc));
		ConfigData._overlordT6SOverrideLevelUpChance = Plugin._instance.config(_overlordT6SSect, "Override LevelUp Chance", -1f, new ConfigDescription(_levelDesc));
		// The same six loot strings as OverlordT6, bound as separate entries so the two can be
		// tuned apart.
		ConfigData._overlordT6SCDrop1 = Plugin._instance.config(_overlordT6SSect, "Loot Drop 1", "Coins:45:50:1:false:true:false", _dropDescription);
		ConfigData._overlordT6SCDrop2 = Plugin._instance.config(_overlordT6SSect, "Loot Drop 2", "Amber:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6SCDrop3 = Plugin._instance.config(_overlordT6SSect, "Loot Drop 3", "AmberPearl:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6SCDrop4 = Plugin._instance.config(_overlordT6SSect, "Loot Drop 4", "Ruby:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6SCDrop5 = Plugin._instance.config(_overlordT6SSect, "Loot Drop 5", "SilverNecklace:12:12:0.1:false:true:false", _dropDescription);
		ConfigData._overlordT6SCDrop6 = Plugin._instance.config(_overlordT6SSect, "Loot Drop 6", "BlackCore:15:15:1:false:true:true", _dropDescription);
	}

	/// <summary>
	/// Binds the health of each viking group and the quality levels of the weapons and armour that
	/// neutrals, renegades and overlords carry. Health defaults rise by 50 a renegade tier; an
	/// overlord has five times the health of the renegade tier it leads.
	/// </summary>
	private static void LevelsAndHealth()
	{
		// Neutral health defaults to 100, the same as Renegade T1; the trader has no health entry
		// in this section.
		ConfigData._neutralHealth = Plugin._instance.config(_levelsSect, "Neutral Health", 100f, new ConfigDescription(_healthDesc));
		// Damage and armour levels are ints limited by an AcceptableValueRange of 1 to 4 on the
		// ConfigDescription. Neutrals and renegades default to 1, overlords to 2.
		ConfigData._neutralDmgLevel = Plugin._instance.config(_levelsSect, "Neutral Damage Level", 1, new ConfigDescription(_dmgLevelDesc, new AcceptableValueRange<int>(1, 4)));
		ConfigData._neutralArmorLevel = Plugin._instance.config(_levelsSect, "Neutral Armor Level", 1, new ConfigDescription(_armorLevelDesc, new AcceptableValueRange<int>(1, 4)));
		// Health values are floats with one key per tier, so T6 and T7 get separate magic and
		// melee keys even though each pair shares a default.
		ConfigData._renegadeTier1Health = Plugin._instance.config(_levelsSect, "Renegade T1 Health", 100f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier2Health = Plugin._instance.config(_levelsSect, "Renegade T2 Health", 150f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier3Health = Plugin._instance.config(_levelsSect, "Renegade T3 Health", 200f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier4Health = Plugin._instance.config(_levelsSect, "Renegade T4 Health", 250f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier5Health = Plugin._instance.config(_levelsSect, "Renegade T5 Health", 300f, new ConfigDescription(_healthDesc));
		// Both T6 variants default to 350 and both T7 variants to 400, each 50 above the tier
		// before.
		ConfigData._renegadeTier6MagicHealth = Plugin._instance.config(_levelsSect, "Renegade T6 Magic Health", 350f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier6MeleeHealth = Plugin._instance.config(_levelsSect, "Renegade T6 Melee Health", 350f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier7MeleeHealth = Plugin._instance.config(_levelsSect, "Renegade T7 Melee Health", 400f, new ConfigDescription(_healthDesc));
		ConfigData._renegadeTier7MagicHealth = Plugin._instance.config(_levelsSect, "Renegade T7 Magic Health", 400f, new ConfigDescription(_healthDesc));
		// One damage level and one armour level cover every renegade tier; there is no per-tier
		// setting for them.
		ConfigData._renegadeDmgLevel = Plugin._instance.config(_levelsSect, "Renegade Damage Level", 1, new ConfigDescription(_dmgLevelDesc, new AcceptableValueRange<int>(1, 4)));
		ConfigData._renegadeArmorLevel = Plugin._instance.config(_levelsSect, "Renegade Armor Level", 1, new ConfigDescription(_armorLevelDesc, new AcceptableValueRange<int>(1, 4)));
		// Overlord health steps by 250 a tier, from 500 at T1 to 1750 at T6.
		ConfigData._overlordT1Health = Plugin._instance.config(_levelsSect, "Overlord T1 Health", 500f, new ConfigDescription(_healthDesc));
		ConfigData._overlordT2Health = Plugin._instance.config(_levelsSect, "Overlord T2 Health", 750f, new ConfigDescription(_healthDesc));
		ConfigData._overlordT3Health = Plugin._instance.config(_levelsSect, "Overlord T3 Health", 1000f, new ConfigDescription(_healthDesc));
		ConfigData._overlordT4Health = Plugin._instance.config(_levelsSect, "Overlord T4 Health", 1250f, new ConfigDescription(_healthDesc));
		ConfigData._overlordT5Health = Plugin._instance.config(_levelsSect, "Overlord T5 Health", 1500f, new ConfigDescription(_healthDesc));
		ConfigData._overlordT6Health = Plugin._instance.config(_levelsSect, "Overlord T6 Health", 1750f, new ConfigDescription(_healthDesc));
		// The summoner has its own health key, defaulting to OverlordT6's 1750.
		ConfigData._overlordT6SHealth = Plugin._instance.config(_levelsSect, "Overlord T6 Summoner Health", 1750f, new ConfigDescription(_healthDesc));
		// Overlords default one step above the other groups, level 2 against 1, within the same 1
		// to 4 range.
		ConfigData._overlordDmgLevel = Plugin._instance.config(_levelsSect, "Overlord Damage Level", 2, new ConfigDescription(_dmgLevelDesc, new AcceptableValueRange<int>(1, 4)));
		ConfigData._overlordArmorLevel = Plugin._instance.config(_levelsSect, "Overlord Armor Level", 2, new ConfigDescription(_armorLevelDesc, new AcceptableValueRange<int>(1, 4)));
	}

	/// <summary>
	/// Section name for NeutralViking. Each group's section constant is used by exactly one binding
	/// method, while _levelsSect collects the health and level entries of all groups.
	/// </summary>
	private const string _neutralSect = "Neutral Vikings";

	private const string _traderSect = "Viking Trader";

	/// <summary>
	/// Renegade section names differ only in their tier suffix; the T6 and T7 names add Magic or
	/// Melee, which keeps the two variants' identical key texts apart.
	/// </summary>
	private const string _renegadeT1Sect = "Renegade Viking T1";

	private const string _renegadeT2Sect = "Renegade Viking T2";

	private const string _renegadeT3Sect = "Renegade Viking T3";

	private const string _renegadeT4Sect = "Renegade Viking T4";

	private const string _renegadeT5Sect = "Renegade Viking T5";

	private const string _renegadeT6MagicSect = "Renegade Viking T6 Magic";

	private const string _renegadeT6MeleeSect = "Renegade Viking T6 Melee";

	private const string _renegadeT7MeleeSect = "Renegade Viking T7 Melee";

	private const string _renegadeT7MagicSect = "Renegade Viking T7 Magic";

	/// <summary>
	/// Overlord section names follow the renegade pattern, with Overlord in place of Renegade.
	/// </summary>
	private const string _overlordT1Sect = "Overlord Viking T1";

	private const string _overlordT2Sect = "Overlord Viking T2";

	private const string _overlordT3Sect = "Overlord Viking T3";

	private const string _overlordT4Sect = "Overlord Viking T4";

	private const string _overlordT5Sect = "Overlord Viking T5";

	private const string _overlordT6Sect = "Overlord Viking T6";

	/// <summary>
	/// This string differs from _overlordT6Sect only by its Summoner suffix; if the two were equal,
	/// OverlordT6 and OverlordT6Summoner would pass the same section and key pairs.
	/// </summary>
	private const string _overlordT6SSect = "Overlord Viking T6 Summoner";

	/// <summary>
	/// Shared by every entry in LevelsAndHealth, so those key texts carry the group name instead of
	/// relying on the section.
	/// </summary>
	private const string _levelsSect = "Levels and Health";

	/// <summary>
	/// The description constants are help text only; none of them is read as a value anywhere in
	/// this class.
	/// </summary>
	private const string _enableDesc = "Enable/Disables spawning this vikings.";

	private const string _biomeDesc = "The biome to spawn this viking.";

	private const string _biomeAreaDesc = "Biome Area.";

	/// <summary>
	/// Several of these texts are shared by many keys: _groupingDesc covers all three group
	/// entries, _statesDesc both Hunt Player and Ground Offset, and _levelDesc all four level
	/// entries, so each of those keys shows the same help.
	/// </summary>
	private const string _maxSpawnedDesc = "Total nr of instances (if near player is set, only instances within the max spawn radius is counted)";

	private const string _spawnIntervalDesc = "How often do we spawn";

	private const string _spawnChanceDesc = "Chance to spawn each spawn interval";

	private const string _spawnDistanceDesc = "Minimum distance to another instance";

	private const string _globalKeyDesc = "Only spawn if this key is set";

	private const string _groupingDesc = "Group spawning";

	private const string _timeOfDayDesc = "Time of day";

	private const string _altitudeDesc = "Altitude";

	private const string _terrainTiltDesc = "Terrain tilt";

	private const string _forestDesc = "Forest";

	private const string _statesDesc = "States";

	private const string _levelDesc = "Level";

	/// <summary>
	/// Used only by the health keys in LevelsAndHealth. The text says a change affects vikings that
	/// spawn afterwards; nothing in this file applies the change itself.
	/// </summary>
	private const string _healthDesc = "Health of this viking. A change reaches the vikings that spawn after it.";

	/// <summary>
	/// Paired with the 1 to 4 ranges bound on the damage level keys in LevelsAndHealth.
	/// </summary>
	private const string _dmgLevelDesc = "Quality level of the weapons these vikings carry.";

	/// <summary>
	/// Paired with the 1 to 4 ranges bound on the armour level keys in LevelsAndHealth.
	/// </summary>
	private const string _armorLevelDesc = "Quality level of the armour these vikings wear.";

	private const string _craftingStationDesc = "Crafting station. (Needs Logout)";

	/// <summary>
	/// Colon-separated format text for the WarHorn material strings; all three defaults there
	/// follow it, as in Bronze:2:1.
	/// </summary>
	private const string _matDesc = "Item name : amount : amount per level (Needs Logout)";

	/// <summary>
	/// The loot format text contains a newline, which splits it into the field list and the logout
	/// note.
	/// </summary>
	private const string _dropDescription = "PrefabName : amountMin : amountMax : chance : onePerPlayer : levelMultiplier : dontScale\n(Needs a Logout)";

	/// <summary>
	/// Help text for the Neutral Spawn Chance entry that every renegade tier binds; overlord
	/// sections use neither this text nor that entry.
	/// </summary>
	private const string _chanceDesc = "Percentage chance that a tameable viking will spawn when you kill a renegade viking.";
}
