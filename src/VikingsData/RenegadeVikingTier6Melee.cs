/*
 * Turns the game's Player prefab into a hostile humanoid enemy prefab and registers it with the
 * ZNetScene. Init runs the steps in order: clone and parent the prefab, strip the player-only
 * components, add and configure a Humanoid and a MonsterAI, adjust the network sync components the
 * clone already carries, then attach RenegadeSetup and a loot table before registering the result.
 * The three private helpers only fill fields on the component they receive. They read effect and
 * item prefabs from the passed ZNetScene and from ObjectDB.instance, so both must already be
 * populated when Init runs.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData
{
    public static class RenegadeVikingTier6Melee
    {
        public static void Init(ZNetScene zNetScene)
        {
            GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "PELRETIA_RenegadeVikingTier6Melee");
            // With worldPositionStays set to false, the clone keeps its local position, rotation
            // and scale under the prefab container instead of being adjusted to keep its world
            // placement.
            gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // PlayerController and Talker are removed from the clone. Player is itself a Humanoid
            // subclass, so it is removed before a plain Humanoid is added at 19, leaving one
            // character component on the object.
            Helper.RemoveComponent(gameObject, typeof(PlayerController));
            Helper.RemoveComponent(gameObject, typeof(Player));
            Helper.RemoveComponent(gameObject, typeof(Talker));
            Helper.RemoveComponent(gameObject, typeof(Skills));
            Humanoid humanoid = gameObject.AddComponent<Humanoid>();
            // SetHumanoid must run after AddComponent, because it writes into the fresh
            // component's effect lists and looks up the EyePos child on this same object.
            SetHumanoid(humanoid, zNetScene);
            MonsterAI monsterAI = gameObject.AddComponent<MonsterAI>();
            SetMonsterAI(monsterAI, zNetScene);
            ZNetView zNetView = gameObject.GetComponent<ZNetView>();
            // A persistent view stores its ZDO with the world, so spawned instances are saved and
            // reloaded. Turning off distant keeps the object from being simulated while far from
            // players.
            zNetView.m_persistent = true;
            zNetView.m_distant = false;
            zNetView.m_type = ZDO.ObjectType.Default;
            zNetView.m_syncInitialScale = false;
            ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();
            // Only position and rotation are sent over the network. Scale sync is off here,
            // matching m_syncInitialScale being off above.
            zSyncTransform.m_syncPosition = true;
            zSyncTransform.m_syncRotation = true;
            zSyncTransform.m_syncScale = false;
            zSyncTransform.m_syncBodyVelocity = false;
            zSyncTransform.m_characterParentSync = false;
            ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
            zSyncAnimation.m_smoothCharacterSpeeds = true;
            gameObject.AddComponent<RenegadeSetup>();
            // The CharacterDrop is created and handed straight to SetDropList, which replaces its
            // drop list.
            SetDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);
            Helper.AddClonedObject(zNetScene, gameObject, overWrite: true);
        }

        /// <summary>
        /// Fills movement, effects, health, resistances and gear on a freshly added Humanoid. The
        /// faction decides which characters treat it as an enemy.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "Renegade Viking";
            humanoid.m_group = "Tier6VikingsMelee";
            humanoid.m_faction = Character.Faction.MistlandsMonsters;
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
            // Utils.FindChild searches the cloned rig for the EyePos child, so the eye point comes
            // from the Player hierarchy that was kept.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
            // Variant -1 on an effect entry lets it play for any requested variant. The idle sound
            // at 158 is the only entry limited to variant 0.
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
            // Ghost death effects replace whatever death effects the new Humanoid starts with.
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
            humanoid.m_health = 350f;
            // Chop, pickaxe and spirit damage do nothing to it. Blunt, slash, pierce, fire, frost
            // and lightning hit at full value. Modifiers not listed, such as poison, keep the
            // struct default.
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
            // This factor sets how much of the health pool must be dealt as damage before the
            // character staggers. At 350 health and 0.4, that is about 140 damage.
            humanoid.m_staggerDamageFactor = 0.4f;
            // Only one set is placed in m_randomSets, so random set selection has a single choice.
            // Every spawn wears these same four armor pieces.
            Humanoid.ItemSet itemSet = new Humanoid.ItemSet();
            itemSet.m_items = new[]
            {
                ObjectDB.instance.GetItemPrefab("HelmetCarapace"),
                ObjectDB.instance.GetItemPrefab("ArmorCarapaceChest"),
                ObjectDB.instance.GetItemPrefab("ArmorCarapaceLegs"),
                ObjectDB.instance.GetItemPrefab("CapeFeather")
            };
            humanoid.m_randomSets = new[] { itemSet };
        }

        /// <summary>
        /// Configures senses, idle sounds, wandering and combat behaviour on the added MonsterAI.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            // A hearing range of 9999 is far larger than the 40 m view range, so noise notices the
            // player from almost any distance even when the player is unseen.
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
            // The idle sound has a 50% chance each 20 second interval, set at 163 and 164.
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
            monsterAI.m_serpentMovement = false;
            monsterAI.m_jumpInterval = 0f;
            monsterAI.m_randomCircleInterval = 2f;
            monsterAI.m_randomMoveInterval = 30f;
            monsterAI.m_randomMoveRange = 3f;
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = true;
            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            // Zero here means it never flees because of low health. Together with the two flee
            // flags above, the enemy stays in the fight.
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = true;
            // Hunt-player mode is off, so it reacts to targets it senses rather than seeking
            // players out. It still attacks player-built objects, per 183.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            monsterAI.m_circleTargetInterval = 15f;
            monsterAI.m_circleTargetDuration = 6f;
            monsterAI.m_circleTargetDistance = 20f;
        }

        /// <summary>
        /// Builds the loot table. The 17–20 coins always drop, while each of the four valuables
        /// rolls its own independent 10% chance. The chance of none of the four dropping is 0.9^4 ≈
        /// 0.656, so roughly one kill in three yields at least one valuable.
        /// </summary>
        private static void SetDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            List<CharacterDrop.Drop> drops = new List<CharacterDrop.Drop>
            {
                new CharacterDrop.Drop
                {
                    // With m_levelMultiplier set, dropped amounts are multiplied by the creature's
                    // level, so a higher-level spawn yields more than the 17–20 range.
                    m_prefab = zNetScene.GetPrefab("Coins"),
                    m_amountMin = 17,
                    m_amountMax = 20,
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
            // Assigning a new list discards any drops the CharacterDrop held before.
            characterDrop.m_drops = drops;
        }
    }
}
