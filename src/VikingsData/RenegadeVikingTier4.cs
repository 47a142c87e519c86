/*
 * Builds a networked enemy prefab by cloning the player prefab, stripping its player-only
 * components and adding a configured Humanoid, MonsterAI, RenegadeSetup and CharacterDrop. Init is
 * the only public entry and runs the steps in a fixed order: clone and parent, strip, fill the
 * body and AI, tune the network sync components the clone already carries, attach loot, then hand
 * the finished object to Helper.AddClonedObject. The private setters only write fields on the
 * component they are given. They resolve effect and drop prefabs by name from the ZNetScene and
 * armour from ObjectDB.instance, so both must be populated before Init runs.
 */
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RenegadeVikings.VikingsData;

public static class RenegadeVikingTier4
{
    /// <summary>
    /// Precondition: the "Player" prefab must already carry ZNetView, ZSyncTransform and
    /// ZSyncAnimation, because each GetComponent result below is used without a null check and a
    /// missing one throws partway through, leaving a half-built clone parented in the container.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingTier4");
        // Passing false for worldPositionStays keeps the clone's local position, rotation and
        // scale as they were on the source prefab instead of recomputing them against the
        // container's transform.
        gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
        
        // The player's input, character, speech and skill components are removed first. This
        // leaves the clone to the Humanoid and MonsterAI added next rather than to the player's
        // own control and progression components.
        Helper.RemoveComponent(gameObject, typeof(PlayerController));
        Helper.RemoveComponent(gameObject, typeof(Player));
        Helper.RemoveComponent(gameObject, typeof(Talker));
        Helper.RemoveComponent(gameObject, typeof(Skills));

