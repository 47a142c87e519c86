/*
 * Builds a hostile magic-user NPC prefab by cloning the Player prefab, stripping the player-only
 * components and adding Humanoid, MonsterAI, RenegadeSetup, CharacterDrop, RandomAnimation and
 * EquipmentAdjustment before registering it through Helper.AddClonedObject. Init runs the steps in
 * order, and each private helper configures one newly added component. Unlike the T6 melee build,
 * this tier sets fire and smoke tolerance, heat and lava fields, and lava avoidance and fleeing on
 * the AI. Its damage modifiers also differ: chop and pickaxe use Ignore, fire is VeryResistant and
 * poison is Immune. ObjectDB.instance and the ConfigData entries must be ready before Init is
 * called.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Renegade;

/// <summary>
/// Holds no state; each call to Init builds and registers a new prefab object.
/// </summary>
public static class RenegadeVikingT7Magic
{
    /// <summary>
    /// zNetScene must already contain "Player" and every effect prefab named here, since none of
    /// the GetPrefab results is checked.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        var gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_RenegadeVikingT7Magic");
        // With false, the clone keeps its own local transform values under the container rather
        // than being moved to preserve its world pose.
        gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);

        #region Clear Clone

        // Player-side components are removed first, so that the Humanoid and MonsterAI added next
        // are the only character and AI setup on the clone.
        Helper.RemoveComponent(gameObject, typeof(PlayerController));
        Helper.RemoveComponent(gameObject, typeof(Player));
        Helper.RemoveComponent(gameObject, typeof(Talker));
        Helper.RemoveComponent(gameObject, typeof(Skills));

        #endregion

        #region Humanoid

        // SetHumanoid searches the cloned hierarchy for "EyePos", which is why this follows the
        // clone and parenting steps.
        var humanoid = gameObject.AddComponent<Humanoid>();
        
        SetHumanoid(humanoid, zNetScene);

        #endregion

        #region MonsterAi Creatures

        // MonsterAI gets only fixed values from SetMonsterAI; nothing there is read from config.
        var monsterAIData = gameObject.AddComponent<MonsterAI>();
        
        SetMonsterAI(monsterAIData, zNetScene);

        #endregion

        #region ZNetView

        // These three network components come from the Player clone; a missing one would make
        // GetComponent return null and the following assignments throw.
        var zNetView = gameObject.GetComponent<ZNetView>();


        // Set on the prefab, so these flags carry over to every instance made from it.
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;


        var zSyncTransform = gameObject.GetComponent<ZSyncTransform>();


        // Position and rotation are the only transform data kept in sync.
        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;

        var zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
        
        zSyncAnimation.m_smoothCharacterSpeeds = true;

        #endregion

        #region RenegadeSetup

        // Added with default settings; this method sets nothing on RenegadeSetup.
        gameObject.AddComponent<RenegadeSetup>();

        #endregion

        #region CharacterDrop

        var characterDrop = gameObject.AddComponent<CharacterDrop>();

        // Drop settings are read from config once, at build time.
        SetupDropList(characterDrop, zNetScene);

        #endregion

        #region RandomAnimation

        // The RandomAnimation list holds just this one value: name "idle", m_values 5, m_interval
        // 3 seconds.
        var _idleAnimsRA = new RandomAnimation.RandomValue
        {
            m_name = "idle",
            m_values = 5,
            m_interval = 3f
        };
        gameObject.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue> { _idleAnimsRA };

        #endregion

        #region EquipmentAdjustment

        gameObject.AddComponent<EquipmentAdjustment>();

        #endregion

        // Called last, so the prefab is registered only once fully configured; the true argument
        // goes to Helper.AddClonedObject unchanged.
        Helper.AddClonedObject(zNetScene, gameObject, true);
    }

    /// <summary>
    /// Sets movement, effects, heat and lava handling, health, resistances and equipment on the new
    /// Humanoid; fields left out keep their defaults.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        #region Humanoid

        humanoid.m_name = "$brv_renegadeashlandsmagic";
        humanoid.m_group = "T7VikingsMagic";
        humanoid.m_faction = Character.Faction.Demon;
        humanoid.m_crouchSpeed = 2f;
        humanoid.m_walkSpeed = 1.6f;
        humanoid.m_speed = 4f;
        humanoid.m_turnSpeed = 300f;
        humanoid.m_runSpeed = 7f;
        humanoid.m_runTurnSpeed = 300f;
        humanoid.m_acceleration = 0.8f;
        humanoid.m_jumpForce = 8f;
        humanoid.m_jumpForceForward = 2f;
        humanoid.m_jumpForceTiredFactor = 0.6f;
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1.5f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = 0.05f;
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // The eye transform comes from the cloned child "EyePos", so that child must survive the
        // cloning step.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
        // Effect arrays are replaced whole, and their prefabs are looked up in zNetScene once,
        // during the build.
        humanoid.m_hitEffects.m_effectPrefabs = new EffectList.EffectData[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("vfx_player_hit"),
                m_enabled = true,
                m_variant = -1
            },
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("sfx_hit"),
                m_enabled = true,
                m_variant = -1
            }
        };
        humanoid.m_critHitEffects.m_effectPrefabs = new EffectList.EffectData[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("fx_crit"),
                m_enabled = true,
                m_variant = -1
            }
        };
        humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("fx_backstab"),
                m_enabled = true,
                m_variant = -1
            }
        };
        humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("vfx_ghost_death"),
                m_enabled = true,
                m_variant = -1
            },
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("sfx_ghost_death"),
                m_enabled = true,
                m_variant = -1
            }
        };
        humanoid.m_tolerateWater = true;
        // Fire and smoke tolerance are set only for this tier; the T6 melee build sets water
        // tolerance alone.
        humanoid.m_tolerateFire = true;
        humanoid.m_tolerateSmoke = true;
        #endregion

        #region HealthConfig

        // The closure holds this prefab's Humanoid, so a later config change rewrites m_health
        // there; running Init again subscribes a second handler.
        ConfigData._renegadeTier7MagicHealth.SettingChanged += delegate
        {
            humanoid.m_health = ConfigData._renegadeTier7MagicHealth.Value;
        };
        
        // Applied once now, because the handler above fires only on later changes.
        humanoid.m_health = ConfigData._renegadeTier7MagicHealth.Value;
        
        #endregion

        #region DamageModifiers

        // Chop and pickaxe use Ignore here where the melee tier uses Immune; fire is
        // VeryResistant, poison and spirit are Immune, and the rest are Normal.
        humanoid.m_damageModifiers = new HitData.DamageModifiers
        {
            m_blunt = HitData.DamageModifier.Normal,
            m_slash = HitData.DamageModifier.Normal,
            m_pierce = HitData.DamageModifier.Normal,
            m_chop = HitData.DamageModifier.Ignore,
            m_pickaxe = HitData.DamageModifier.Ignore,
            m_fire = HitData.DamageModifier.VeryResistant,
            m_frost = HitData.DamageModifier.Normal,
            m_lightning = HitData.DamageModifier.Normal,
            m_poison = HitData.DamageModifier.Immune,
            m_spirit = HitData.DamageModifier.Immune
        };

        humanoid.m_staggerWhenBlocked = true;
        humanoid.m_staggerDamageFactor = 0.4f;
        
        // Heat and lava tuning: m_dayHeatGainRunning is 0.2 while m_dayHeatGainStill is -0.05, so
        // the two differ in sign, and lava damage values run from 10 for the first hit to 100 for
        // full damage.
        humanoid.m_heatBuildupBase = 1.5f;
        humanoid.m_heatCooldownBase = 1f;
        humanoid.m_heatBuildupWater = 2f;
        humanoid.m_heatWaterTouchMultiplier = 0.2f;
        humanoid.m_lavaDamageTickInterval = 0.2f;
        humanoid.m_heatLevelFirstDamageThreshold = 0.7f;
        humanoid.m_lavaFirstDamage = 10f;
        humanoid.m_lavaFullDamage = 100f;
        humanoid.m_lavaAirDamageHeight = 3f;
        humanoid.m_dayHeatGainRunning = 0.2f;
        humanoid.m_dayHeatGainStill = -0.05f;
        humanoid.m_dayHeatEquipmentStop = 0.5f;
        humanoid.m_lavaSlowMax = 0.5f;
        humanoid.m_lavaSlowHeight = 0.8f;

        #endregion

        #region Equipment

        // The only random set holds four items, so every instance gets the same helmet, chest,
        // legs and cape; ObjectDB.instance must be non-null or this throws.
        humanoid.m_randomSets = new[]
        {
            new Humanoid.ItemSet
            {
                m_items = new[]
                {
                    ObjectDB.instance.GetItemPrefab("HelmetMage_Ashlands"),
                    ObjectDB.instance.GetItemPrefab("ArmorMageChest_Ashlands"),
                    ObjectDB.instance.GetItemPrefab("ArmorMageLegs_Ashlands"),
                    ObjectDB.instance.GetItemPrefab("CapeAsh")
                }
            }
        };

        #endregion
    }

    /// <summary>
    /// Sets fixed AI tuning, matching the T6 melee tier except for the charging and lava settings
    /// in the second block.
    /// </summary>
    private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
    {
        #region BaseAI

        monsterAI.m_viewRange = 40f;
        monsterAI.m_viewAngle = 90f;
        // 9999 sets a hearing range far beyond the 40 view range and the 20 alert range.
        monsterAI.m_hearRange = 9999f;
        monsterAI.m_mistVision = false;
        monsterAI.m_alertedEffects.m_effectPrefabs = new EffectList.EffectData[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"),
                m_enabled = true,
                m_variant = -1
            }
        };
        monsterAI.m_idleSound.m_effectPrefabs = new EffectList.EffectData[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
                m_enabled = true,
                m_variant = 0
            }
        };
        monsterAI.m_idleSoundInterval = 10f;
        monsterAI.m_idleSoundChance = 0.5f;
        monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
        monsterAI.m_moveMinAngle = 90f;
        monsterAI.m_smoothMovement = true;
        monsterAI.m_serpentMovement = false;
        monsterAI.m_jumpInterval = 0f;
        monsterAI.m_randomCircleInterval = 2f;
        monsterAI.m_randomMoveInterval = 10f;
        monsterAI.m_randomMoveRange = 10f;
        monsterAI.m_avoidFire = false;
        monsterAI.m_afraidOfFire = false;
        monsterAI.m_avoidWater = true;
        monsterAI.m_aggravatable = false;
        monsterAI.m_alertRange = 20f;
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
        monsterAI.m_fleeIfNotAlerted = false;
        monsterAI.m_fleeIfLowHealth = 0f;
        #endregion

        #region MonsterAI

        // False here, while the melee tier sets it true.
        monsterAI.m_circulateWhileCharging = false;
        monsterAI.m_enableHuntPlayer = false;
        monsterAI.m_attackPlayerObjects = true;
        monsterAI.m_privateAreaTriggerTreshold = 5;
        monsterAI.m_interceptTimeMax = 2f;
        monsterAI.m_interceptTimeMin = 0f;
        monsterAI.m_maxChaseDistance = 0f;
        monsterAI.m_minAttackInterval = 0f;
        monsterAI.m_circleTargetInterval = 5f;
        monsterAI.m_circleTargetDuration = 2f;
        monsterAI.m_circleTargetDistance = 5f;
        monsterAI.m_avoidWater = true;
        // The lava avoidance and fleeing flags appear only in this tier's AI setup.
        monsterAI.m_avoidLava = true;
        monsterAI.m_fleeInLava = true;

        #endregion
    }

    /// <summary>
    /// All four drop settings are read once, when this runs; this method attaches no handler for
    /// later config changes.
    /// </summary>
    private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        Helper.SetDropList(characterDrop, zNetScene,
            ConfigData._renegadeT7MagicCDrop1.Value,
            ConfigData._renegadeT7MagicCDrop2.Value,
            ConfigData._renegadeT7MagicCDrop3.Value,
            ConfigData._renegadeT7MagicCDrop4.Value);
    }
}
