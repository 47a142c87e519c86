/*
 * Builds the Tier 5 enemy prefab the same way as the other tiers: clone the player prefab, strip
 * player-only components, add and fill Humanoid, MonsterAI, RenegadeSetup and CharacterDrop, then
 * register the result through Helper.AddClonedObject. Init drives the whole sequence, and the
 * private setters only assign fields on the component they receive. The PlainsMonsters faction,
 * 300 health, a single padded armour set and a coin range of 13 to 17 set this tier apart. The
 * ZNetScene and ObjectDB.instance must already hold every named prefab and item when Init runs.
 */
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RenegadeVikings.VikingsData;

public static class RenegadeVikingTier5
{
    /// <summary>
    /// ZNetView, ZSyncTransform and ZSyncAnimation are fetched from the clone and dereferenced
    /// without checks, so the player prefab must provide all three or Init throws after the clone
    /// has already been parented.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingTier5");
        // Passing false to SetParent preserves the clone's local transform values under the
        // plugin's prefab container.
        gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
        
        // Player control, player character, speech and skill components are stripped before the
        // enemy components are added, so only the Humanoid and MonsterAI configured below are left
        // to run the body.
        Helper.RemoveComponent(gameObject, typeof(PlayerController));
        Helper.RemoveComponent(gameObject, typeof(Player));
        Helper.RemoveComponent(gameObject, typeof(Talker));
        Helper.RemoveComponent(gameObject, typeof(Skills));

        // The ZNetScene passed to each setter is used only to resolve effect and drop prefabs by
        // name.
        SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
        SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);
        
        ZNetView zNetView = gameObject.GetComponent<ZNetView>();
        // Persistent is on. Initial-scale sync here and scale sync on ZSyncTransform are both off,
        // so scale is not among the synced values.
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;
        
        ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();
        // Position and rotation are the only transform data synced; velocity and character-parent
        // sync stay off.
        zSyncTransform.m_syncPosition = true;
        zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false;
        zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;
        
        ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
        zSyncAnimation.m_smoothCharacterSpeeds = true;
        
        // RenegadeSetup is added without any field being set here.
        gameObject.AddComponent<RenegadeSetup>();
        
        SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);
        
        // Registration happens only after all components are configured. Edits to the prefab must
        // precede this call to be part of what is handed over.
        Helper.AddClonedObject(zNetScene, gameObject, true);
    }
    
    /// <summary>
    /// Tier 5 body setup. Only the group "Tier5Vikings", the PlainsMonsters faction, the health and
    /// the equipment differ from the other tiers.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        humanoid.m_name = "Renegade Viking";
        humanoid.m_group = "Tier5Vikings";
        humanoid.m_faction = Character.Faction.PlainsMonsters;
        
        // Movement runs walk 1.6, normal 4, run 7 and crouch 2, with a 300 turn rate both at
        // normal pace and running.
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
        
        // Swimming is allowed at depth 1.5 and speed 2, although the AI below is set to avoid
        // water.
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1.5f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = 0.05f;
        
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // EyePos is resolved inside this clone's hierarchy, so the eye reference points into the
        // new prefab.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

        // Every effect assignment swaps in a fresh prefab array. A hit triggers both the
        // player-hit visual and the generic hit sound.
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

        // Death plays the ghost-death visual and sound pair.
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
        // 300 health sits between the Tier 4 value of 250 and the Tier 6 magic value of 350.
        humanoid.m_health = 300f;
        
        // Chop, pickaxe and spirit are Immune, and the combat and elemental types listed are
        // Normal. Unlisted modifier fields fall back to their default enum value.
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
        // Blocked attacks stagger this character, with a stagger damage factor of 0.4.
        humanoid.m_staggerDamageFactor = 0.4f;

        // Unlike Tier 4's two alternatives, this array has one set: padded helmet, cuirass and
        // greaves plus a lox cape. With a single entry there is nothing to choose between. Each
        // item is looked up through ObjectDB.instance, which must be non-null.
        humanoid.m_randomSets = new Humanoid.ItemSet[]
        {
            new Humanoid.ItemSet
            {
                m_items = new GameObject[]
                {
                    ObjectDB.instance.GetItemPrefab("HelmetPadded"),
                    ObjectDB.instance.GetItemPrefab("ArmorPaddedCuirass"),
                    ObjectDB.instance.GetItemPrefab("ArmorPaddedGreaves"),
                    ObjectDB.instance.GetItemPrefab("CapeLox")
                }
            }
        };
    }

    /// <summary>
    /// Tier 5 AI values are identical to the other tiers. A 40 view range within a 90° cone, a 9999
    /// hearing range that is effectively unlimited, and a 20 alert range.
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

        // The idle sound uses variant 0 while the other entries use -1. It is checked every 20 at
        // a 0.5 chance, about one idle sound per 40 on average.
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
        
        // Idle wandering: a random circle every 2, and a random move every 30 within a radius of
        // 3.
        monsterAI.m_serpentMovement = false;
        monsterAI.m_jumpInterval = 0f;
        monsterAI.m_randomCircleInterval = 2f;
        monsterAI.m_randomMoveInterval = 30f;
        monsterAI.m_randomMoveRange = 3f;
        
        // Fire is neither avoided nor feared, but water is avoided.
        monsterAI.m_avoidFire = false;
        monsterAI.m_afraidOfFire = false;
        
        monsterAI.m_avoidWater = true;
        monsterAI.m_aggravatable = true;
        monsterAI.m_alertRange = 20f;
        
        // No flee condition is active, since both flags are false and the low-health threshold is
        // 0.
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
        monsterAI.m_fleeIfNotAlerted = false;
        monsterAI.m_fleeIfLowHealth = 0f;
        
        monsterAI.m_circulateWhileCharging = true;
        
        // The AI does not hunt players unprompted but does attack player objects, with a
        // private-area trigger threshold of 5.
        monsterAI.m_enableHuntPlayer = false;
        monsterAI.m_attackPlayerObjects = true;
        monsterAI.m_privateAreaTriggerTreshold = 5;
        
        monsterAI.m_interceptTimeMax = 2f;
        monsterAI.m_interceptTimeMin = 0f;
        
        // The chase distance and minimum attack interval are both 0, and intercept time spans 0 to
        // 2.
        monsterAI.m_maxChaseDistance = 0f;
        monsterAI.m_minAttackInterval = 0f;
        
        // The AI circles its target every 15 for 6 at a distance of 20.
        monsterAI.m_circleTargetInterval = 15f;
        monsterAI.m_circleTargetDuration = 6f;
        monsterAI.m_circleTargetDistance = 20f;
    }

    /// <summary>
    /// Replaces m_drops with a new five-entry list. Coins are certain at 13 to 17 (midpoint 15, two
    /// more than Tier 4's midpoint of 11.5). Amber, AmberPearl, Ruby and SilverNecklace each have a
    /// 0.1 chance of one item, an expected 0.4 valuables per kill. Every entry has
    /// m_levelMultiplier set and m_dontScale cleared.
    /// </summary>
    private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        List<CharacterDrop.Drop> dropsTier5 = new List<CharacterDrop.Drop>
        {
            new CharacterDrop.Drop
            {
                m_prefab = zNetScene.GetPrefab("Coins"),
                m_amountMin = 13,
                m_amountMax = 17,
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
        // The component holds this exact list object, not a copy.
        characterDrop.m_drops = dropsTier5;
    }
}
