/*
 * Builds the second-tier overlord boss prefab by cloning the "Player" prefab, stripping its
 * player-only components and turning it into an AI-driven Humanoid registered with the scene. Init
 * is the only entry point and runs the private setters in order on the one prefab object.
 * SetHumanoid sets stats, effects, resistances and a fixed armour set, SetMonsterAI tunes
 * perception and movement, and SetupDropList passes six config values to a shared helper. Health
 * stays tied to its config entry through a change handler, while drop settings are read once when
 * Init runs.
 */
using System.Collections.Generic;
using BepInEx.Configuration;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Overlord;

public static class OverlordVikingT2
{
    /// <summary>
    /// Expects zNetScene to hold the "Player" prefab and ObjectDB.instance to be loaded, because
    /// SetHumanoid dereferences ObjectDB.instance without a null check.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        // The clone gets its own prefab name, so the registered object differs from the player
        // template it came from.
        var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_OverlordVikingT2");
        // With worldPositionStays false, the local transform values are kept as they are under the
        // container rather than recomputed to hold world position.
        prefab.transform.SetParent(Plugin._PrefabContainer.transform, worldPositionStays: false);
        // Non-uniform scale: 1.7 wide, 1.5 tall and 1.6 deep relative to the player model.
        prefab.transform.localScale = new Vector3(1.7f, 1.5f, 1.6f);
        // These four components are removed before Humanoid and MonsterAI are added, so the clone
        // is driven by AI rather than player input.
        Helper.RemoveComponent(prefab, typeof(PlayerController));
        Helper.RemoveComponent(prefab, typeof(Player));
        Helper.RemoveComponent(prefab, typeof(Talker));
        Helper.RemoveComponent(prefab, typeof(Skills));
        SetHumanoid(prefab.AddComponent<Humanoid>(), zNetScene);
        SetMonsterAI(prefab.AddComponent<MonsterAI>(), zNetScene);
        // ZNetView, ZSyncTransform and ZSyncAnimation come from the cloned template, and each
        // result is dereferenced directly, so a template without them fails with a
        // NullReferenceException.
        var zNetView = prefab.GetComponent<ZNetView>();
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;
        // Position and rotation are synced; scale, body velocity and character parent are not.
        var zSyncTransform = prefab.GetComponent<ZSyncTransform>();
        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;
        prefab.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;
        prefab.AddComponent<RenegadeSetup>();
        // Drop configuration is read from config only now, and nothing here re-reads it when those
        // settings change later.
        SetupDropList(prefab.AddComponent<CharacterDrop>(), zNetScene);
        // One idle value with 5 variants, chosen every 3 seconds.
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
        // Registration happens last, after every component on the prefab has been configured.
        Helper.AddClonedObject(zNetScene, prefab, true);
    }

    /// <summary>
    /// Mutates the given Humanoid in place; the name, group and boss event text are what set this
    /// tier apart from the other overlords.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        humanoid.m_name = "$blv_overlordblackforest";
        humanoid.m_group = "OverlordVikingT2";
        humanoid.m_faction = Character.Faction.Boss;
        humanoid.m_boss = true;
        humanoid.m_dontHideBossHud = false;
        humanoid.m_bossEvent = "The BlackForest Viking Overlord has awoken.";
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
        // Looks up a child transform named "EyePos" on the cloned hierarchy and uses it as the eye
        // point.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
        // Each effect slot gets a new array, so whatever the slot held before is replaced rather
        // than appended to.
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
        // The lambda captures this humanoid, so later changes to the config value rewrite health
        // on this prefab's component.
        ConfigData._overlordT2Health.SettingChanged += delegate
        {
            humanoid.m_health = ConfigData._overlordT2Health.Value;
        };
        // Applies the current value right away, because the handler above fires only when the
        // setting changes, not when it is attached.
        humanoid.m_health = ConfigData._overlordT2Health.Value;
        // Chop, pickaxe and spirit damage are set to Immune; blunt, slash, pierce, fire, frost and
        // lightning stay Normal.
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
        // A factor of 0 paired with stagger-on-block.
        humanoid.m_staggerDamageFactor = 0f;
        // A single item set holding iron chest, iron legs and a wolf cape.
        humanoid.m_randomSets = new Humanoid.ItemSet[1]
        {
            new Humanoid.ItemSet
            {
                m_items = new[]
                {
                    ObjectDB.instance.GetItemPrefab("ArmorIronChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorIronLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeWolf")
                }
            }
        };
    }

    /// <summary>
    /// Sets perception, sounds and movement on the given MonsterAI; it reads nothing back and
    /// returns nothing.
    /// </summary>
    private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
    {
        monsterAI.m_viewRange = 40f;
        monsterAI.m_viewAngle = 90f;
        // A hear range and alert range of 9999 make distance almost no limit on hearing and
        // alerting, while sight is bounded by 40 units and 90 degrees.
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
        // TrollSize pathing is used for the enlarged body.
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
        // Zero here, together with both flee flags set to false, leaves no flee condition enabled
        // in this setup.
        monsterAI.m_fleeIfLowHealth = 0f;
        monsterAI.m_circulateWhileCharging = false;
        monsterAI.m_circulateWhileChargingFlying = false;
        monsterAI.m_enableHuntPlayer = false;
        monsterAI.m_attackPlayerObjects = true;
        monsterAI.m_privateAreaTriggerTreshold = 4;
        monsterAI.m_interceptTimeMax = 2f;
        monsterAI.m_interceptTimeMin = 0f;
        // Zero chase distance and zero minimum attack interval are passed through as-is.
        monsterAI.m_maxChaseDistance = 0f;
        monsterAI.m_minAttackInterval = 0f;
        monsterAI.m_circleTargetInterval = 5f;
        monsterAI.m_circleTargetDuration = 2f;
        monsterAI.m_circleTargetDistance = 5f;
    }

    /// <summary>
    /// Forwards the six T2 drop config values, in order 1 to 6, to the shared overlord drop helper.
    /// </summary>
    private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        Helper.SetOverlordDropList(characterDrop, zNetScene, ConfigData._overlordT2CDrop1.Value,
            ConfigData._overlordT2CDrop2.Value, ConfigData._overlordT2CDrop3.Value,
            ConfigData._overlordT2CDrop4.Value, ConfigData._overlordT2CDrop5.Value,
            ConfigData._overlordT2CDrop6.Value);
    }
}
