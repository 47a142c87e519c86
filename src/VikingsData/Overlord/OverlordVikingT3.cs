/*
 * Builds the third-tier overlord boss prefab in the same way as the second tier: it clones the
 * "Player" prefab, removes player-only components, adds a configured Humanoid and MonsterAI, and
 * registers the result with the scene. Init drives the whole sequence on one prefab object and
 * calls SetHumanoid, SetMonsterAI and SetupDropList on the components it adds. This tier differs
 * from the second in its display token, group, boss event text, armour set and the config entries
 * for health and drops. Health follows its config entry through a change handler, and drop values
 * are read once when Init runs.
 */
using System.Collections.Generic;
using BepInEx.Configuration;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Overlord;

public static class OverlordVikingT3
{
    /// <summary>
    /// Depends on the "Player" prefab existing in zNetScene and on ObjectDB.instance being
    /// available, since SetHumanoid calls it directly.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        // The new name keeps this clone apart from both the player template and the second-tier
        // prefab.
        var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_OverlordVikingT3");
        // worldPositionStays false keeps the local transform values unchanged under the container.
        prefab.transform.SetParent(Plugin._PrefabContainer.transform, worldPositionStays: false);
        // Same 1.7 by 1.5 by 1.6 scale as the second tier.
        prefab.transform.localScale = new Vector3(1.7f, 1.5f, 1.6f);
        // The player-specific components are removed before AI components are added, so input and
        // player logic no longer drive the clone.
        Helper.RemoveComponent(prefab, typeof(PlayerController));
        Helper.RemoveComponent(prefab, typeof(Player));
        Helper.RemoveComponent(prefab, typeof(Talker));
        Helper.RemoveComponent(prefab, typeof(Skills));
        SetHumanoid(prefab.AddComponent<Humanoid>(), zNetScene);
        SetMonsterAI(prefab.AddComponent<MonsterAI>(), zNetScene);
        // The networking components are taken from the template and used without null checks, so a
        // template missing any of them throws here.
        var zNetView = prefab.GetComponent<ZNetView>();
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;
        var zSyncTransform = prefab.GetComponent<ZSyncTransform>();
        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;
        prefab.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;
        prefab.AddComponent<RenegadeSetup>();
        // The drop list reads config values only at this point, and no change handler for them is
        // attached here.
        SetupDropList(prefab.AddComponent<CharacterDrop>(), zNetScene);
        // Plays one of 5 idle variants, chosen every 3 seconds.
        var randomAnimation = prefab.AddComponent<RandomAnimation>();
        randomAnimation.m_values = new List<RandomAnimation.RandomValue>
        {
            new RandomAnimation.RandomValue
            {
                m_name = "idle",
                m_values = 5,
                m_interval = 3f,
                m_floatValue = false,
                m_floatTransition = 1f
            }
        };
        prefab.GetComponent<Rigidbody>().mass = 50f;
        prefab.AddComponent<EquipmentAdjustment>();
        prefab.AddComponent<BossPin>();
        // Registered only after all components above are configured.
        Helper.AddClonedObject(zNetScene, prefab, true);
    }

    /// <summary>
    /// Same stats, movement, effects and resistances as the second tier; only the identity fields,
    /// health source and armour set differ.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        humanoid.m_name = "$blv_overlordswamps";
        humanoid.m_group = "OverlordVikingT3";
        humanoid.m_faction = Character.Faction.Boss;
        humanoid.m_boss = true;
        humanoid.m_dontHideBossHud = false;
        humanoid.m_bossEvent = "The Swamp Viking Overlord has awoken.";
        humanoid.m_crouchSpeed = 2f;
        humanoid.m_walkSpeed = 1.6f;
        humanoid.m_speed = 2f;
        humanoid.m_turnSpeed = 300f;
        humanoid.m_runSpeed = 5f;
        humanoid.m_runTurnSpeed = 300f;
        humanoid.m_acceleration = 0.6f;
        humanoid.m_jumpForce = 8f;
        humanoid.m_jumpForceForward = 2f;
        humanoid.m_jumpForceTiredFactor = 0.6f;
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = 0.05f;
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // The eye point is found by child name "EyePos" in the cloned hierarchy.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
        // Assigning new arrays replaces the effect lists inherited from the template.
        humanoid.m_hitEffects.m_effectPrefabs = new[]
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
        humanoid.m_critHitEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("fx_crit"),
                m_enabled = true,
                m_variant = -1
            }
        };
        humanoid.m_backstabHitEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("fx_backstab"),
                m_enabled = true,
                m_variant = -1
            }
        };
        humanoid.m_deathEffects.m_effectPrefabs = new[]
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
        // The handler closes over this humanoid, so editing the T3 health setting rewrites
        // m_health on this prefab's component.
        ConfigData._overlordT3Health.SettingChanged += delegate
        {
            humanoid.m_health = ConfigData._overlordT3Health.Value;
        };
        // Sets the starting value now, because SettingChanged does not fire when the handler is
        // attached.
        humanoid.m_health = ConfigData._overlordT3Health.Value;
        // Immune to chop, pickaxe and spirit damage; all other listed types are Normal.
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
        humanoid.m_staggerDamageFactor = 0f;
        // A single item set of wolf chest, wolf legs and wolf cape.
        humanoid.m_randomSets = new Humanoid.ItemSet[1]
        {
            new Humanoid.ItemSet
            {
                m_items = new[]
                {
                    ObjectDB.instance.GetItemPrefab("ArmorWolfChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorWolfLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeWolf")
                }
            }
        };
    }

    /// <summary>
    /// Identical AI tuning to the second tier: 40-unit, 90-degree sight, near-unbounded hearing and
    /// alert range, and no flee triggers.
    /// </summary>
    private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
    {
        monsterAI.m_viewRange = 40f;
        monsterAI.m_viewAngle = 90f;
        monsterAI.m_hearRange = 9999f;
        monsterAI.m_mistVision = false;
        monsterAI.m_alertedEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"),
                m_enabled = true,
                m_variant = -1
            }
        };
        monsterAI.m_idleSound.m_effectPrefabs = new[]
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
        // TrollSize pathing suits the enlarged body.
        monsterAI.m_pathAgentType = Pathfinding.AgentType.TrollSize;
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
        monsterAI.m_alertRange = 9999f;
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
        monsterAI.m_fleeIfNotAlerted = false;
        // With this at zero and both flee flags false, no flee condition is enabled in this setup.
        monsterAI.m_fleeIfLowHealth = 0f;
        monsterAI.m_circulateWhileCharging = false;
        monsterAI.m_circulateWhileChargingFlying = false;
        monsterAI.m_enableHuntPlayer = false;
        monsterAI.m_attackPlayerObjects = true;
        monsterAI.m_privateAreaTriggerTreshold = 4;
        monsterAI.m_interceptTimeMax = 2f;
        monsterAI.m_interceptTimeMin = 0f;
        // Zero chase distance and zero attack interval are kept as given.
        monsterAI.m_maxChaseDistance = 0f;
        monsterAI.m_minAttackInterval = 0f;
        monsterAI.m_circleTargetInterval = 5f;
        monsterAI.m_circleTargetDuration = 2f;
        monsterAI.m_circleTargetDistance = 5f;
    }

    /// <summary>
    /// Passes the six T3 drop config values, in order 1 to 6, to the shared overlord drop helper.
    /// </summary>
    private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        Helper.SetOverlordDropList(
            characterDrop,
            zNetScene,
            ConfigData._overlordT3CDrop1.Value,
            ConfigData._overlordT3CDrop2.Value,
            ConfigData._overlordT3CDrop3.Value,
            ConfigData._overlordT3CDrop4.Value,
            ConfigData._overlordT3CDrop5.Value,
            ConfigData._overlordT3CDrop6.Value
        );
    }
}