        // Each setter receives the component it has just added. The scene is passed along because
        // the effect prefabs are looked up by name from it.
        SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
        SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);
        
        ZNetView zNetView = gameObject.GetComponent<ZNetView>();
        // The instance is marked persistent. Initial-scale sync is turned off here, and scale sync
        // is turned off on ZSyncTransform below, so neither network component is asked to carry
        // scale.
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;
        
        ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();
        // Of the synced transform data, only position and rotation are enabled. Body velocity and
        // character-parent sync stay off, so remote copies are driven by the synced transform
        // values alone.
        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;
        
        ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
        zSyncAnimation.m_smoothCharacterSpeeds = true;
        
        // RenegadeSetup is attached after the network components are tuned and before the drops.
        // Init sets none of its fields.
        gameObject.AddComponent<RenegadeSetup>();
        
        // A new CharacterDrop is added, and SetDropList then replaces its entire drop list.
        SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);
        
        // Registration is the last step, so the object passed on already has every component
        // configured. Any new component or field change belongs above this call.
        Helper.AddClonedObject(zNetScene, gameObject, true);
    }
    
    /// <summary>
    /// Tier 4 body setup. The group "Tier4Vikings" and the MountainMonsters faction are the only
    /// identity values that differ from the other tiers' setters. The movement, swimming, effects,
    /// resistances and stagger values match the other tiers.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        humanoid.m_name = "Renegade Viking";
        humanoid.m_group = "Tier4Vikings";
        humanoid.m_faction = Character.Faction.MountainMonsters;
        
        // Speeds rise from walk 1.6 through normal 4 to run 7, and crouching sits at 2. Both turn
        // speeds are 300, so turning stays as sharp at a run as at normal pace.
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
        
        // Swimming is enabled here, while SetMonsterAI sets m_avoidWater. The body can swim if it
        // ends up in water, but the AI is told to steer away from it.
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1.5f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = 0.05f;
        
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // EyePos is searched within this clone's own hierarchy, so the eye transform belongs to
        // the new prefab and not to the player prefab it was copied from.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

        // Each assignment replaces the whole prefab array of an EffectList the Humanoid already
        // holds. A hit plays two entries, a visual and a sound. Every entry is resolved by name
        // from the scene when Init runs.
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

        // Death uses the ghost-death visual and sound pair instead of the player's hit effects.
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
        // 250 health is the lowest of the three tiers shown; the other two use 300 and 350.
        humanoid.m_health = 250f;
        
        // Chop, pickaxe and spirit damage are Immune, while blunt, slash, pierce, fire, frost and
        // lightning stay Normal. Any modifier field not named in this initializer keeps its
        // default enum value.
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
        // Getting blocked staggers this character, with a stagger damage factor of 0.4.
        humanoid.m_staggerDamageFactor = 0.4f;
        
        // There are two four-piece sets that share CapeWolf and differ only in helmet, chest and
        // legs (drake and wolf against fenring). GetItemPrefab is called on ObjectDB.instance
        // directly, so this throws if the object database is not yet loaded.
        humanoid.m_randomSets = new[]
        {
            new Humanoid.ItemSet
            {
                m_items = new []
                {
                    ObjectDB.instance.GetItemPrefab("HelmetDrake"),
                    ObjectDB.instance.GetItemPrefab("ArmorWolfChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorWolfLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeWolf")
                }
            },
            new Humanoid.ItemSet
            {
                m_items = new []
                {
                    ObjectDB.instance.GetItemPrefab("HelmetFenring"),
                    ObjectDB.instance.GetItemPrefab("ArmorFenringChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorFenringLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeWolf")
                }
            }
        };
    }
    
    /// <summary>
    /// Tier 4 AI setup, with values identical to the other tiers. Sight covers 40 within a 90°
    /// cone. A hearing range of 9999 is effectively unbounded next to that. Alert range 20 is half
    /// the view range.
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

        // The idle sound is the only effect entry with m_variant 0; every other entry uses -1. It
        // is tried every 20 with a 0.5 chance, which averages about one idle sound per 40.
        monsterAI.m_idleSound.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
            {
                m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
                m_enabled = true,
                m_variant = 0
            }
        };

        monsterAI.m_idleSoundInterval = 20f;
        monsterAI.m_idleSoundChance = 0.5f;
        
        monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
        monsterAI.m_moveMinAngle = 90f;
        monsterAI.m_smoothMovement = true;
        
        // Wandering settings: a random circle every 2, and a random move every 30 that stays
        // within 3 of the current spot. Serpent movement is off, and the jump interval is 0.
        monsterAI.m_serpentMovement = false;
        monsterAI.m_jumpInterval = 0f;
        monsterAI.m_randomCircleInterval = 2f;
        monsterAI.m_randomMoveInterval = 30f;
        monsterAI.m_randomMoveRange = 3f;
        
        // Fire neither repels nor frightens this AI, whereas water is avoided.
        monsterAI.m_avoidFire = false;
        monsterAI.m_afraidOfFire = false;
        
        monsterAI.m_avoidWater = true;
        monsterAI.m_aggravatable = true;
        monsterAI.m_alertRange = 20f;
        
        // All three flee triggers are off or zero: unreachable target while hurt, not alerted, and
        // low health.
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
        monsterAI.m_fleeIfNotAlerted = false;
        monsterAI.m_fleeIfLowHealth = 0f;
        
        monsterAI.m_circulateWhileCharging = true;
        
        // Player hunting is disabled, while player-built objects are valid targets. The
        // private-area trigger threshold is 5.
        monsterAI.m_enableHuntPlayer = false;
        monsterAI.m_attackPlayerObjects = true;
        monsterAI.m_privateAreaTriggerTreshold = 5;
        
        monsterAI.m_interceptTimeMax = 2f;
        monsterAI.m_interceptTimeMin = 0f;
        
        // The chase distance and minimum attack interval are both left at 0. The intercept time
        // ranges from 0 to 2.
        monsterAI.m_maxChaseDistance = 0f;
        monsterAI.m_minAttackInterval = 0f;
        
        // Target circling happens every 15, lasts 6, and is held at a distance of 20.
        monsterAI.m_circleTargetInterval = 15f;
        monsterAI.m_circleTargetDuration = 6f;
        monsterAI.m_circleTargetDistance = 20f;
    }

    /// <summary>
    /// Builds a new five-entry list and assigns it whole to m_drops, replacing anything the new
    /// component held. Coins always drop (chance 1) in a range of 10 to 13. Amber, AmberPearl, Ruby
    /// and SilverNecklace each drop one at a chance of 0.1, which gives an expected 4 × 0.1 = 0.4
    /// valuables per kill before any level scaling. Every entry sets m_levelMultiplier, so the
    /// amounts are open to scaling by creature level.
    /// </summary>
    private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        List<CharacterDrop.Drop> dropsTier4 = new List<CharacterDrop.Drop>
        {
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("Coins"),
                m_amountMin = 10,
                m_amountMax = 13,
                m_chance = 1,
                m_onePerPlayer = false,
                m_levelMultiplier = true,
                m_dontScale = false
            },
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("Amber"),
                m_amountMin = 1,
                m_amountMax = 1,
                m_chance = 0.1f,
                m_onePerPlayer = false,
                m_levelMultiplier = true,
                m_dontScale = false
            },
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("AmberPearl"),
                m_amountMin = 1,
                m_amountMax = 1,
                m_chance = 0.1f,
                m_onePerPlayer = false,
                m_levelMultiplier = true,
                m_dontScale = false
            },
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("Ruby"),
                m_amountMin = 1,
                m_amountMax = 1,
                m_chance = 0.1f,
                m_onePerPlayer = false,
                m_levelMultiplier = true,
                m_dontScale = false
            },
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("SilverNecklace"),
                m_amountMin = 1,
                m_amountMax = 1,
                m_chance = 0.1f,
                m_onePerPlayer = false,
                m_levelMultiplier = true,
                m_dontScale = false
            }
        };
        // The list is assigned as is and not copied, so m_drops holds this instance.
        characterDrop.m_drops = dropsTier4;
    }
}
