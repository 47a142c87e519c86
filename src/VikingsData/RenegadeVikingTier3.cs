/*
 * Builds the Tier 3 renegade viking prefab with the same steps as the other two tiers. It clones
 * the game's Player prefab, strips the player-only components and adds a Humanoid, a MonsterAI and
 * a CharacterDrop, which SetHumanoid, SetMonsterAI and SetDropList configure in that order, before
 * handing the clone to the given ZNetScene. This tier has the most health, iron or root outfits
 * and the largest coin drop. Every effect, drop and item is looked up by name as Init runs, so
 * zNetScene and ObjectDB.instance must already be loaded.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData
{
    public static class RenegadeVikingTier3
    {
        public static void Init(ZNetScene zNetScene)
        {
            // Cloning Player supplies the ZNetView, ZSyncTransform and ZSyncAnimation that are
            // fetched below and used without null checks.
            var prefab = zNetScene.GetPrefab("Player");
            // The Tier 3 clone name keeps this prefab distinct from the Tier 1 and Tier 2 prefabs
            // built from the same source.
            var gameObject = prefab.Clone("BLV_RenegadeVikingTier3");

            // Passing false keeps the copied local position, rotation and scale relative to the
            // container.
            gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // Removing Player first means the Humanoid added below is the only character component
            // left.
            gameObject.RemoveComponent(typeof(PlayerController));
            gameObject.RemoveComponent(typeof(Player));
            gameObject.RemoveComponent(typeof(Talker));
            gameObject.RemoveComponent(typeof(Skills));

            // SetHumanoid finishes before MonsterAI is added, so the character's settings already
            // exist when the AI component appears.
            SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);

            var znetView = gameObject.GetComponent<ZNetView>();
            // The view is persistent and not distant, and initial scale is left unsynced, matching
            // the transform sync settings below.
            znetView.m_persistent = true;
            znetView.m_distant = false;
            znetView.m_type = ZDO.ObjectType.Default;
            znetView.m_syncInitialScale = false;

            var znetTransform = gameObject.GetComponent<ZSyncTransform>();
            // Only position and rotation are synced between peers. Scale, body velocity and
            // character parenting are not.
            znetTransform.m_syncPosition = true;
            znetTransform.m_syncRotation = true;
            znetTransform.m_syncScale = false;
            znetTransform.m_syncBodyVelocity = false;
            znetTransform.m_characterParentSync = false;

            var znetAnim = gameObject.GetComponent<ZSyncAnimation>();
            znetAnim.m_smoothCharacterSpeeds = true;

            // RenegadeSetup is attached after the character, AI and network components are set,
            // and before the drop list.
            gameObject.AddComponent<RenegadeSetup>();

            SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);

            // Registration comes last, after every component has been configured.
            zNetScene.AddClonedObject(gameObject, true);
        }

        /// <summary>
        /// Sets movement, swimming, effects, health, damage modifiers and outfit sets on the new
        /// Humanoid. Each prefab and item lookup happens here.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "Renegade Viking";
            // Tier3Vikings separates this tier's group from the other two, which share the same
            // faction.
            humanoid.m_group = "Tier3Vikings";
            humanoid.m_faction = Character.Faction.ForestMonsters;
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1.6f;
            // Movement is identical to the lower tiers: walk 1.6, crouch 2, normal 4, run 7, swim
            // 2.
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
            // EyePos is looked up by name in the transform hierarchy copied from Player.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

            // Each effect list gets a new array, which replaces its earlier contents.
            humanoid.m_hitEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("vfx_player_hit"), m_enabled = true, m_variant = -1},
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_hit"), m_enabled = true, m_variant = -1}
            };

            humanoid.m_critHitEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1}
            };

            humanoid.m_backstabHitEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1}
            };

            // Death plays the ghost death visual together with its matching sound.
            humanoid.m_deathEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1},
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1}
            };

            humanoid.m_tolerateWater = true;
            // Health is 200, against 150 for Tier 2 and 100 for Tier 1. This is the only combat
            // stat that grows across the tiers.
            humanoid.m_health = 200f;

            // The creature is immune to chop, pickaxe and spirit damage, and takes normal damage
            // from the rest.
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

            // There are two sets: iron armour or root armour, each with a troll-hide cape. All
            // items come from ObjectDB.instance, which must be initialised before Init.
            humanoid.m_randomSets = new[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetIron"),
                        ObjectDB.instance.GetItemPrefab("ArmorIronChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorIronLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeTrollHide"),
                    }
                },
                new Humanoid.ItemSet
                {
                    m_items = new[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetRoot"),
                        ObjectDB.instance.GetItemPrefab("ArmorRootChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorRootLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeTrollHide"),
                    }
                }
            };
        }

        /// <summary>
        /// Configures sight, hearing, voice effects, wandering, fleeing and target circling on the
        /// new MonsterAI. These settings match the lower tiers.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            // Sight reaches 40 units in a 90 degree cone, while the hearing range of 9999 is far
            // larger.
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 9999f;
            monsterAI.m_mistVision = false;

            monsterAI.m_alertedEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"), m_enabled = true, m_variant = -1}
            };

            // The idle voice entry uses variant 0, while the other effect entries here use -1.
            monsterAI.m_idleSound.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"), m_enabled = true, m_variant = 0}
            };

            // An idle sound is attempted each interval of 20 and plays about half the time with
            // the 0.5 chance.
            monsterAI.m_idleSoundInterval = 20f;
            monsterAI.m_idleSoundChance = 0.5f;
            monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
            monsterAI.m_moveMinAngle = 90f;
            monsterAI.m_smoothMovement = true;
            monsterAI.m_serpentMovement = false;
            monsterAI.m_jumpInterval = 0f;

            monsterAI.m_randomCircleInterval = 2f;
            monsterAI.m_randomMoveInterval = 30f;
            monsterAI.m_randomMoveRange = 3f;

            // Fire does not deter this AI, but water is avoided.
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = true;
            // The alert range of 20 is half of the 40 view range.
            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            // With 0 here and both flee flags false, no flee condition is set in this method.
            monsterAI.m_fleeIfLowHealth = 0f;
            // The flying variant of charge circling is not assigned here, as in Tier 2, so the new
            // component's starting value stays.
            monsterAI.m_circulateWhileCharging = true;

            // Player hunting is off, but objects built by players can be attacked.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;

            // Target circling runs every 15, for 6, at a distance of 20.
            monsterAI.m_circleTargetInterval = 15f;
            monsterAI.m_circleTargetDuration = 6f;
            monsterAI.m_circleTargetDistance = 20f;
        }

        /// <summary>
        /// Builds a new drop list and replaces the component's existing one with it.
        /// </summary>
        private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            var drop = new List<CharacterDrop.Drop>
            {
                new CharacterDrop.Drop
                {
                    // Coins always drop, between 7 and 10, the highest range of the three tiers.
                    // The four valuables each keep the 0.1 chance, so on average about one kill in
                    // ten rolls each of them.
                    m_prefab = zNetScene.GetPrefab("Coins"),
                    m_amountMin = 7,
                    m_amountMax = 10,
                    m_chance = 1f,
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

            // The completed list is assigned in a single step once all five entries exist.
            characterDrop.m_drops = drop;
        }
    }
}
