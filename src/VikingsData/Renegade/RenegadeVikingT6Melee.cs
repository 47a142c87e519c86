/*
 * Builds a hostile melee NPC prefab by cloning the Player prefab under a new name and parenting it
 * to Plugin._PrefabContainer. It strips the player-only components, then adds Humanoid, MonsterAI,
 * RenegadeSetup, CharacterDrop, RandomAnimation and EquipmentAdjustment before handing the object
 * to Helper.AddClonedObject. Init drives the sequence, and each private helper fills one freshly
 * added component from zNetScene prefabs, ObjectDB items or ConfigData entries. The network
 * components that come with the Player clone are kept and re-tuned rather than added.
 * ObjectDB.instance and the ConfigData entries must exist when Init runs, because SetHumanoid and
 * SetupDropList read them straight away.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Renegade;

/// <summary>
/// Stateless holder: every call to Init builds and registers a new prefab object, and nothing is
/// cached between calls.
/// </summary>
public static class RenegadeVikingT6Melee
{
    /// <summary>
    /// The GetPrefab results are used without checks, so zNetScene must already hold "Player" and
    /// every effect prefab named below.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingT6Melee");
        // Passing false keeps the clone's local position, rotation and scale as they are, instead
        // of adjusting them to keep its world pose under the container.
        gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
        
        #region Clear Clone

        // The player-side components come off before Humanoid and MonsterAI are added, so the
        // finished clone carries only the NPC setup below.
        Helper.RemoveComponent(gameObject, typeof(PlayerController));
        Helper.RemoveComponent(gameObject, typeof(Player));
        Helper.RemoveComponent(gameObject, typeof(Talker));
        Helper.RemoveComponent(gameObject, typeof(Skills));

        #endregion
        
        #region Humanoid

        // SetHumanoid looks up "EyePos" in the cloned hierarchy, so this step must come after the
        // clone and the parenting.
        Humanoid humanoid = gameObject.AddComponent<Humanoid>();
        
        SetHumanoid(humanoid, zNetScene);

        #endregion
        
        #region MonsterAi Creatures

        // SetMonsterAI uses only fixed values; nothing in the AI setup reads config.
        MonsterAI monsterAIData = gameObject.AddComponent<MonsterAI>();
        
        SetMonsterAI(monsterAIData, zNetScene);

        #endregion


        #region ZNetView

        // ZNetView, ZSyncTransform and ZSyncAnimation are inherited from the cloned Player prefab;
        // if one were absent, GetComponent would return null and the assignments after it would
        // throw.
        ZNetView zNetView = gameObject.GetComponent<ZNetView>();

        
        // These flags sit on the prefab itself, so every instance created from it starts with
        // them.
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;


        // Of the transform data, only position and rotation are kept in sync.
        ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();


        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;

        ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
        
        zSyncAnimation.m_smoothCharacterSpeeds = true;

        #endregion
        
        #region RenegadeSetup

        // RenegadeSetup is added with its defaults; nothing here configures it.
        gameObject.AddComponent<RenegadeSetup>();
        
        #endregion

        #region CharacterDrop

        CharacterDrop characterDrop = gameObject.AddComponent<CharacterDrop>();
        
        // The drop table is filled from config values read once, while the prefab is built.
        SetupDropList(characterDrop, zNetScene);

        #endregion
        
        #region RandomAnimation

        // A single random value named "idle", with m_values 5 and m_interval 3 seconds, becomes
        // the only entry in the RandomAnimation list.
        var _idleAnimsRA = new RandomAnimation.RandomValue
        {
            m_name = "idle",
            m_values = 5,
            m_interval = 3f
        };
        gameObject.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue> {_idleAnimsRA};

        #endregion

        #region EquipmentAdjustment

        gameObject.AddComponent<EquipmentAdjustment>();

        #endregion

        // Registration comes last, so the prefab is handed over only after every component above
        // is in place; the true flag is passed to Helper.AddClonedObject as is.
        Helper.AddClonedObject(zNetScene, gameObject, true);
    }

    /// <summary>
    /// Fills the new Humanoid with movement, effects, health, resistances and equipment; fields
    /// that are not set keep the component's defaults.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {

        #region Humanoid
        
        humanoid.m_name = "$blv_renegademistlandsmelee";
        humanoid.m_group = "T6VikingsMelee";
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
        // The eye point is taken from the cloned Player's child named "EyePos", so the clone must
        // still contain that child.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
        // Each effect list is replaced as a whole array, and its prefabs are resolved from
        // zNetScene once, at build time.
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
        #endregion
        
        #region HealthConfig

        // The handler captures this prefab's Humanoid, so a later config change rewrites its
        // m_health; every call to Init adds one more handler.
        ConfigData._renegadeTier6MeleeHealth.SettingChanged += delegate
        {
            humanoid.m_health = ConfigData._renegadeTier6MeleeHealth.Value;
        };

        // The current value is applied here as well, because the handler above runs only on later
        // changes.
        humanoid.m_health = ConfigData._renegadeTier6MeleeHealth.Value;
        
        #endregion

        #region DamageModifiers

        // Chop, pickaxe and spirit are Immune, and the other listed types take Normal damage;
        // poison is not listed, so it keeps the DamageModifiers default.
        humanoid.m_damageModifiers = new HitData.DamageModifiers
        {
            m_blunt = HitData.DamageModifier.Normal,
            m_slash = HitData.DamageModifier.Normal,
            m_pierce = HitData.DamageModifier.Normal,
            m_chop = HitData.DamageModifier.Immune,
            m_pickaxe = HitData.DamageModifier.Immune,
            m_fire = HitData.DamageModifier.Normal,
            m_frost = HitData.DamageModifier.Normal,
            m_lightning = HitData.DamageModifier.Normal,
            m_spirit = HitData.DamageModifier.Immune
        };

        humanoid.m_staggerWhenBlocked = true;
        humanoid.m_staggerDamageFactor = 0.4f;
        #endregion

        #region Equipment
        // A single four-item set is the only random set, so every instance gets the same helmet,
        // chest, legs and cape; ObjectDB.instance must be non-null here or this throws.
        humanoid.m_randomSets = new[]
        {
            new Humanoid.ItemSet
            {
                m_items = new[]
                {
                    ObjectDB.instance.GetItemPrefab("HelmetCarapace"),
                    ObjectDB.instance.GetItemPrefab("ArmorCarapaceChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorCarapaceLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeFeather")
                }
            }
        };
        #endregion
    }
    
    /// <summary>
    /// Sets fixed AI tuning; no value here comes from config.
    /// </summary>
    private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
    {
        #region BaseAI

        monsterAI.m_viewRange = 40f;
        monsterAI.m_viewAngle = 90f;
        // At 9999, the hearing range is far larger than the 40 view range and the 20 alert range.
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

        // This is true for the melee tier, while the magic tier sets it false.
        monsterAI.m_circulateWhileCharging = true;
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
        #endregion
    }
    
    /// <summary>
    /// Reads the four drop settings once, when this runs; unlike health, this method attaches no
    /// SettingChanged handler.
    /// </summary>
    private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        Helper.SetDropList(characterDrop, zNetScene,
            ConfigData._renegadeT6MeleeCDrop1.Value,
            ConfigData._renegadeT6MeleeCDrop2.Value,
            ConfigData._renegadeT6MeleeCDrop3.Value,
            ConfigData._renegadeT6MeleeCDrop4.Value);
    }
}
