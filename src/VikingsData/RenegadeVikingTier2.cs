/*
 * Builds the Tier 2 renegade viking prefab with the same steps as Tier 1. It clones the game's
 * Player prefab, removes the player-only components and adds a Humanoid, a MonsterAI and a
 * CharacterDrop, configured in turn by SetHumanoid, SetMonsterAI and SetDropList, before
 * registering the clone with the given ZNetScene. Compared with Tier 1 it has more health, a
 * choice of two outfits and larger coin drops, under its own group name. All prefabs and items are
 * resolved by name when Init runs, so zNetScene and ObjectDB.instance must already contain them.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData
{
    public static class RenegadeVikingTier2
    {
        public static void Init(ZNetScene zNetScene)
        {
            // The three sync components read below come with the Player prefab. Their GetComponent
            // results are used directly, so the source prefab must keep them.
            var prefab = zNetScene.GetPrefab("Player");
            // This clone name is unique to Tier 2 and is what separates it from the other two tier
            // prefabs.
            var gameObject = prefab.Clone("BLV_RenegadeVikingTier2");

            // With false as the second argument, the copied local transform values are kept under
            // the container instead of being adjusted to preserve world position.
            gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // Player is stripped before Humanoid is added, so only one character component is left
            // on the object.
            gameObject.RemoveComponent(typeof(PlayerController));
            gameObject.RemoveComponent(typeof(Player));
            gameObject.RemoveComponent(typeof(Talker));
            gameObject.RemoveComponent(typeof(Skills));

            // The Humanoid is configured before MonsterAI is added, so its stats and outfits are
            // already set when the AI component appears.
            SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);

            var znetView = gameObject.GetComponent<ZNetView>();
            // The view is marked persistent and not distant. Initial scale is not synced, which
            // matches the scale setting on ZSyncTransform below.
            znetView.m_persistent = true;
            znetView.m_distant = false;
            znetView.m_type = ZDO.ObjectType.Default;
            znetView.m_syncInitialScale = false;

            var znetTransform = gameObject.GetComponent<ZSyncTransform>();
            // Position and rotation go over the network. Scale, body velocity and character
            // parenting stay local.
            znetTransform.m_syncPosition = true;
            znetTransform.m_syncRotation = true;
            znetTransform.m_syncScale = false;
            znetTransform.m_syncBodyVelocity = false;
            znetTransform.m_characterParentSync = false;

            var znetAnim = gameObject.GetComponent<ZSyncAnimation>();
            znetAnim.m_smoothCharacterSpeeds = true;

            // RenegadeSetup is added once the character, AI and network components are configured,
            // and before the drops.
            gameObject.AddComponent<RenegadeSetup>();

            SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);

            // The clone is handed to the scene only after every component above has its final
            // settings.
            zNetScene.AddClonedObject(gameObject, true);
        }

        /// <summary>
        /// Sets the Humanoid's movement, swimming, effects, health, damage modifiers and outfit
        /// sets. Each effect prefab and item is fetched by name at this point.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "Renegade Viking";
            // Tier2Vikings keeps this tier in its own group, while the faction matches the other
            // tiers.
            humanoid.m_group = "Tier2Vikings";
            humanoid.m_faction = Character.Faction.ForestMonsters;
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1.6f;
            // Speeds as in Tier 1: walk 1.6, crouch 2, normal 4, run 7, with a swim speed of 2
            // below.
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
            // The eye transform is found by the child name EyePos inside the hierarchy inherited
            // from Player.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

            // Assigning a new array replaces the effect list outright instead of adding to it.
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

            // Death uses the ghost death visual and sound pair.
            humanoid.m_deathEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1},
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1}
            };

            humanoid.m_tolerateWater = true;
            // Health is 150, which sits between Tier 1 at 100 and Tier 3 at 200.
            humanoid.m_health = 150f;

            // The creature is immune to chop, pickaxe and spirit damage. All other listed damage
            // types deal normal damage.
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

            // There are two sets: bronze armour with a deer-hide cape, or troll-leather armour
            // with a troll-hide cape. Tier 1 lists only one. Every lookup goes through
            // ObjectDB.instance, so it must be initialised before Init.
            humanoid.m_randomSets = new[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetBronze"),
                        ObjectDB.instance.GetItemPrefab("ArmorBronzeChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorBronzeLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeDeerHide"),
                    }
                },
                new Humanoid.ItemSet
                {
                    m_items = new[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetTrollLeather"),
                        ObjectDB.instance.GetItemPrefab("ArmorTrollLeatherChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorTrollLeatherLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeTrollHide"),
                    }
                }
            };
        }

        /// <summary>
        /// Fills the MonsterAI perception, idle-voice, wandering, flee and circling fields.
        /// zNetScene is used only for the alerted and idle voice effects.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            // Sight covers 40 units in a 90 degree cone, while the 9999 hearing range reaches much
            // further.
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 9999f;
            monsterAI.m_mistVision = false;

            monsterAI.m_alertedEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"), m_enabled = true, m_variant = -1}
            };

            // The idle sound uses variant 0, unlike the -1 used by the other effect entries.
            monsterAI.m_idleSound.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"), m_enabled = true, m_variant = 0}
            };

            // One idle sound attempt happens per interval of 20, and half of those attempts are
            // expected to play.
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

            // The creature does not shy from fire but does avoid water.
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = true;
            // The alert range of 20 is half of the 40 view range.
            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            // A flee-at-low-health value of 0, together with both flee flags off, leaves no flee
            // trigger here.
            monsterAI.m_fleeIfLowHealth = 0f;
            // Unlike Tier 1, the flying variant of charge circling is not assigned, so it keeps
            // the new component's starting value.
            monsterAI.m_circulateWhileCharging = true;

            // This AI does not hunt players, but it may attack objects that players have built.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;

            // Target circling repeats every 15, lasts 6 and holds a distance of 20.
            monsterAI.m_circleTargetInterval = 15f;
            monsterAI.m_circleTargetDuration = 6f;
            monsterAI.m_circleTargetDistance = 20f;
        }

        /// <summary>
        /// Replaces the component's drop list with a newly built one.
        /// </summary>
        private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            var drop = new List<CharacterDrop.Drop>
            {
                new CharacterDrop.Drop
                {
                    // Coins are certain (chance 1), between 5 and 7, up from 3 to 5 in Tier 1. The
                    // four valuables below keep the 0.1 chance each, so roughly one kill in ten
                    // rolls any given one.
                    m_prefab = zNetScene.GetPrefab("Coins"),
                    m_amountMin = 5,
                    m_amountMax = 7,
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

            // The list is assigned only once every entry has been built.
            characterDrop.m_drops = drop;
        }
    }
}
