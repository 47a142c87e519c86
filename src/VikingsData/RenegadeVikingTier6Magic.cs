/*
 * Builds the Tier 6 magic enemy prefab by cloning the player prefab, stripping player-only
 * components and attaching a configured Humanoid, MonsterAI, RenegadeSetup and CharacterDrop
 * before registering it through Helper.AddClonedObject. Init fixes the order, and the private
 * setters only assign fields on the component passed in. The MistlandsMonsters faction, the
 * "Tier6VikingsMagic" group, 350 health, a single mage armour set with a feather cape and 17 to 20
 * coins separate it from the lower tiers. The named prefabs and ObjectDB.instance must be
 * available when Init is called.
 */
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RenegadeVikings.VikingsData;

public static class RenegadeVikingTier6Magic
{
    /// <summary>
    /// The three network components fetched below are used without null checks, so the player
    /// prefab must carry ZNetView, ZSyncTransform and ZSyncAnimation or setup stops with an
    /// exception midway.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingTier6Magic");
        // SetParent with false keeps the clone's local transform unchanged beneath the prefab
        // container.
        gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
        
        // The player-only components go first, so the clone is run by the Humanoid and MonsterAI
        // added next rather than by player control, speech or skills.
        Helper.RemoveComponent(gameObject, typeof(PlayerController));
        Helper.RemoveComponent(gameObject, typeof(Player));
        Helper.RemoveComponent(gameObject, typeof(Talker));
        Helper.RemoveComponent(gameObject, typeof(Skills));

        // The scene reference is passed to both setters because each resolves effect prefabs by
        // name from it.
        SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
        SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);
        
        ZNetView zNetView = gameObject.GetComponent<ZNetView>();
        // The instance is marked persistent, and scale is excluded from sync both here and on
        // ZSyncTransform.
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;
        
        ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();
        // Only position and rotation are synchronised; velocity and character-parent sync are off.
        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;
        
        ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
        zSyncAnimation.m_smoothCharacterSpeeds = true;
        
        // RenegadeSetup is attached with no fields set in this method.
        gameObject.AddComponent<RenegadeSetup>();
        
        SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);
        
        // Final registration step. Every component change must happen before this line to be part
        // of the registered prefab.
        Helper.AddClonedObject(zNetScene, gameObject, true);
    }
    
    /// <summary>
    /// Tier 6 magic body setup. It shares movement, swimming, effects, resistances and stagger with
    /// the other tiers, and differs in group, faction, health and equipment.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        humanoid.m_name = "Renegade Viking";
        humanoid.m_group = "Tier6VikingsMagic";
        humanoid.m_faction = Character.Faction.MistlandsMonsters;
        
        // The speeds are walk 1.6, normal 4, run 7 and crouch 2, with turn rate 300 at both normal
        // pace and a run.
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
        
        // The body can swim, though the AI below keeps m_avoidWater set.
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1.5f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = 0.05f;
        
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // EyePos is found within the clone's own transform tree, so the eye belongs to this
        // prefab.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

        // Each EffectList gets a new prefab array. Hits combine the player-hit visual with the hit
        // sound, and critical hits and backstabs get one entry each.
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

        // Death uses the ghost-death visual and sound.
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
        // 350 is the highest health of the three tiers shown, 50 above Tier 5 and 100 above Tier
        // 4.
        humanoid.m_health = 350f;
        
        // Chop, pickaxe and spirit damage are Immune, and the remaining listed types are Normal.
        // Any modifier not named keeps its default enum value.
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
        // The character staggers when its attack is blocked, with a stagger damage factor of 0.4.
        humanoid.m_staggerDamageFactor = 0.4f;

        // This array holds one set: mage helmet, chest and legs with a feather cape. Because it is
        // the only set, no alternative equipment comes from this list. ObjectDB.instance is
        // dereferenced directly here.
        humanoid.m_randomSets = new Humanoid.ItemSet[]
        {
            new Humanoid.ItemSet
            {
                m_items = new GameObject[]
                {
                    ObjectDB.instance.GetItemPrefab("HelmetMage"),
                    ObjectDB.instance.GetItemPrefab("ArmorMageChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorMageLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeFeather")
                }
            }
        };
    }

    /// <summary>
    /// Tier 6 magic AI values match the other tiers exactly. It sees 40 within a 90° cone, hearing
    /// at 9999 is effectively unlimited, and the alert range is 20.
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

        // The idle sound is the one entry using variant 0. At a 20 interval and a 0.5 chance it
        // averages one idle sound per 40.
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
        
        // Wandering: a random circle every 2, and a random move every 30 within 3. Serpent
        // movement and jumping are not used.
        monsterAI.m_serpentMovement = false;
        monsterAI.m_jumpInterval = 0f;
        monsterAI.m_randomCircleInterval = 2f;
        monsterAI.m_randomMoveInterval = 30f;
        monsterAI.m_randomMoveRange = 3f;
        
        // Fire does not deter the AI, while water is avoided.
        monsterAI.m_avoidFire = false;
        monsterAI.m_afraidOfFire = false;
        
        monsterAI.m_avoidWater = true;
        monsterAI.m_aggravatable = true;
        monsterAI.m_alertRange = 20f;
        
        // Fleeing is disabled on every listed condition, with the low-health threshold at 0.
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
        monsterAI.m_fleeIfNotAlerted = false;
        monsterAI.m_fleeIfLowHealth = 0f;
        
        monsterAI.m_circulateWhileCharging = true;
        
        // Players are not hunted on the AI's own initiative, but their structures are attacked.
        // The private-area threshold is 5.
        monsterAI.m_enableHuntPlayer = false;
        monsterAI.m_attackPlayerObjects = true;
        monsterAI.m_privateAreaTriggerTreshold = 5;
        
        monsterAI.m_interceptTimeMax = 2f;
        monsterAI.m_interceptTimeMin = 0f;
        
        // The chase distance and minimum attack interval are both 0, and intercept time runs from
        // 0 to 2.
        monsterAI.m_maxChaseDistance = 0f;
        monsterAI.m_minAttackInterval = 0f;
        
        // The AI circles its target every 15 for 6 while holding a distance of 20.
        monsterAI.m_circleTargetInterval = 15f;
        monsterAI.m_circleTargetDuration = 6f;
        monsterAI.m_circleTargetDistance = 20f;
    }
    /// <summary>
    /// Assigns a new five-entry list to m_drops. Coins always drop in a range of 17 to 20, the
    /// highest coin range of the three tiers. Amber, AmberPearl, Ruby and SilverNecklace each have
    /// a 0.1 chance of a single item, so a kill yields 0.4 valuables on average before level
    /// scaling, which every entry enables through m_levelMultiplier.
    /// </summary>
    private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        List<CharacterDrop.Drop> dropsTier6Magic = new List<CharacterDrop.Drop>
        {
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("Coins"),
                m_amountMin = 17,
                m_amountMax = 20,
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
        // m_drops keeps a reference to this list; it is not copied.
        characterDrop.m_drops = dropsTier6Magic;
    }
}
