/*
 * Holds the settings for neutral, trader, renegade and overlord spawns, their health, damage and
 * armor levels, and the war horn item, each as a public static BepInEx ConfigEntry field grouped
 * by kind. No field has an initializer, so each starts null and must be assigned a ConfigEntry,
 * such as the one ConfigFile.Bind returns, before any code reads its Value. Reading one earlier
 * throws NullReferenceException. The class runs no code and holds no other state, so the only
 * order it needs is assign, then read. The fields are public and not readonly, so any code can
 * read or replace them, and every reader shares the same entry objects.
 */
using BepInEx.Configuration;

namespace RenegadeVikings.Functions
{
    /// <summary>
    /// The settings, bound by ConfigSetup and read wherever a viking, spawn or recipe uses them.
    /// </summary>
    public static class ConfigData
    
    {
       #region Neutrals
        /// <summary>
        /// The neutral block sets the base layout of 25 entries that each renegade and overlord
        /// block repeats in the same order under its own prefix. Adding or renaming an entry here
        /// changes none of those blocks unless each is edited too. Enable is only stored: nothing
        /// in this class gates the other neutral entries on it, so they stay readable whatever its
        /// Value is.
        /// </summary>
        public static ConfigEntry<bool> _neutralEnable;
        /// <summary>
        /// Biome and BiomeArea are held as Heightmap.Biome and Heightmap.BiomeArea values, not
        /// strings, so a reader gets that type straight from Value and parses no text.
        /// </summary>
        public static ConfigEntry<Heightmap.Biome> _neutralBiome;
        /// <summary>
        /// BiomeArea is a separate entry from Biome, so either can change without the other, and a
        /// reader that needs both reads two Values.
        /// </summary>
        public static ConfigEntry<Heightmap.BiomeArea> _neutralBiomeArea;
        /// <summary>
        /// An int entry, so its Value is always a whole number, unlike the float interval, chance
        /// and distance entries that follow.
        /// </summary>
        public static ConfigEntry<int> _neutralMaxSpawned;
        /// <summary>
        /// SpawnInterval, SpawnChance and SpawnDistance are float entries, and this class applies
        /// no range to them. Any limit, such as keeping a chance inside a valid span, has to come
        /// from how they are bound, for example an AcceptableValueRange in the ConfigDescription,
        /// or from how they are read.
        /// </summary>
        public static ConfigEntry<float> _neutralSpawnInterval;
        public static ConfigEntry<float> _neutralSpawnChance;
        public static ConfigEntry<float> _neutralSpawnDistance;
        /// <summary>
        /// GlobalKey is a plain string entry, and this class does not check its text against any
        /// set of known keys.
        /// </summary>
        public static ConfigEntry<string> _neutralGlobalKey;
        /// <summary>
        /// GroupSizeMin and GroupSizeMax are separate int entries, and nothing in this class
        /// compares them. Code that draws a size between them receives the two values exactly as
        /// set.
        /// </summary>
        public static ConfigEntry<int> _neutralGroupSizeMin;
        public static ConfigEntry<int> _neutralGroupSizeMax;
        /// <summary>
        /// GroupRadius is a single float, not a min/max pair like the group sizes above it.
        /// </summary>
        public static ConfigEntry<float> _neutralGroupRadius;
        /// <summary>
        /// SpawnAtDay and SpawnAtNight are independent bools, so all four combinations, including
        /// both true and both false, can be stored. What each combination means is decided where
        /// they are read.
        /// </summary>
        public static ConfigEntry<bool> _neutralSpawnAtDay;
        public static ConfigEntry<bool> _neutralSpawnAtNight;
        /// <summary>
        /// MinAltitude and MaxAltitude form a float pair, as do MinTilt and MaxTilt below. As with
        /// the group sizes, each bound is its own entry and can change without the other.
        /// </summary>
        public static ConfigEntry<float> _neutralMinAltitude;
        public static ConfigEntry<float> _neutralMaxAltitude;
        public static ConfigEntry<float> _neutralMinTilt;
        public static ConfigEntry<float> _neutralMaxTilt;
        /// <summary>
        /// InForest and OutForest are two independent bools rather than one three-way setting, so
        /// both, either or neither can be set.
        /// </summary>
        public static ConfigEntry<bool> _neutralInForest;
        public static ConfigEntry<bool> _neutralOutForest;
        /// <summary>
        /// HuntPlayer is the first of the six entries, running to the end of the neutral block,
        /// that have no trader counterpart.
        /// </summary>
        public static ConfigEntry<bool> _neutralHuntPlayer;
        /// <summary>
        /// GroundOffset is a float with no sign limit in this class, so negative and positive
        /// values can be stored equally.
        /// </summary>
        public static ConfigEntry<float> _neutralGroundOffset;
        /// <summary>
        /// MaxLevel is declared before MinLevel, the reverse of the group size pair. Field order
        /// has no effect because no field has an initializer, so readers must pair them by name,
        /// not position.
        /// </summary>
        public static ConfigEntry<int> _neutralMaxLevel;
        public static ConfigEntry<int> _neutralMinLevel;
        /// <summary>
        /// OverrideLevelUpChance and LevelUpMinCenterDistance are float entries beside the level
        /// bounds. The class draws no link between them and MinLevel or MaxLevel, which stay
        /// separate int entries.
        /// </summary>
        public static ConfigEntry<float> _neutralOverrideLevelUpChance;
        public static ConfigEntry<float> _neutralLevelUpMinCenterDistance;
       #endregion
        #region Traders
        /// <summary>
        /// The trader block has 19 entries, matching the neutral block from Enable through
        /// OutForest. It lacks HuntPlayer, GroundOffset, both level bounds and both level-up
        /// entries, so code shared between kinds has no trader field for those six.
        /// </summary>
        public static ConfigEntry<bool> _traderEnable;
        public static ConfigEntry<Heightmap.Biome> _traderBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _traderBiomeArea;
        /// <summary>
        /// Every MaxSpawned in the class is an int, and each kind has its own. Raising one kind's
        /// cap leaves every other kind's cap as it was.
        /// </summary>
        public static ConfigEntry<int> _traderMaxSpawned;
        public static ConfigEntry<float> _traderSpawnInterval;
        /// <summary>
        /// The trader SpawnChance, interval and distance are separate objects from the neutral
        /// ones, although the names match after the prefix, so the two kinds can hold different
        /// values.
        /// </summary>
        public static ConfigEntry<float> _traderSpawnChance;
        public static ConfigEntry<float> _traderSpawnDistance;
        /// <summary>
        /// The trader GlobalKey is its own entry, so two kinds can hold the same key or different
        /// keys independently.
        /// </summary>
        public static ConfigEntry<string> _traderGlobalKey;
        public static ConfigEntry<int> _traderGroupSizeMin;
        public static ConfigEntry<int> _traderGroupSizeMax;
        public static ConfigEntry<float> _traderGroupRadius;
        public static ConfigEntry<bool> _traderSpawnAtDay;
        public static ConfigEntry<bool> _traderSpawnAtNight;
        public static ConfigEntry<float> _traderMinAltitude;
        public static ConfigEntry<float> _traderMaxAltitude;
        public static ConfigEntry<float> _traderMinTilt;
        public static ConfigEntry<float> _traderMaxTilt;
        public static ConfigEntry<bool> _traderInForest;
        public static ConfigEntry<bool> _traderOutForest;
        #endregion
        #region RenegadeT1
        /// <summary>
        /// Each renegade block, T1 here through T7Magic, has 30 entries: the neutral block's 25 in
        /// the same order, then CDrop1 to CDrop4, then an int NeutralChance.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT1Enable;
        /// <summary>
        /// Each renegade variant has its own Biome entry, so the nine variants can share a biome or
        /// hold different ones. The class neither forbids nor merges duplicates.
        /// </summary>
        public static ConfigEntry<Heightmap.Biome> _renegadeT1Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT1BiomeArea;
        public static ConfigEntry<int> _renegadeT1MaxSpawned;
        public static ConfigEntry<float> _renegadeT1SpawnInterval;
        public static ConfigEntry<float> _renegadeT1SpawnChance;
        public static ConfigEntry<float> _renegadeT1SpawnDistance;
        /// <summary>
        /// Each renegade variant carries its own GlobalKey, nine in all across the renegade blocks,
        /// so every variant can hold a different key.
        /// </summary>
        public static ConfigEntry<string> _renegadeT1GlobalKey;
        public static ConfigEntry<int> _renegadeT1GroupSizeMin;
        public static ConfigEntry<int> _renegadeT1GroupSizeMax;
        public static ConfigEntry<float> _renegadeT1GroupRadius;
        public static ConfigEntry<bool> _renegadeT1SpawnAtDay;
        public static ConfigEntry<bool> _renegadeT1SpawnAtNight;
        public static ConfigEntry<float> _renegadeT1MinAltitude;
        public static ConfigEntry<float> _renegadeT1MaxAltitude;
        public static ConfigEntry<float> _renegadeT1MinTilt;
        public static ConfigEntry<float> _renegadeT1MaxTilt;
        public static ConfigEntry<bool> _renegadeT1InForest;
        public static ConfigEntry<bool> _renegadeT1OutForest;
        public static ConfigEntry<bool> _renegadeT1HuntPlayer;
        public static ConfigEntry<float> _renegadeT1GroundOffset;
        /// <summary>
        /// The T1 MaxLevel and MinLevel are per variant, while every renegade's damage and armor
        /// levels are single shared entries in the Levels and Health region. Changing those affects
        /// every variant at once.
        /// </summary>
        public static ConfigEntry<int> _renegadeT1MaxLevel;
        public static ConfigEntry<int> _renegadeT1MinLevel;
        public static ConfigEntry<float> _renegadeT1OverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT1LevelUpMinCenterDistance;
        /// <summary>
        /// CDrop1 to CDrop4 are four separate string entries rather than one list, so the fields
        /// fix the count. A fifth would need a new field in every renegade block and a change
        /// wherever they are read.
        /// </summary>
        public static ConfigEntry<string> _renegadeT1CDrop1;
        public static ConfigEntry<string> _renegadeT1CDrop2;
        public static ConfigEntry<string> _renegadeT1CDrop3;
        public static ConfigEntry<string> _renegadeT1CDrop4;
        /// <summary>
        /// NeutralChance is an int while SpawnChance is a float, so this entry can hold only whole
        /// numbers, never a fraction.
        /// </summary>
        public static ConfigEntry<int>_renegadeT1NeutralChance;
        #endregion
        #region RenegadeT2
        /// <summary>
        /// The T2 block repeats T1's layout with only the tier token changed in each name. A block
        /// copied from another that keeps one old name still compiles and silently reads the other
        /// tier's setting, so every name needs checking after a copy.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT2Enable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT2Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT2BiomeArea;
        public static ConfigEntry<int> _renegadeT2MaxSpawned;
        public static ConfigEntry<float> _renegadeT2SpawnInterval;
        public static ConfigEntry<float> _renegadeT2SpawnChance;
        public static ConfigEntry<float> _renegadeT2SpawnDistance;
        public static ConfigEntry<string> _renegadeT2GlobalKey;
        public static ConfigEntry<int> _renegadeT2GroupSizeMin;
        public static ConfigEntry<int> _renegadeT2GroupSizeMax;
        public static ConfigEntry<float> _renegadeT2GroupRadius;
        public static ConfigEntry<bool> _renegadeT2SpawnAtDay;
        public static ConfigEntry<bool> _renegadeT2SpawnAtNight;
        public static ConfigEntry<float> _renegadeT2MinAltitude;
        public static ConfigEntry<float> _renegadeT2MaxAltitude;
        public static ConfigEntry<float> _renegadeT2MinTilt;
        public static ConfigEntry<float> _renegadeT2MaxTilt;
        public static ConfigEntry<bool> _renegadeT2InForest;
        public static ConfigEntry<bool> _renegadeT2OutForest;
        public static ConfigEntry<bool> _renegadeT2HuntPlayer;
        public static ConfigEntry<float> _renegadeT2GroundOffset;
        public static ConfigEntry<int> _renegadeT2MaxLevel;
        public static ConfigEntry<int> _renegadeT2MinLevel;
        public static ConfigEntry<float> _renegadeT2OverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT2LevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT2CDrop1;
        public static ConfigEntry<string> _renegadeT2CDrop2;
        public static ConfigEntry<string> _renegadeT2CDrop3;
        public static ConfigEntry<string> _renegadeT2CDrop4;
        public static ConfigEntry<int> _renegadeT2NeutralChance;
         #endregion
        #region RenegadeT3
        /// <summary>
        /// The T3 block keeps the 30-entry renegade layout. No block references another, so this
        /// tier's Enable, spawn and drop entries are held apart from every other tier's.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT3Enable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT3Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT3BiomeArea;
        public static ConfigEntry<int> _renegadeT3MaxSpawned;
        public static ConfigEntry<float> _renegadeT3SpawnInterval;
        public static ConfigEntry<float> _renegadeT3SpawnChance;
        public static ConfigEntry<float> _renegadeT3SpawnDistance;
        public static ConfigEntry<string> _renegadeT3GlobalKey;
        public static ConfigEntry<int> _renegadeT3GroupSizeMin;
        public static ConfigEntry<int> _renegadeT3GroupSizeMax;
        public static ConfigEntry<float> _renegadeT3GroupRadius;
        public static ConfigEntry<bool> _renegadeT3SpawnAtDay;
        public static ConfigEntry<bool> _renegadeT3SpawnAtNight;
        public static ConfigEntry<float> _renegadeT3MinAltitude;
        public static ConfigEntry<float> _renegadeT3MaxAltitude;
        public static ConfigEntry<float> _renegadeT3MinTilt;
        public static ConfigEntry<float> _renegadeT3MaxTilt;
        public static ConfigEntry<bool> _renegadeT3InForest;
        public static ConfigEntry<bool> _renegadeT3OutForest;
        public static ConfigEntry<bool> _renegadeT3HuntPlayer;
        public static ConfigEntry<float> _renegadeT3GroundOffset;
        public static ConfigEntry<int> _renegadeT3MaxLevel;
        public static ConfigEntry<int> _renegadeT3MinLevel;
        public static ConfigEntry<float> _renegadeT3OverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT3LevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT3CDrop1;
        public static ConfigEntry<string> _renegadeT3CDrop2;
        public static ConfigEntry<string> _renegadeT3CDrop3;
        public static ConfigEntry<string> _renegadeT3CDrop4;
        public static ConfigEntry<int> _renegadeT3NeutralChance;
        #endregion
        #region RenegadeT4
        /// <summary>
        /// The T4 block uses the same layout, with each of its entries a distinct ConfigEntry
        /// object that no other tier reads through its own fields.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT4Enable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT4Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT4BiomeArea;
        public static ConfigEntry<int> _renegadeT4MaxSpawned;
        public static ConfigEntry<float> _renegadeT4SpawnInterval;
        public static ConfigEntry<float> _renegadeT4SpawnChance;
        public static ConfigEntry<float> _renegadeT4SpawnDistance;
        public static ConfigEntry<string> _renegadeT4GlobalKey;
        public static ConfigEntry<int> _renegadeT4GroupSizeMin;
        public static ConfigEntry<int> _renegadeT4GroupSizeMax;
        public static ConfigEntry<float> _renegadeT4GroupRadius;
        public static ConfigEntry<bool> _renegadeT4SpawnAtDay;
        public static ConfigEntry<bool> _renegadeT4SpawnAtNight;
        public static ConfigEntry<float> _renegadeT4MinAltitude;
        public static ConfigEntry<float> _renegadeT4MaxAltitude;
        public static ConfigEntry<float> _renegadeT4MinTilt;
        public static ConfigEntry<float> _renegadeT4MaxTilt;
        public static ConfigEntry<bool> _renegadeT4InForest;
        public static ConfigEntry<bool> _renegadeT4OutForest;
        public static ConfigEntry<bool> _renegadeT4HuntPlayer;
        public static ConfigEntry<float> _renegadeT4GroundOffset;
        public static ConfigEntry<int> _renegadeT4MaxLevel;
        public static ConfigEntry<int> _renegadeT4MinLevel;
        public static ConfigEntry<float> _renegadeT4OverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT4LevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT4CDrop1;
        public static ConfigEntry<string> _renegadeT4CDrop2;
        public static ConfigEntry<string> _renegadeT4CDrop3;
        public static ConfigEntry<string> _renegadeT4CDrop4;
        public static ConfigEntry<int> _renegadeT4NeutralChance;
        #endregion
        #region RenegadeT5
        /// <summary>
        /// T5 is the last single renegade tier. After it, tiers 6 and 7 each split into Magic and
        /// Melee blocks of 30 entries, so each of those tiers owns two full sets of spawn, level
        /// and drop entries.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT5Enable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT5Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT5BiomeArea;
        public static ConfigEntry<int> _renegadeT5MaxSpawned;
        public static ConfigEntry<float> _renegadeT5SpawnInterval;
        public static ConfigEntry<float> _renegadeT5SpawnChance;
        public static ConfigEntry<float> _renegadeT5SpawnDistance;
        public static ConfigEntry<string> _renegadeT5GlobalKey;
        public static ConfigEntry<int> _renegadeT5GroupSizeMin;
        public static ConfigEntry<int> _renegadeT5GroupSizeMax;
        public static ConfigEntry<float> _renegadeT5GroupRadius;
        public static ConfigEntry<bool> _renegadeT5SpawnAtDay;
        public static ConfigEntry<bool> _renegadeT5SpawnAtNight;
        public static ConfigEntry<float> _renegadeT5MinAltitude;
        public static ConfigEntry<float> _renegadeT5MaxAltitude;
        public static ConfigEntry<float> _renegadeT5MinTilt;
        public static ConfigEntry<float> _renegadeT5MaxTilt;
        public static ConfigEntry<bool> _renegadeT5InForest;
        public static ConfigEntry<bool> _renegadeT5OutForest;
        public static ConfigEntry<bool> _renegadeT5HuntPlayer;
        public static ConfigEntry<float> _renegadeT5GroundOffset;
        public static ConfigEntry<int> _renegadeT5MaxLevel;
        public static ConfigEntry<int> _renegadeT5MinLevel;
        public static ConfigEntry<float> _renegadeT5OverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT5LevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT5CDrop1;
        public static ConfigEntry<string> _renegadeT5CDrop2;
        public static ConfigEntry<string> _renegadeT5CDrop3;
        public static ConfigEntry<string> _renegadeT5CDrop4;
        public static ConfigEntry<int> _renegadeT5NeutralChance;
        #endregion
        #region RenegadeT6Magic
        /// <summary>
        /// T6Magic comes before T6Melee, while T7Melee comes before T7Magic below. Declaration
        /// order has no runtime effect here, so code must pair the variants by name.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT6MagicEnable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT6MagicBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT6MagicBiomeArea;
        public static ConfigEntry<int> _renegadeT6MagicMaxSpawned;
        public static ConfigEntry<float> _renegadeT6MagicSpawnInterval;
        public static ConfigEntry<float> _renegadeT6MagicSpawnChance;
        public static ConfigEntry<float> _renegadeT6MagicSpawnDistance;
        public static ConfigEntry<string> _renegadeT6MagicGlobalKey;
        public static ConfigEntry<int> _renegadeT6MagicGroupSizeMin;
        public static ConfigEntry<int> _renegadeT6MagicGroupSizeMax;
        public static ConfigEntry<float> _renegadeT6MagicGroupRadius;
        public static ConfigEntry<bool> _renegadeT6MagicSpawnAtDay;
        public static ConfigEntry<bool> _renegadeT6MagicSpawnAtNight;
        public static ConfigEntry<float> _renegadeT6MagicMinAltitude;
        public static ConfigEntry<float> _renegadeT6MagicMaxAltitude;
        public static ConfigEntry<float> _renegadeT6MagicMinTilt;
        public static ConfigEntry<float> _renegadeT6MagicMaxTilt;
        public static ConfigEntry<bool> _renegadeT6MagicInForest;
        public static ConfigEntry<bool> _renegadeT6MagicOutForest;
        public static ConfigEntry<bool> _renegadeT6MagicHuntPlayer;
        public static ConfigEntry<float> _renegadeT6MagicGroundOffset;
        public static ConfigEntry<int> _renegadeT6MagicMaxLevel;
        public static ConfigEntry<int> _renegadeT6MagicMinLevel;
        public static ConfigEntry<float> _renegadeT6MagicOverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT6MagicLevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT6MagicCDrop1;
        public static ConfigEntry<string> _renegadeT6MagicCDrop2;
        public static ConfigEntry<string> _renegadeT6MagicCDrop3;
        public static ConfigEntry<string> _renegadeT6MagicCDrop4;
        public static ConfigEntry<int> _renegadeT6MagicNeutralChance;
        #endregion
        #region RenegadeT6Melee
        /// <summary>
        /// The T6Melee block shares no entry with T6Magic. It has its own Biome, NeutralChance and
        /// CDrop entries, so the two tier 6 variants can hold different biomes, chances and drop
        /// strings.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT6MeleeEnable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT6MeleeBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT6MeleeBiomeArea;
        public static ConfigEntry<int> _renegadeT6MeleeMaxSpawned;
        public static ConfigEntry<float> _renegadeT6MeleeSpawnInterval;
        public static ConfigEntry<float> _renegadeT6MeleeSpawnChance;
        public static ConfigEntry<float> _renegadeT6MeleeSpawnDistance;
        public static ConfigEntry<string> _renegadeT6MeleeGlobalKey;
        public static ConfigEntry<int> _renegadeT6MeleeGroupSizeMin;
        public static ConfigEntry<int> _renegadeT6MeleeGroupSizeMax;
        public static ConfigEntry<float> _renegadeT6MeleeGroupRadius;
        public static ConfigEntry<bool> _renegadeT6MeleeSpawnAtDay;
        public static ConfigEntry<bool> _renegadeT6MeleeSpawnAtNight;
        public static ConfigEntry<float> _renegadeT6MeleeMinAltitude;
        public static ConfigEntry<float> _renegadeT6MeleeMaxAltitude;
        public static ConfigEntry<float> _renegadeT6MeleeMinTilt;
        public static ConfigEntry<float> _renegadeT6MeleeMaxTilt;
        public static ConfigEntry<bool> _renegadeT6MeleeInForest;
        public static ConfigEntry<bool> _renegadeT6MeleeOutForest;
        public static ConfigEntry<bool> _renegadeT6MeleeHuntPlayer;
        public static ConfigEntry<float> _renegadeT6MeleeGroundOffset;
        public static ConfigEntry<int> _renegadeT6MeleeMaxLevel;
        public static ConfigEntry<int> _renegadeT6MeleeMinLevel;
        public static ConfigEntry<float> _renegadeT6MeleeOverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT6MeleeLevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT6MeleeCDrop1;
        public static ConfigEntry<string> _renegadeT6MeleeCDrop2;
        public static ConfigEntry<string> _renegadeT6MeleeCDrop3;
        public static ConfigEntry<string> _renegadeT6MeleeCDrop4;
        public static ConfigEntry<int> _renegadeT6MeleeNeutralChance;
        #endregion        
        #region RenegadeT7Melee
        /// <summary>
        /// T7Melee and T7Magic each keep the full 30 entries. Their health entries sit in the
        /// Levels and Health region as _renegadeTier7MeleeHealth and _renegadeTier7MagicHealth, not
        /// inside these blocks.
        /// </summary>
        public static ConfigEntry<bool> _renegadeT7MeleeEnable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT7MeleeBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT7MeleeBiomeArea;
        public static ConfigEntry<int> _renegadeT7MeleeMaxSpawned;
        public static ConfigEntry<float> _renegadeT7MeleeSpawnInterval;
        public static ConfigEntry<float> _renegadeT7MeleeSpawnChance;
        public static ConfigEntry<float> _renegadeT7MeleeSpawnDistance;
        public static ConfigEntry<string> _renegadeT7MeleeGlobalKey;
        public static ConfigEntry<int> _renegadeT7MeleeGroupSizeMin;
        public static ConfigEntry<int> _renegadeT7MeleeGroupSizeMax;
        public static ConfigEntry<float> _renegadeT7MeleeGroupRadius;
        public static ConfigEntry<bool> _renegadeT7MeleeSpawnAtDay;
        public static ConfigEntry<bool> _renegadeT7MeleeSpawnAtNight;
        public static ConfigEntry<float> _renegadeT7MeleeMinAltitude;
        public static ConfigEntry<float> _renegadeT7MeleeMaxAltitude;
        public static ConfigEntry<float> _renegadeT7MeleeMinTilt;
        public static ConfigEntry<float> _renegadeT7MeleeMaxTilt;
        public static ConfigEntry<bool> _renegadeT7MeleeInForest;
        public static ConfigEntry<bool> _renegadeT7MeleeOutForest;
        public static ConfigEntry<bool> _renegadeT7MeleeHuntPlayer;
        public static ConfigEntry<float> _renegadeT7MeleeGroundOffset;
        public static ConfigEntry<int> _renegadeT7MeleeMaxLevel;
        public static ConfigEntry<int> _renegadeT7MeleeMinLevel;
        public static ConfigEntry<float> _renegadeT7MeleeOverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT7MeleeLevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT7MeleeCDrop1;
        public static ConfigEntry<string> _renegadeT7MeleeCDrop2;
        public static ConfigEntry<string> _renegadeT7MeleeCDrop3;
        public static ConfigEntry<string> _renegadeT7MeleeCDrop4;
        public static ConfigEntry<int> _renegadeT7MeleeNeutralChance;
        #endregion
        #region RenegadeT7Magic
        public static ConfigEntry<bool> _renegadeT7MagicEnable;
        public static ConfigEntry<Heightmap.Biome> _renegadeT7MagicBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _renegadeT7MagicBiomeArea;
        public static ConfigEntry<int> _renegadeT7MagicMaxSpawned;
        public static ConfigEntry<float> _renegadeT7MagicSpawnInterval;
        public static ConfigEntry<float> _renegadeT7MagicSpawnChance;
        public static ConfigEntry<float> _renegadeT7MagicSpawnDistance;
        public static ConfigEntry<string> _renegadeT7MagicGlobalKey;
        public static ConfigEntry<int> _renegadeT7MagicGroupSizeMin;
        public static ConfigEntry<int> _renegadeT7MagicGroupSizeMax;
        public static ConfigEntry<float> _renegadeT7MagicGroupRadius;
        public static ConfigEntry<bool> _renegadeT7MagicSpawnAtDay;
        public static ConfigEntry<bool> _renegadeT7MagicSpawnAtNight;
        public static ConfigEntry<float> _renegadeT7MagicMinAltitude;
        public static ConfigEntry<float> _renegadeT7MagicMaxAltitude;
        public static ConfigEntry<float> _renegadeT7MagicMinTilt;
        public static ConfigEntry<float> _renegadeT7MagicMaxTilt;
        public static ConfigEntry<bool> _renegadeT7MagicInForest;
        public static ConfigEntry<bool> _renegadeT7MagicOutForest;
        public static ConfigEntry<bool> _renegadeT7MagicHuntPlayer;
        public static ConfigEntry<float> _renegadeT7MagicGroundOffset;
        public static ConfigEntry<int> _renegadeT7MagicMaxLevel;
        public static ConfigEntry<int> _renegadeT7MagicMinLevel;
        public static ConfigEntry<float> _renegadeT7MagicOverrideLevelUpChance;
        public static ConfigEntry<float> _renegadeT7MagicLevelUpMinCenterDistance;
        public static ConfigEntry<string> _renegadeT7MagicCDrop1;
        public static ConfigEntry<string> _renegadeT7MagicCDrop2;
        public static ConfigEntry<string> _renegadeT7MagicCDrop3;
        public static ConfigEntry<string> _renegadeT7MagicCDrop4;
        /// <summary>
        /// NeutralChance is the last entry of each renegade block and appears only in renegade
        /// blocks. The neutral, trader and overlord blocks carry none.
        /// </summary>
        public static ConfigEntry<int> _renegadeT7MagicNeutralChance;
        #endregion
        #region OverlordT1
        /// <summary>
        /// Each overlord block, T1 through T6, has 31 entries: the neutral block's 25, then CDrop1
        /// to CDrop6, which is two more drop entries than a renegade block, and no NeutralChance.
        /// </summary>
        public static ConfigEntry<bool> _overlordT1Enable;
        public static ConfigEntry<Heightmap.Biome> _overlordT1Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT1BiomeArea;
        public static ConfigEntry<int> _overlordT1MaxSpawned;
        public static ConfigEntry<float> _overlordT1SpawnInterval;
        public static ConfigEntry<float> _overlordT1SpawnChance;
        public static ConfigEntry<float> _overlordT1SpawnDistance;
        public static ConfigEntry<string> _overlordT1GlobalKey;
        public static ConfigEntry<int> _overlordT1GroupSizeMin;
        public static ConfigEntry<int> _overlordT1GroupSizeMax;
        public static ConfigEntry<float> _overlordT1GroupRadius;
        public static ConfigEntry<bool> _overlordT1SpawnAtDay;
        public static ConfigEntry<bool> _overlordT1SpawnAtNight;
        public static ConfigEntry<float> _overlordT1MinAltitude;
        public static ConfigEntry<float> _overlordT1MaxAltitude;
        public static ConfigEntry<float> _overlordT1MinTilt;
        public static ConfigEntry<float> _overlordT1MaxTilt;
        public static ConfigEntry<bool> _overlordT1InForest;
        public static ConfigEntry<bool> _overlordT1OutForest;
        public static ConfigEntry<bool> _overlordT1HuntPlayer;
        public static ConfigEntry<float> _overlordT1GroundOffset;
        public static ConfigEntry<int> _overlordT1MaxLevel;
        public static ConfigEntry<int> _overlordT1MinLevel;
        public static ConfigEntry<float> _overlordT1OverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT1LevelUpMinCenterDistance;
        /// <summary>
        /// The six overlord CDrop entries are again separate strings. Overlord blocks have six and
        /// renegade blocks four, so code that walks drops across both kinds has to allow for both
        /// counts.
        /// </summary>
        public static ConfigEntry<string> _overlordT1CDrop1;
        public static ConfigEntry<string> _overlordT1CDrop2;
        public static ConfigEntry<string> _overlordT1CDrop3;
        public static ConfigEntry<string> _overlordT1CDrop4;
        public static ConfigEntry<string> _overlordT1CDrop5;
        public static ConfigEntry<string> _overlordT1CDrop6;
        #endregion
        #region OverlordT2
        /// <summary>
        /// The T2 block has the same layout as T1 with T2 in each name. Its health sits apart as
        /// _overlordT2Health.
        /// </summary>
        public static ConfigEntry<bool> _overlordT2Enable;
        public static ConfigEntry<Heightmap.Biome> _overlordT2Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT2BiomeArea;
        public static ConfigEntry<int> _overlordT2MaxSpawned;
        public static ConfigEntry<float> _overlordT2SpawnInterval;
        public static ConfigEntry<float> _overlordT2SpawnChance;
        public static ConfigEntry<float> _overlordT2SpawnDistance;
        public static ConfigEntry<string> _overlordT2GlobalKey;
        public static ConfigEntry<int> _overlordT2GroupSizeMin;
        public static ConfigEntry<int> _overlordT2GroupSizeMax;
        public static ConfigEntry<float> _overlordT2GroupRadius;
        public static ConfigEntry<bool> _overlordT2SpawnAtDay;
        public static ConfigEntry<bool> _overlordT2SpawnAtNight;
        public static ConfigEntry<float> _overlordT2MinAltitude;
        public static ConfigEntry<float> _overlordT2MaxAltitude;
        public static ConfigEntry<float> _overlordT2MinTilt;
        public static ConfigEntry<float> _overlordT2MaxTilt;
        public static ConfigEntry<bool> _overlordT2InForest;
        public static ConfigEntry<bool> _overlordT2OutForest;
        public static ConfigEntry<bool> _overlordT2HuntPlayer;
        public static ConfigEntry<float> _overlordT2GroundOffset;
        public static ConfigEntry<int> _overlordT2MaxLevel;
        public static ConfigEntry<int> _overlordT2MinLevel;
        public static ConfigEntry<float> _overlordT2OverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT2LevelUpMinCenterDistance;
        public static ConfigEntry<string> _overlordT2CDrop1;
        public static ConfigEntry<string> _overlordT2CDrop2;
        public static ConfigEntry<string> _overlordT2CDrop3;
        public static ConfigEntry<string> _overlordT2CDrop4;
        public static ConfigEntry<string> _overlordT2CDrop5;
        public static ConfigEntry<string> _overlordT2CDrop6;
        #endregion
        #region OverlordT3
        /// <summary>
        /// The overlord T3 block is separate from the renegade T3 block of the same tier number.
        /// Only the overlord or renegade prefix tells them apart by name, for example
        /// _overlordT3MaxSpawned against _renegadeT3MaxSpawned.
        /// </summary>
        public static ConfigEntry<bool> _overlordT3Enable;
        public static ConfigEntry<Heightmap.Biome> _overlordT3Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT3BiomeArea;
        public static ConfigEntry<int> _overlordT3MaxSpawned;
        public static ConfigEntry<float> _overlordT3SpawnInterval;
        public static ConfigEntry<float> _overlordT3SpawnChance;
        public static ConfigEntry<float> _overlordT3SpawnDistance;
        public static ConfigEntry<string> _overlordT3GlobalKey;
        public static ConfigEntry<int> _overlordT3GroupSizeMin;
        public static ConfigEntry<int> _overlordT3GroupSizeMax;
        public static ConfigEntry<float> _overlordT3GroupRadius;
        public static ConfigEntry<bool> _overlordT3SpawnAtDay;
        public static ConfigEntry<bool> _overlordT3SpawnAtNight;
        public static ConfigEntry<float> _overlordT3MinAltitude;
        public static ConfigEntry<float> _overlordT3MaxAltitude;
        public static ConfigEntry<float> _overlordT3MinTilt;
        public static ConfigEntry<float> _overlordT3MaxTilt;
        public static ConfigEntry<bool> _overlordT3InForest;
        public static ConfigEntry<bool> _overlordT3OutForest;
        public static ConfigEntry<bool> _overlordT3HuntPlayer;
        public static ConfigEntry<float> _overlordT3GroundOffset;
        public static ConfigEntry<int> _overlordT3MaxLevel;
        public static ConfigEntry<int> _overlordT3MinLevel;
        public static ConfigEntry<float> _overlordT3OverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT3LevelUpMinCenterDistance;
        public static ConfigEntry<string> _overlordT3CDrop1;
        public static ConfigEntry<string> _overlordT3CDrop2;
        public static ConfigEntry<string> _overlordT3CDrop3;
        public static ConfigEntry<string> _overlordT3CDrop4;
        public static ConfigEntry<string> _overlordT3CDrop5;
        public static ConfigEntry<string> _overlordT3CDrop6;
        #endregion
        #region OverlordT4
        /// <summary>
        /// Every field in the class holds a reference to a ConfigEntry. If one, such as
        /// _overlordT4Enable, is replaced with a new entry, readers that fetch the field again see
        /// the new one, and a reader that stored the old entry keeps it.
        /// </summary>
        public static ConfigEntry<bool> _overlordT4Enable;
        public static ConfigEntry<Heightmap.Biome> _overlordT4Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT4BiomeArea;
        public static ConfigEntry<int> _overlordT4MaxSpawned;
        public static ConfigEntry<float> _overlordT4SpawnInterval;
        public static ConfigEntry<float> _overlordT4SpawnChance;
        public static ConfigEntry<float> _overlordT4SpawnDistance;
        public static ConfigEntry<string> _overlordT4GlobalKey;
        public static ConfigEntry<int> _overlordT4GroupSizeMin;
        public static ConfigEntry<int> _overlordT4GroupSizeMax;
        public static ConfigEntry<float> _overlordT4GroupRadius;
        public static ConfigEntry<bool> _overlordT4SpawnAtDay;
        public static ConfigEntry<bool> _overlordT4SpawnAtNight;
        public static ConfigEntry<float> _overlordT4MinAltitude;
        public static ConfigEntry<float> _overlordT4MaxAltitude;
        public static ConfigEntry<float> _overlordT4MinTilt;
        public static ConfigEntry<float> _overlordT4MaxTilt;
        public static ConfigEntry<bool> _overlordT4InForest;
        public static ConfigEntry<bool> _overlordT4OutForest;
        public static ConfigEntry<bool> _overlordT4HuntPlayer;
        public static ConfigEntry<float> _overlordT4GroundOffset;
        public static ConfigEntry<int> _overlordT4MaxLevel;
        public static ConfigEntry<int> _overlordT4MinLevel;
        public static ConfigEntry<float> _overlordT4OverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT4LevelUpMinCenterDistance;
        public static ConfigEntry<string> _overlordT4CDrop1;
        public static ConfigEntry<string> _overlordT4CDrop2;
        public static ConfigEntry<string> _overlordT4CDrop3;
        public static ConfigEntry<string> _overlordT4CDrop4;
        public static ConfigEntry<string> _overlordT4CDrop5;
        public static ConfigEntry<string> _overlordT4CDrop6;
        #endregion
        #region OverlordT5
        /// <summary>
        /// A caller that copies Value once keeps that copy. Only a caller that reads Value again,
        /// or listens to the entry's SettingChanged event, sees an edited setting.
        /// </summary>
        public static ConfigEntry<bool> _overlordT5Enable;
        public static ConfigEntry<Heightmap.Biome> _overlordT5Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT5BiomeArea;
        public static ConfigEntry<int> _overlordT5MaxSpawned;
        public static ConfigEntry<float> _overlordT5SpawnInterval;
        public static ConfigEntry<float> _overlordT5SpawnChance;
        public static ConfigEntry<float> _overlordT5SpawnDistance;
        public static ConfigEntry<string> _overlordT5GlobalKey;
        public static ConfigEntry<int> _overlordT5GroupSizeMin;
        public static ConfigEntry<int> _overlordT5GroupSizeMax;
        public static ConfigEntry<float> _overlordT5GroupRadius;
        public static ConfigEntry<bool> _overlordT5SpawnAtDay;
        public static ConfigEntry<bool> _overlordT5SpawnAtNight;
        public static ConfigEntry<float> _overlordT5MinAltitude;
        public static ConfigEntry<float> _overlordT5MaxAltitude;
        public static ConfigEntry<float> _overlordT5MinTilt;
        public static ConfigEntry<float> _overlordT5MaxTilt;
        public static ConfigEntry<bool> _overlordT5InForest;
        public static ConfigEntry<bool> _overlordT5OutForest;
        public static ConfigEntry<bool> _overlordT5HuntPlayer;
        public static ConfigEntry<float> _overlordT5GroundOffset;
        public static ConfigEntry<int> _overlordT5MaxLevel;
        public static ConfigEntry<int> _overlordT5MinLevel;
        public static ConfigEntry<float> _overlordT5OverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT5LevelUpMinCenterDistance;
        public static ConfigEntry<string> _overlordT5CDrop1;
        public static ConfigEntry<string> _overlordT5CDrop2;
        public static ConfigEntry<string> _overlordT5CDrop3;
        public static ConfigEntry<string> _overlordT5CDrop4;
        public static ConfigEntry<string> _overlordT5CDrop5;
        public static ConfigEntry<string> _overlordT5CDrop6;
        #endregion
        #region OverlordT6
        /// <summary>
        /// T6 is the last overlord block kept in one region. T6S follows with the same entries
        /// spread over two regions.
        /// </summary>
        public static ConfigEntry<bool> _overlordT6Enable;
        public static ConfigEntry<Heightmap.Biome> _overlordT6Biome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT6BiomeArea;
        public static ConfigEntry<int> _overlordT6MaxSpawned;
        public static ConfigEntry<float> _overlordT6SpawnInterval;
        public static ConfigEntry<float> _overlordT6SpawnChance;
        public static ConfigEntry<float> _overlordT6SpawnDistance;
        public static ConfigEntry<string> _overlordT6GlobalKey;
        public static ConfigEntry<int> _overlordT6GroupSizeMin;
        public static ConfigEntry<int> _overlordT6GroupSizeMax;
        public static ConfigEntry<float> _overlordT6GroupRadius;
        public static ConfigEntry<bool> _overlordT6SpawnAtDay;
        public static ConfigEntry<bool> _overlordT6SpawnAtNight;
        public static ConfigEntry<float> _overlordT6MinAltitude;
        public static ConfigEntry<float> _overlordT6MaxAltitude;
        public static ConfigEntry<float> _overlordT6MinTilt;
        public static ConfigEntry<float> _overlordT6MaxTilt;
        public static ConfigEntry<bool> _overlordT6InForest;
        public static ConfigEntry<bool> _overlordT6OutForest;
        public static ConfigEntry<bool> _overlordT6HuntPlayer;
        public static ConfigEntry<float> _overlordT6GroundOffset;
        public static ConfigEntry<int> _overlordT6MaxLevel;
        public static ConfigEntry<int> _overlordT6MinLevel;
        public static ConfigEntry<float> _overlordT6OverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT6LevelUpMinCenterDistance;
        public static ConfigEntry<string> _overlordT6CDrop1;
        public static ConfigEntry<string> _overlordT6CDrop2;
        public static ConfigEntry<string> _overlordT6CDrop3;
        public static ConfigEntry<string> _overlordT6CDrop4;
        public static ConfigEntry<string> _overlordT6CDrop5;
        public static ConfigEntry<string> _overlordT6CDrop6;
        #endregion
        #region OverlordT6S
        /// <summary>
        /// OverlordT6S has the spawn and level entries here; its drop entries follow.
        /// </summary>
        public static ConfigEntry<bool> _overlordT6SEnable;
        /// <summary>
        /// Together with the Enable entry above, this block holds the neutral layout's 25 entries,
        /// named with T6S as the tier token. Only the CDrop entries are moved to the next region.
        /// </summary>
        public static ConfigEntry<Heightmap.Biome> _overlordT6SBiome;
        public static ConfigEntry<Heightmap.BiomeArea> _overlordT6SBiomeArea;
        public static ConfigEntry<int> _overlordT6SMaxSpawned;
        public static ConfigEntry<float> _overlordT6SSpawnInterval;
        public static ConfigEntry<float> _overlordT6SSpawnChance;
        public static ConfigEntry<float> _overlordT6SSpawnDistance;
        public static ConfigEntry<string> _overlordT6SGlobalKey;
        public static ConfigEntry<int> _overlordT6SGroupSizeMin;
        public static ConfigEntry<int> _overlordT6SGroupSizeMax;
        public static ConfigEntry<float> _overlordT6SGroupRadius;
        public static ConfigEntry<bool> _overlordT6SSpawnAtDay;
        public static ConfigEntry<bool> _overlordT6SSpawnAtNight;
        public static ConfigEntry<float> _overlordT6SMinAltitude;
        public static ConfigEntry<float> _overlordT6SMaxAltitude;
        public static ConfigEntry<float> _overlordT6SMinTilt;
        public static ConfigEntry<float> _overlordT6SMaxTilt;
        public static ConfigEntry<bool> _overlordT6SInForest;
        public static ConfigEntry<bool> _overlordT6SOutForest;
        public static ConfigEntry<bool> _overlordT6SHuntPlayer;
        public static ConfigEntry<float> _overlordT6SGroundOffset;
        public static ConfigEntry<int> _overlordT6SMaxLevel;
        public static ConfigEntry<int> _overlordT6SMinLevel;
        public static ConfigEntry<float> _overlordT6SOverrideLevelUpChance;
        public static ConfigEntry<float> _overlordT6SLevelUpMinCenterDistance;
        #endregion
        #region OverlordT6S drops
        /// <summary>
        /// The summoner's drop strings. Its health is in Levels and Health below.
        /// </summary>
        public static ConfigEntry<string> _overlordT6SCDrop1;
        /// <summary>
        /// With the first CDrop above, T6S has six drop entries, the same count as T1 to T6, so its
        /// total of 31 matches theirs although it is split over two regions.
        /// </summary>
        public static ConfigEntry<string> _overlordT6SCDrop2;
        public static ConfigEntry<string> _overlordT6SCDrop3;
        public static ConfigEntry<string> _overlordT6SCDrop4;
        public static ConfigEntry<string> _overlordT6SCDrop5;
        public static ConfigEntry<string> _overlordT6SCDrop6;
        #endregion
        #region Levels and Health
        //Neutrals:
        public static ConfigEntry<float> _neutralHealth;
        /// <summary>
        /// Neutrals get one float health entry and two int levels. Traders have no health, damage
        /// or armor entry anywhere in the class.
        /// </summary>
        public static ConfigEntry<int> _neutralDmgLevel;
        public static ConfigEntry<int> _neutralArmorLevel;
        //Renegades:
        public static ConfigEntry<float> _renegadeTier1Health;
        /// <summary>
        /// Renegade health entries spell the tier as Tier, as in _renegadeTier2Health, while their
        /// spawn blocks use T, as in _renegadeT2Enable, so a search for one form misses the other.
        /// </summary>
        public static ConfigEntry<float> _renegadeTier2Health;
        public static ConfigEntry<float> _renegadeTier3Health;
        public static ConfigEntry<float> _renegadeTier4Health;
        public static ConfigEntry<float> _renegadeTier5Health;
        /// <summary>
        /// Tiers 6 and 7 each have two health entries, one per Magic or Melee variant. That gives
        /// nine renegade health entries, one for each renegade block.
        /// </summary>
        public static ConfigEntry<float> _renegadeTier6MagicHealth;
        public static ConfigEntry<float> _renegadeTier6MeleeHealth;
        public static ConfigEntry<float> _renegadeTier7MeleeHealth;
        public static ConfigEntry<float> _renegadeTier7MagicHealth;        
        /// <summary>
        /// One DmgLevel and one ArmorLevel serve all nine renegade variants, unlike health, which
        /// has one entry per variant. Both are ints, so only whole levels can be stored.
        /// </summary>
        public static ConfigEntry<int> _renegadeDmgLevel;
        public static ConfigEntry<int> _renegadeArmorLevel;
        //Overlords:
        public static ConfigEntry<float> _overlordT1Health;
        /// <summary>
        /// Overlord health keeps the T spelling of the spawn blocks, as in _overlordT2Health. Seven
        /// entries cover T1 to T6 and T6S, one for each overlord block.
        /// </summary>
        public static ConfigEntry<float> _overlordT2Health;
        public static ConfigEntry<float> _overlordT3Health;
        public static ConfigEntry<float> _overlordT4Health;
        public static ConfigEntry<float> _overlordT5Health;
        public static ConfigEntry<float> _overlordT6Health;
        /// <summary>
        /// _overlordT6SHealth is the only T6S entry outside its own two regions, so a change to
        /// that variant's settings touches three places.
        /// </summary>
        public static ConfigEntry<float> _overlordT6SHealth;
        /// <summary>
        /// As with renegades, one damage level and one armor level cover all seven overlord blocks,
        /// and both hold whole numbers only.
        /// </summary>
        public static ConfigEntry<int> _overlordDmgLevel;
        public static ConfigEntry<int> _overlordArmorLevel;
        #endregion
        #region Items
        /// <summary>
        /// The war horn has no spawn entries. Its block is a bool switch plus four strings, and
        /// like every Enable entry here, the bool gates nothing within this class.
        /// </summary>
        public static ConfigEntry<bool> _enableWarHorn;
        /// <summary>
        /// The crafting station is held as text, not a typed reference, so this class does not
        /// check that the name matches any station.
        /// </summary>
        public static ConfigEntry<string> _warHornCraftingStation;
        /// <summary>
        /// Three separate material strings, fixed in number by the fields. A recipe with a fourth
        /// material would need a new field and a change wherever these are read.
        /// </summary>
        public static ConfigEntry<string> _warHornMat1;
        public static ConfigEntry<string> _warHornMat2;
        public static ConfigEntry<string> _warHornMat3;
        #endregion 
    }
}
