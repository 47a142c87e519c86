/*
 * Builds eighteen viking spawn entries from the current configuration and registers them in the
 * first spawn list of a given spawn system. Init is the single entry point. It first removes the
 * entries a previous call added and clears its record of them. It then builds fresh entries that
 * read each ConfigEntry's Value at that moment, records them in a static list and appends them to
 * the spawner collection. That static list is the only state kept between calls, and it lets a
 * repeated call replace the earlier entries instead of stacking duplicates.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Linq;
using BepInEx.Configuration;
using UnityEngine;

namespace RenegadeVikings.Functions;

/// <summary>
/// A static holder with no instance state. All it remembers lives in the one static list below, so
/// every caller in the process shares it.
/// </summary>
public static class SpawnerSetup
{
  /// <summary>
  /// Holds the SpawnData objects the last Init call appended, in the order they were appended, so
  /// the next call can find and remove them. It starts empty, so on the first call the removal loop
  /// does nothing. Only the entries are remembered, not which SpawnSystemList received them. If
  /// Init is later given a different spawn system, the removal runs against that system's first
  /// list, and the entries added to the earlier one stay there.
  /// </summary>
  private static readonly List<SpawnSystem.SpawnData> _vikingSpawnList = new();

  /// <summary>
  /// Rebuilds and re-registers every viking spawn entry from configuration on the given spawn
  /// system. The work runs in three phases whose order matters: remove the previously added
  /// entries, clear the record, then build and append the new set. Every field is read from
  /// configuration during this call, so calling Init again after the configuration changes is how
  /// new values reach the spawner list. Example: if the first spawn list holds N spawners, one call
  /// leaves N + 18. A second call removes those 18 and adds 18 new ones, which leaves N + 18 again.
  /// </summary>
  public static void Init(SpawnSystem __instance)
  {
    // Only the first spawn list is changed, and any further lists in m_spawnLists are left as they
    // are. LINQ's First throws InvalidOperationException on an empty sequence. A spawn system with
    // no spawn lists therefore makes Init fail here, before anything has been changed.
    SpawnSystemList spawnSystem = __instance.m_spawnLists.First();

    // Takes out the entries from the previous call before new ones are built. Without this step
    // each call would leave the earlier eighteen in place, and the spawner list would grow by
    // eighteen per call.
    foreach (SpawnSystem.SpawnData vikingSpawn in _vikingSpawnList)
    {
      // List.Remove deletes the first matching element. When nothing matches it returns false and
      // does not throw, so an entry already removed by other code does not stop the loop.
      spawnSystem.m_spawners.Remove(vikingSpawn);
    }

    // Clearing must come after the removal loop, because the loop needs these references to find
    // the old entries. Clearing first would leave those entries in the spawner list with nothing
    // left to locate them on later calls.
    _vikingSpawnList.Clear();

    // Each entry below sets the same 27 SpawnData fields. In this one the name and the prefab name
    // are literals, and the other 25 come straight from their ConfigData entries, read through
    // Value when Init runs. Nothing here clamps or checks the values. A group size minimum above
    // its maximum, or a minimum altitude above the maximum, passes through unchanged.
    // ZNetScene.instance is dereferenced for the prefab lookup, so a null scene instance throws
    // here. An entry whose Enable setting is false is still built and added; it is switched off
    // through m_enabled, not left out.
    SpawnSystem.SpawnData neutralVikings = new()
    {
      m_name = "NeutralVikings",
      m_enabled = ConfigData._neutralEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_NeutralVikings"),
      m_biome = ConfigData._neutralBiome.Value,
      m_biomeArea = ConfigData._neutralBiomeArea.Value,
      m_maxSpawned = ConfigData._neutralMaxSpawned.Value,
      m_spawnInterval = ConfigData._neutralSpawnInterval.Value,
      m_spawnChance = ConfigData._neutralSpawnChance.Value,
      m_spawnDistance = ConfigData._neutralSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._neutralGlobalKey.Value,
      m_groupSizeMin = ConfigData._neutralGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._neutralGroupSizeMax.Value,
      m_groupRadius = ConfigData._neutralGroupRadius.Value,
      m_spawnAtDay = ConfigData._neutralSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._neutralSpawnAtNight.Value,
      m_minAltitude = ConfigData._neutralMinAltitude.Value,
      m_maxAltitude = ConfigData._neutralMaxAltitude.Value,
      m_minTilt = ConfigData._neutralMinTilt.Value,
      m_maxTilt = ConfigData._neutralMaxTilt.Value,
      m_inForest = ConfigData._neutralInForest.Value,
      m_outsideForest = ConfigData._neutralOutForest.Value,
      m_huntPlayer = ConfigData._neutralHuntPlayer.Value,
      m_groundOffset = ConfigData._neutralGroundOffset.Value,
      m_maxLevel = ConfigData._neutralMaxLevel.Value,
      m_minLevel = ConfigData._neutralMinLevel.Value,
      m_overrideLevelupChance = ConfigData._neutralOverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._neutralLevelUpMinCenterDistance.Value
    };

    // Only 19 of this entry's fields come from configuration. Player hunting, the ground offset of
    // 0.5, the level range of 1 to 3, the level-up chance override of -1 and the level-up centre
    // distance of 800 are fixed literals. Configuration cannot change them and a reload leaves
    // them as they are, so changing any of them takes an edit here.
    SpawnSystem.SpawnData trader = new()
    {
      m_name = "TraderVikings",
      m_enabled = ConfigData._traderEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_TraderViking"),
      m_biome = ConfigData._traderBiome.Value,
      m_biomeArea = ConfigData._traderBiomeArea.Value,
      m_maxSpawned = ConfigData._traderMaxSpawned.Value,
      m_spawnInterval = ConfigData._traderSpawnInterval.Value,
      m_spawnChance = ConfigData._traderSpawnChance.Value,
      m_spawnDistance = ConfigData._traderSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._traderGlobalKey.Value,
      m_groupSizeMin = ConfigData._traderGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._traderGroupSizeMax.Value,
      m_groupRadius = ConfigData._traderGroupRadius.Value,
      m_spawnAtDay = ConfigData._traderSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._traderSpawnAtNight.Value,
      m_minAltitude = ConfigData._traderMinAltitude.Value,
      m_maxAltitude = ConfigData._traderMaxAltitude.Value,
      m_minTilt = ConfigData._traderMinTilt.Value,
      m_maxTilt = ConfigData._traderMaxTilt.Value,
      m_inForest = ConfigData._traderInForest.Value,
      m_outsideForest = ConfigData._traderOutForest.Value,
      m_huntPlayer = false,
      m_groundOffset = 0.5f,
      m_maxLevel = 3,
      m_minLevel = 1,
      m_overrideLevelupChance = -1f,
      m_levelUpMinCenterDistance = 800f
    };

    // From here on the entries come in renegade and overlord pairs per tier. Each is built like
    // the neutral entry, with all 25 non-literal fields read from config keys that carry the
    // entry's own prefix, here _renegadeT1. Copying a block to add a tier means changing that
    // prefix on every key. A key left pointing at another tier would quietly give the new entry
    // that tier's setting, and the code raises no error.
    SpawnSystem.SpawnData renegadeT1 = new()
    {
      m_name = "RenegadeVikingT1",
      m_enabled = ConfigData._renegadeT1Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT1"),
      m_biome = ConfigData._renegadeT1Biome.Value,
      m_biomeArea = ConfigData._renegadeT1BiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT1MaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT1SpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT1SpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT1SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT1GlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT1GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT1GroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT1GroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT1SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT1SpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT1MinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT1MaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT1MinTilt.Value,
      m_maxTilt = ConfigData._renegadeT1MaxTilt.Value,
      m_inForest = ConfigData._renegadeT1InForest.Value,
      m_outsideForest = ConfigData._renegadeT1OutForest.Value,
      m_huntPlayer = ConfigData._renegadeT1HuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT1GroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT1MaxLevel.Value,
      m_minLevel = ConfigData._renegadeT1MinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT1OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT1LevelUpMinCenterDistance.Value
    };

    // The tier 1 overlord entry takes its settings only from the _overlordT1 keys. It is tuned
    // apart from the tier 1 renegade, even though the two are appended next to each other.
    SpawnSystem.SpawnData overlordT1 = new()
    {
      m_name = "OverlordVikingT1",
      m_enabled = ConfigData._overlordT1Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT1"),
      m_biome = ConfigData._overlordT1Biome.Value,
      m_biomeArea = ConfigData._overlordT1BiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT1MaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT1SpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT1SpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT1SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT1GlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT1GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT1GroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT1GroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT1SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT1SpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT1MinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT1MaxAltitude.Value,
      m_minTilt = ConfigData._overlordT1MinTilt.Value,
      m_maxTilt = ConfigData._overlordT1MaxTilt.Value,
      m_inForest = ConfigData._overlordT1InForest.Value,
      m_outsideForest = ConfigData._overlordT1OutForest.Value,
      m_huntPlayer = ConfigData._overlordT1HuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT1GroundOffset.Value,
      m_maxLevel = ConfigData._overlordT1MaxLevel.Value,
      m_minLevel = ConfigData._overlordT1MinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT1OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT1LevelUpMinCenterDistance.Value
    };

    // The tier 2 renegade entry reads the _renegadeT2 keys. Its prefab is looked up by name on
    // every Init call, so the entry holds whatever ZNetScene returns for that name at the time of
    // that call.
    SpawnSystem.SpawnData renegadeT2 = new()
    {
      m_name = "RenegadeVikingT2",
      m_enabled = ConfigData._renegadeT2Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT2"),
      m_biome = ConfigData._renegadeT2Biome.Value,
      m_biomeArea = ConfigData._renegadeT2BiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT2MaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT2SpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT2SpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT2SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT2GlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT2GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT2GroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT2GroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT2SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT2SpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT2MinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT2MaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT2MinTilt.Value,
      m_maxTilt = ConfigData._renegadeT2MaxTilt.Value,
      m_inForest = ConfigData._renegadeT2InForest.Value,
      m_outsideForest = ConfigData._renegadeT2OutForest.Value,
      m_huntPlayer = ConfigData._renegadeT2HuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT2GroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT2MaxLevel.Value,
      m_minLevel = ConfigData._renegadeT2MinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT2OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT2LevelUpMinCenterDistance.Value
    };

    // The tier 2 overlord entry reads the _overlordT2 keys. Day and night come from two separate
    // config booleans feeding two separate fields, so each must be set on its own.
    SpawnSystem.SpawnData overlordT2 = new()
    {
      m_name = "OverlordVikingT2",
      m_enabled = ConfigData._overlordT2Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT2"),
      m_biome = ConfigData._overlordT2Biome.Value,
      m_biomeArea = ConfigData._overlordT2BiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT2MaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT2SpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT2SpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT2SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT2GlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT2GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT2GroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT2GroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT2SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT2SpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT2MinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT2MaxAltitude.Value,
      m_minTilt = ConfigData._overlordT2MinTilt.Value,
      m_maxTilt = ConfigData._overlordT2MaxTilt.Value,
      m_inForest = ConfigData._overlordT2InForest.Value,
      m_outsideForest = ConfigData._overlordT2OutForest.Value,
      m_huntPlayer = ConfigData._overlordT2HuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT2GroundOffset.Value,
      m_maxLevel = ConfigData._overlordT2MaxLevel.Value,
      m_minLevel = ConfigData._overlordT2MinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT2OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT2LevelUpMinCenterDistance.Value
    };

    // The tier 3 renegade entry reads the _renegadeT3 keys. As in every other entry,
    // m_requiredGlobalKey is a config string copied as-is into the spawn data.
    SpawnSystem.SpawnData renegadeT3 = new()
    {
      m_name = "RenegadeVikingT3",
      m_enabled = ConfigData._renegadeT3Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT3"),
      m_biome = ConfigData._renegadeT3Biome.Value,
      m_biomeArea = ConfigData._renegadeT3BiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT3MaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT3SpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT3SpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT3SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT3GlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT3GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT3GroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT3GroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT3SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT3SpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT3MinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT3MaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT3MinTilt.Value,
      m_maxTilt = ConfigData._renegadeT3MaxTilt.Value,
      m_inForest = ConfigData._renegadeT3InForest.Value,
      m_outsideForest = ConfigData._renegadeT3OutForest.Value,
      m_huntPlayer = ConfigData._renegadeT3HuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT3GroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT3MaxLevel.Value,
      m_minLevel = ConfigData._renegadeT3MinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT3OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT3LevelUpMinCenterDistance.Value
    };

    // The tier 3 overlord entry reads the _overlordT3 keys, in the same layout as the tier 1 and
    // tier 2 overlords.
    SpawnSystem.SpawnData overlordT3 = new()
    {
      m_name = "OverlordVikingT3",
      m_enabled = ConfigData._overlordT3Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT3"),
      m_biome = ConfigData._overlordT3Biome.Value,
      m_biomeArea = ConfigData._overlordT3BiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT3MaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT3SpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT3SpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT3SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT3GlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT3GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT3GroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT3GroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT3SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT3SpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT3MinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT3MaxAltitude.Value,
      m_minTilt = ConfigData._overlordT3MinTilt.Value,
      m_maxTilt = ConfigData._overlordT3MaxTilt.Value,
      m_inForest = ConfigData._overlordT3InForest.Value,
      m_outsideForest = ConfigData._overlordT3OutForest.Value,
      m_huntPlayer = ConfigData._overlordT3HuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT3GroundOffset.Value,
      m_maxLevel = ConfigData._overlordT3MaxLevel.Value,
      m_minLevel = ConfigData._overlordT3MinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT3OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT3LevelUpMinCenterDistance.Value
    };

    // The tier 4 renegade entry reads the _renegadeT4 keys. Forest placement comes from two
    // independent config flags, m_inForest and m_outsideForest. Setting both to true or both to
    // false is passed through unchanged.
    SpawnSystem.SpawnData renegadeT4 = new()
    {
      m_name = "RenegadeVikingT4",
      m_enabled = ConfigData._renegadeT4Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT4"),
      m_biome = ConfigData._renegadeT4Biome.Value,
      m_biomeArea = ConfigData._renegadeT4BiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT4MaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT4SpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT4SpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT4SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT4GlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT4GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT4GroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT4GroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT4SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT4SpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT4MinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT4MaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT4MinTilt.Value,
      m_maxTilt = ConfigData._renegadeT4MaxTilt.Value,
      m_inForest = ConfigData._renegadeT4InForest.Value,
      m_outsideForest = ConfigData._renegadeT4OutForest.Value,
      m_huntPlayer = ConfigData._renegadeT4HuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT4GroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT4MaxLevel.Value,
      m_minLevel = ConfigData._renegadeT4MinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT4OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT4LevelUpMinCenterDistance.Value
    };

    // The tier 4 overlord entry reads the _overlordT4 keys. Its level range is the MinLevel and
    // MaxLevel config pair, taken as-is with no ordering check.
    SpawnSystem.SpawnData overlordT4 = new()
    {
      m_name = "OverlordVikingT4",
      m_enabled = ConfigData._overlordT4Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT4"),
      m_biome = ConfigData._overlordT4Biome.Value,
      m_biomeArea = ConfigData._overlordT4BiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT4MaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT4SpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT4SpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT4SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT4GlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT4GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT4GroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT4GroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT4SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT4SpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT4MinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT4MaxAltitude.Value,
      m_minTilt = ConfigData._overlordT4MinTilt.Value,
      m_maxTilt = ConfigData._overlordT4MaxTilt.Value,
      m_inForest = ConfigData._overlordT4InForest.Value,
      m_outsideForest = ConfigData._overlordT4OutForest.Value,
      m_huntPlayer = ConfigData._overlordT4HuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT4GroundOffset.Value,
      m_maxLevel = ConfigData._overlordT4MaxLevel.Value,
      m_minLevel = ConfigData._overlordT4MinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT4OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT4LevelUpMinCenterDistance.Value
    };

    // The tier 5 renegade entry reads the _renegadeT5 keys and follows the shared 27-field layout
    // without variation.
    SpawnSystem.SpawnData renegadeT5 = new()
    {
      m_name = "RenegadeVikingT5",
      m_enabled = ConfigData._renegadeT5Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT5"),
      m_biome = ConfigData._renegadeT5Biome.Value,
      m_biomeArea = ConfigData._renegadeT5BiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT5MaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT5SpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT5SpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT5SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT5GlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT5GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT5GroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT5GroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT5SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT5SpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT5MinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT5MaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT5MinTilt.Value,
      m_maxTilt = ConfigData._renegadeT5MaxTilt.Value,
      m_inForest = ConfigData._renegadeT5InForest.Value,
      m_outsideForest = ConfigData._renegadeT5OutForest.Value,
      m_huntPlayer = ConfigData._renegadeT5HuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT5GroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT5MaxLevel.Value,
      m_minLevel = ConfigData._renegadeT5MinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT5OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT5LevelUpMinCenterDistance.Value
    };

    // The tier 5 overlord entry reads the _overlordT5 keys. It is the last tier with exactly one
    // renegade and one overlord entry.
    SpawnSystem.SpawnData overlordT5 = new()
    {
      m_name = "OverlordVikingT5",
      m_enabled = ConfigData._overlordT5Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT5"),
      m_biome = ConfigData._overlordT5Biome.Value,
      m_biomeArea = ConfigData._overlordT5BiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT5MaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT5SpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT5SpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT5SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT5GlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT5GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT5GroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT5GroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT5SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT5SpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT5MinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT5MaxAltitude.Value,
      m_minTilt = ConfigData._overlordT5MinTilt.Value,
      m_maxTilt = ConfigData._overlordT5MaxTilt.Value,
      m_inForest = ConfigData._overlordT5InForest.Value,
      m_outsideForest = ConfigData._overlordT5OutForest.Value,
      m_huntPlayer = ConfigData._overlordT5HuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT5GroundOffset.Value,
      m_maxLevel = ConfigData._overlordT5MaxLevel.Value,
      m_minLevel = ConfigData._overlordT5MinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT5OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT5LevelUpMinCenterDistance.Value
    };

    // Tier 6 splits into four entries: two renegade variants, Melee and Magic, and two overlord
    // variants. This Melee variant reads the _renegadeT6Melee keys. It is built before the Magic
    // variant but appended after it in the list below.
    SpawnSystem.SpawnData renegadeT6Melee = new()
    {
      m_name = "RenegadeVikingT6Melee",
      m_enabled = ConfigData._renegadeT6MeleeEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT6Melee"),
      m_biome = ConfigData._renegadeT6MeleeBiome.Value,
      m_biomeArea = ConfigData._renegadeT6MeleeBiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT6MeleeMaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT6MeleeSpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT6MeleeSpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT6MeleeSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT6MeleeGlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT6MeleeGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT6MeleeGroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT6MeleeGroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT6MeleeSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT6MeleeSpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT6MeleeMinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT6MeleeMaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT6MeleeMinTilt.Value,
      m_maxTilt = ConfigData._renegadeT6MeleeMaxTilt.Value,
      m_inForest = ConfigData._renegadeT6MeleeInForest.Value,
      m_outsideForest = ConfigData._renegadeT6MeleeOutForest.Value,
      m_huntPlayer = ConfigData._renegadeT6MeleeHuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT6MeleeGroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT6MeleeMaxLevel.Value,
      m_minLevel = ConfigData._renegadeT6MeleeMinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT6MeleeOverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT6MeleeLevelUpMinCenterDistance.Value
    };

    // The tier 6 Magic renegade entry reads the _renegadeT6Magic keys. It comes first of the two
    // tier 6 renegades in both the static list and the spawner list.
    SpawnSystem.SpawnData renegadeT6Magic = new()
    {
      m_name = "RenegadeVikingT6Magic",
      m_enabled = ConfigData._renegadeT6MagicEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_RenegadeVikingT6Magic"),
      m_biome = ConfigData._renegadeT6MagicBiome.Value,
      m_biomeArea = ConfigData._renegadeT6MagicBiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT6MagicMaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT6MagicSpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT6MagicSpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT6MagicSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT6MagicGlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT6MagicGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT6MagicGroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT6MagicGroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT6MagicSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT6MagicSpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT6MagicMinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT6MagicMaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT6MagicMinTilt.Value,
      m_maxTilt = ConfigData._renegadeT6MagicMaxTilt.Value,
      m_inForest = ConfigData._renegadeT6MagicInForest.Value,
      m_outsideForest = ConfigData._renegadeT6MagicOutForest.Value,
      m_huntPlayer = ConfigData._renegadeT6MagicHuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT6MagicGroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT6MagicMaxLevel.Value,
      m_minLevel = ConfigData._renegadeT6MagicMinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT6MagicOverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT6MagicLevelUpMinCenterDistance.Value
    };

    // The tier 6 overlord entry reads the _overlordT6 keys and is configured apart from the
    // Summoner entry that follows.
    SpawnSystem.SpawnData overlordT6 = new()
    {
      m_name = "OverlordVikingT6",
      m_enabled = ConfigData._overlordT6Enable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT6"),
      m_biome = ConfigData._overlordT6Biome.Value,
      m_biomeArea = ConfigData._overlordT6BiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT6MaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT6SpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT6SpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT6SpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT6GlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT6GroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT6GroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT6GroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT6SpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT6SpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT6MinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT6MaxAltitude.Value,
      m_minTilt = ConfigData._overlordT6MinTilt.Value,
      m_maxTilt = ConfigData._overlordT6MaxTilt.Value,
      m_inForest = ConfigData._overlordT6InForest.Value,
      m_outsideForest = ConfigData._overlordT6OutForest.Value,
      m_huntPlayer = ConfigData._overlordT6HuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT6GroundOffset.Value,
      m_maxLevel = ConfigData._overlordT6MaxLevel.Value,
      m_minLevel = ConfigData._overlordT6MinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT6OverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT6LevelUpMinCenterDistance.Value
    };

    // This entry's name spells out Summoner, while its variable and config keys use the shorter
    // T6S form (_overlordT6S). A text search for one form will not find the other.
    SpawnSystem.SpawnData overlordT6S = new()
    {
      m_name = "OverlordVikingT6Summoner",
      m_enabled = ConfigData._overlordT6SEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BLV_OverlordVikingT6Summoner"),
      m_biome = ConfigData._overlordT6SBiome.Value,
      m_biomeArea = ConfigData._overlordT6SBiomeArea.Value,
      m_maxSpawned = ConfigData._overlordT6SMaxSpawned.Value,
      m_spawnInterval = ConfigData._overlordT6SSpawnInterval.Value,
      m_spawnChance = ConfigData._overlordT6SSpawnChance.Value,
      m_spawnDistance = ConfigData._overlordT6SSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._overlordT6SGlobalKey.Value,
      m_groupSizeMin = ConfigData._overlordT6SGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._overlordT6SGroupSizeMax.Value,
      m_groupRadius = ConfigData._overlordT6SGroupRadius.Value,
      m_spawnAtDay = ConfigData._overlordT6SSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._overlordT6SSpawnAtNight.Value,
      m_minAltitude = ConfigData._overlordT6SMinAltitude.Value,
      m_maxAltitude = ConfigData._overlordT6SMaxAltitude.Value,
      m_minTilt = ConfigData._overlordT6SMinTilt.Value,
      m_maxTilt = ConfigData._overlordT6SMaxTilt.Value,
      m_inForest = ConfigData._overlordT6SInForest.Value,
      m_outsideForest = ConfigData._overlordT6SOutForest.Value,
      m_huntPlayer = ConfigData._overlordT6SHuntPlayer.Value,
      m_groundOffset = ConfigData._overlordT6SGroundOffset.Value,
      m_maxLevel = ConfigData._overlordT6SMaxLevel.Value,
      m_minLevel = ConfigData._overlordT6SMinLevel.Value,
      m_overrideLevelupChance = ConfigData._overlordT6SOverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._overlordT6SLevelUpMinCenterDistance.Value
    };


    // Tier 7 has only renegade entries, Melee and Magic, and no overlord. This one reads the
    // _renegadeT7Melee keys.
    SpawnSystem.SpawnData renegadeT7Melee = new()
    {
      m_name = "RenegadeVikingT7Melee",
      m_enabled = ConfigData._renegadeT7MeleeEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BRV_RenegadeVikingT7Melee"),
      m_biome = ConfigData._renegadeT7MeleeBiome.Value,
      m_biomeArea = ConfigData._renegadeT7MeleeBiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT7MeleeMaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT7MeleeSpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT7MeleeSpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT7MeleeSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT7MeleeGlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT7MeleeGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT7MeleeGroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT7MeleeGroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT7MeleeSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT7MeleeSpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT7MeleeMinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT7MeleeMaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT7MeleeMinTilt.Value,
      m_maxTilt = ConfigData._renegadeT7MeleeMaxTilt.Value,
      m_inForest = ConfigData._renegadeT7MeleeInForest.Value,
      m_outsideForest = ConfigData._renegadeT7MeleeOutForest.Value,
      m_huntPlayer = ConfigData._renegadeT7MeleeHuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT7MeleeGroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT7MeleeMaxLevel.Value,
      m_minLevel = ConfigData._renegadeT7MeleeMinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT7MeleeOverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT7MeleeLevelUpMinCenterDistance.Value
    };

    // The tier 7 Magic entry reads the _renegadeT7Magic keys. It is the last entry built and the
    // last appended.
    SpawnSystem.SpawnData renegadeT7Magic = new()
    {
      m_name = "RenegadeVikingT7Magic",
      m_enabled = ConfigData._renegadeT7MagicEnable.Value,
      m_prefab = ZNetScene.instance.GetPrefab("BRV_RenegadeVikingT7Magic"),
      m_biome = ConfigData._renegadeT7MagicBiome.Value,
      m_biomeArea = ConfigData._renegadeT7MagicBiomeArea.Value,
      m_maxSpawned = ConfigData._renegadeT7MagicMaxSpawned.Value,
      m_spawnInterval = ConfigData._renegadeT7MagicSpawnInterval.Value,
      m_spawnChance = ConfigData._renegadeT7MagicSpawnChance.Value,
      m_spawnDistance = ConfigData._renegadeT7MagicSpawnDistance.Value,
      m_requiredGlobalKey = ConfigData._renegadeT7MagicGlobalKey.Value,
      m_groupSizeMin = ConfigData._renegadeT7MagicGroupSizeMin.Value,
      m_groupSizeMax = ConfigData._renegadeT7MagicGroupSizeMax.Value,
      m_groupRadius = ConfigData._renegadeT7MagicGroupRadius.Value,
      m_spawnAtDay = ConfigData._renegadeT7MagicSpawnAtDay.Value,
      m_spawnAtNight = ConfigData._renegadeT7MagicSpawnAtNight.Value,
      m_minAltitude = ConfigData._renegadeT7MagicMinAltitude.Value,
      m_maxAltitude = ConfigData._renegadeT7MagicMaxAltitude.Value,
      m_minTilt = ConfigData._renegadeT7MagicMinTilt.Value,
      m_maxTilt = ConfigData._renegadeT7MagicMaxTilt.Value,
      m_inForest = ConfigData._renegadeT7MagicInForest.Value,
      m_outsideForest = ConfigData._renegadeT7MagicOutForest.Value,
      m_huntPlayer = ConfigData._renegadeT7MagicHuntPlayer.Value,
      m_groundOffset = ConfigData._renegadeT7MagicGroundOffset.Value,
      m_maxLevel = ConfigData._renegadeT7MagicMaxLevel.Value,
      m_minLevel = ConfigData._renegadeT7MagicMinLevel.Value,
      m_overrideLevelupChance = ConfigData._renegadeT7MagicOverrideLevelUpChance.Value,
      m_levelUpMinCenterDistance = ConfigData._renegadeT7MagicLevelUpMinCenterDistance.Value
    };

    // Entries are added to the static list only after all eighteen objects exist. If construction
    // throws, for example on a missing ZNetScene instance, the static list stays empty from the
    // clear above, and the spawner list has already lost the old entries. The trailing numbers are
    // positions in this list, which is also the order of the append loop.
    _vikingSpawnList.Add(neutralVikings);//0
    _vikingSpawnList.Add(trader);//1
    // The renegade and overlord of each tier sit at adjacent positions, renegade first, from tier
    // 1 through tier 5.
    _vikingSpawnList.Add(renegadeT1);//2
    _vikingSpawnList.Add(overlordT1);//3
    _vikingSpawnList.Add(renegadeT2);//4
    _vikingSpawnList.Add(overlordT2);//5
    _vikingSpawnList.Add(renegadeT3);//6
    _vikingSpawnList.Add(overlordT3);//7
    _vikingSpawnList.Add(renegadeT4);//8
    _vikingSpawnList.Add(overlordT4);//9
    _vikingSpawnList.Add(renegadeT5);//10
    _vikingSpawnList.Add(overlordT5);//11
    // In this list Magic comes before Melee for tier 6, the reverse of the order they were built
    // in.
    _vikingSpawnList.Add(renegadeT6Magic);//12
    _vikingSpawnList.Add(renegadeT6Melee);//13
    _vikingSpawnList.Add(overlordT6);//14
    // The Summoner entry follows the plain tier 6 overlord, so the two tier 6 overlords sit next
    // to each other.
    _vikingSpawnList.Add(overlordT6S);//15
    _vikingSpawnList.Add(renegadeT7Melee);//16
    // Tier 7 appends Melee before Magic, the opposite of the tier 6 order, so code that looks
    // entries up by position must use the index each one actually has.
    _vikingSpawnList.Add(renegadeT7Magic);//17

    // Appends in list order after the removal above, so the new set lands at the end of m_spawners
    // as one unbroken run of eighteen. Example: with 40 other spawners left, the neutral entry
    // ends up at index 40 and the tier 7 Magic entry at index 57.
    foreach (SpawnSystem.SpawnData vikingSpawn in _vikingSpawnList)
    {
      // Each object added here is also held in _vikingSpawnList. That list is what the removal
      // loop searches on the next call, so both lists must receive the same objects.
      spawnSystem.m_spawners.Add(vikingSpawn);
    }
  }
}
