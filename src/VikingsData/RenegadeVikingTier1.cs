/*
 * Builds the Tier 1 renegade viking creature prefab by cloning the game's Player prefab, so the
 * result keeps the player model, rig and network components, and then registers it with the scene.
 * Init removes the player-only components. It then passes freshly added Humanoid, MonsterAI and
 * CharacterDrop components to SetHumanoid, SetMonsterAI and SetDropList in that order, and hands
 * the finished clone to the ZNetScene it was given. Every effect, drop and item is looked up by
 * name from that ZNetScene or from ObjectDB.instance, so both must already hold those prefabs when
 * Init runs.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData
{
    public static class RenegadeVikingTier1
    {
        public static void Init(ZNetScene zNetScene)
        {
            // Starting from Player means the clone already carries ZNetView, ZSyncTransform and
            // ZSyncAnimation. The GetComponent calls further down use their results without a null
            // check, so they depend on that.
            var prefab = zNetScene.GetPrefab("Player");
            // This name sets the Tier 1 prefab apart from the Tier 2 and Tier 3 clones, which are
            // built the same way from the same Player source.
            var gameObject = prefab.Clone("BLV_RenegadeVikingTier1");

            // With false as the second argument, the copied local position, rotation and scale are
            // kept as they are relative to the container.
            gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // Player is removed before a plain Humanoid is added, so the object does not end up
            // with two character components at once.
            gameObject.RemoveComponent(typeof(PlayerController));
            gameObject.RemoveComponent(typeof(Player));
            gameObject.RemoveComponent(typeof(Talker));
            gameObject.RemoveComponent(typeof(Skills));

            // SetHumanoid fills in stats, effects and outfits before the MonsterAI component is
            // added on the next line.
            SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);

            var znetView = gameObject.GetComponent<ZNetView>();
            // The network view is persistent and not distant. Its initial scale is not synced,
            // which matches ZSyncTransform below, where scale sync is also off.
            znetView.m_persistent = true;
            znetView.m_distant = false;
            znetView.m_type = ZDO.ObjectType.Default;
            znetView.m_syncInitialScale = false;

            var znetTransform = gameObject.GetComponent<ZSyncTransform>();
            // Only position and rotation are synced. Scale, body velocity and character-parent
            // changes made on one peer are not sent to others.
            znetTransform.m_syncPosition = true;
            znetTransform.m_syncRotation = true;
            znetTransform.m_syncScale = false;
            znetTransform.m_syncBodyVelocity = false;
            znetTransform.m_characterParentSync = false;

            var znetAnim = gameObject.GetComponent<ZSyncAnimation>();
            znetAnim.m_smoothCharacterSpeeds = true;

            // RenegadeSetup is attached only after the Humanoid, MonsterAI and sync components
            // have been configured.
            gameObject.AddComponent<RenegadeSetup>();

            SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);

            // Registration is the last step, so the scene only receives the prefab once every
            // component above has been set.
            zNetScene.AddClonedObject(gameObject, true);
        }

        /// <summary>
        /// Fills the movement, swimming, effect, health, damage and equipment fields of the newly
        /// added Humanoid. Prefab and item lookups happen when this runs, not later.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "Renegade Viking";
            // The group string is different for each tier, while the ForestMonsters faction is the
            // same for all three.
            humanoid.m_group = "Tier1Vikings";
            humanoid.m_faction = Character.Faction.ForestMonsters;
            humanoid.m_crouchSpeed = 2f;
            // The speeds rise in this order: walk 1.6, crouch 2, normal 4, run 7. Swimming, set
            // further down, is 2.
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
            // The eye is looked up by the child name EyePos in the cloned Player hierarchy.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

            // Each effect list gets a new array, which replaces whatever entries the component
            // started with.
            humanoid.m_hitEffects.m_effectPrefabs = new []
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

            humanoid.m_deathEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1},
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1}
            };

            humanoid.m_tolerateWater = true;
            // Base health is 100 here, against 150 for Tier 2 and 200 for Tier 3. The movement and
            // damage settings are the same in all three tiers.
            humanoid.m_health = 100f;

            // The creature is immune to chop, pickaxe and spirit damage. Blunt, slash, pierce,
            // fire, frost and lightning deal normal damage.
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

            // Only one set is listed, so every Tier 1 spawn gets the leather helmet, chest and
            // legs with a deer-hide cape. This reads ObjectDB.instance, so ObjectDB must be
            // initialised first.
            humanoid.m_randomSets = new[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetLeather"),
                        ObjectDB.instance.GetItemPrefab("ArmorLeatherChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorLeatherLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeDeerHide"),
                    }
                }
            };
        }

        /// <summary>
        /// Configures sight, hearing, idle sounds, wandering, fleeing and target circling for the
        /// added MonsterAI. Only the two voice effects are looked up from zNetScene.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            // Sight covers 40 units within a 90 degree cone. The hearing range of 9999 is far
            // beyond that.
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 9999f;
            monsterAI.m_mistVision = false;

            monsterAI.m_alertedEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"), m_enabled = true, m_variant = -1}
            };

            // The idle sound entry uses variant 0, while every other effect entry in this class
            // uses -1.
            monsterAI.m_idleSound.m_effectPrefabs = new[]
            {
                new EffectList.EffectData {m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"), m_enabled = true, m_variant = 0}
            };

            // An idle sound is tried every 20 units of the interval and plays on roughly half of
            // those tries, given the 0.5 chance.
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

            // Fire is neither avoided nor feared. Water is avoided even though the Humanoid is set
            // up to swim.
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = true;
            // The alert range of 20 is half of the 40 view range.
            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            // A low-health flee threshold of 0, together with the two flee flags set to false,
            // gives this AI no flee trigger from this method.
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = true;
            // Only Tier 1 assigns the flying variant of charge circling. The other two tiers leave
            // it at the value the new component starts with.
            monsterAI.m_circulateWhileChargingFlying = false;

            // Hunting players is off, but player-built objects can still be attacked.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;

            // Target circling happens every 15, lasts 6 and keeps a distance of 20.
            monsterAI.m_circleTargetInterval = 15f;
            monsterAI.m_circleTargetDuration = 6f;
            monsterAI.m_circleTargetDistance = 20f;
        }

        /// <summary>
        /// Builds a new list and assigns it to the component, so any drops the component held
        /// before are replaced.
        /// </summary>
        private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            var drop = new List<CharacterDrop.Drop>
            {
                new CharacterDrop.Drop
                {
                    // Coins always drop (chance 1), with an amount between 3 and 5. Each of the
                    // four valuables below has a chance of 0.1, about one kill in ten. Every entry
                    // allows level multiplying.
                    m_prefab = zNetScene.GetPrefab("Coins"),
                    m_amountMin = 3,
                    m_amountMax = 5,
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

            characterDrop.m_drops = drop;
        }
    }
}
