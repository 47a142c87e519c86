/*
 * Builds the Mistlands overlord summoner boss prefab with the same pipeline as the plain T6
 * overlord. It clones the scene's Player prefab, removes the player-only components, adds a
 * Humanoid and MonsterAI, adjusts the network components and registers the result. The differences
 * are kept to its own name and group, mage armor, separate health and drop config entries, fleeing
 * when hurt by an unreachable target, and a faster, wider circling pattern. Health follows its
 * config entry through a SettingChanged handler, while the six drop entries are read once during
 * Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;

namespace RenegadeVikings.VikingsData.Overlord
{
    public static class OverlordVikingT6Summoner
    {
        /// <summary>
        /// Needs the ZNetScene loaded with the Player and effect prefabs, and ObjectDB.instance
        /// available for the gear lookup in SetHumanoid.
        /// </summary>
        public static void Init(ZNetScene zNetScene) 
        {
            GameObject prefab = zNetScene.GetPrefab("Player");
            GameObject gameObject = Helper.Clone(prefab, "BLV_OverlordVikingT6Summoner");
            gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // Same non-uniform scale as the T6 overlord; with scale syncing off below, this prefab
            // value is where each instance starts.
            gameObject.transform.localScale = new Vector3(1.7f, 1.5f, 1.6f);
            // The Player, its controller, Talker and Skills are removed first, so the Humanoid
            // added next does not sit beside the Player component.
            Helper.RemoveComponent(gameObject, typeof(PlayerController));
            Helper.RemoveComponent(gameObject, typeof(Player));
            Helper.RemoveComponent(gameObject, typeof(Talker));
            Helper.RemoveComponent(gameObject, typeof(Skills));
            SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);
            // Both network components come from the Player prefab; m_persistent keeps the
            // summoner's network object stored with the world.
            ZNetView znetView = gameObject.GetComponent<ZNetView>();
            znetView.m_persistent = true;
            znetView.m_distant = false;
            znetView.m_type = ZDO.ObjectType.Default;
            znetView.m_syncInitialScale = false;
            // Only position and rotation are replicated; scale, body velocity and parent sync stay
            // off.
            ZSyncTransform syncTransform = gameObject.GetComponent<ZSyncTransform>();
            syncTransform.m_syncPosition = true;
            syncTransform.m_syncRotation = true;
            syncTransform.m_syncScale = false;
            syncTransform.m_syncBodyVelocity = false;
            syncTransform.m_characterParentSync = false;
            gameObject.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;
            gameObject.AddComponent<RenegadeSetup>();
            // Drop config is read once here; unlike health, no change handler updates it later.
            SetupDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);
            // An integer "idle" parameter with five values and a 3-second interval.
            gameObject.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>()
            {
            	new RandomAnimation.RandomValue()
            	{
            		m_name = "idle",
            		m_values = 5,
            		m_interval = 3f,
            		m_floatValue = false,
            		m_floatTransition = 1f
            	}
            };
            gameObject.GetComponent<Rigidbody>().mass = 50f;
            gameObject.AddComponent<EquipmentAdjustment>();
            gameObject.AddComponent<BossPin>();
            // Registered last, after every component has been configured.
            Helper.AddClonedObject(zNetScene, gameObject, true);
        }

        /// <summary>
        /// Fills the prefab's Humanoid; only name, group, boss event text, health key and armor
        /// differ from the T6 overlord.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            // m_name is a localization token, and m_group gives the summoner its own group
            // distinct from the plain overlord.
            humanoid.m_name = "$blv_overlordsummoner";
            humanoid.m_group = "OverlordVikingT6Summoner";
            humanoid.m_faction = Character.Faction.Boss;
            humanoid.m_boss = true;
            humanoid.m_dontHideBossHud = false;
            humanoid.m_bossEvent = "The Mistlands Viking Overlord Summoner has awoken.";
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
            // Reuses the "EyePos" child of the Player hierarchy as the eye point.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
            humanoid.m_hitEffects.m_effectPrefabs = new EffectList.EffectData[2]
            {
                new EffectList.EffectData()
                {
                    m_prefab = zNetScene.GetPrefab("vfx_player_hit"),
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData()
                {
                    m_prefab = zNetScene.GetPrefab("sfx_hit"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            humanoid.m_critHitEffects.m_effectPrefabs = new EffectList.EffectData[1]
            {
                new EffectList.EffectData()
                {
                    m_prefab = zNetScene.GetPrefab("fx_crit"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[1]
            {
                new EffectList.EffectData()
                {
                    m_prefab = zNetScene.GetPrefab("fx_backstab"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[2]
            {
                new EffectList.EffectData()
                {
                    m_prefab = zNetScene.GetPrefab("vfx_ghost_death"),
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData()
                {
                    m_prefab = zNetScene.GetPrefab("sfx_ghost_death"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            humanoid.m_tolerateWater = true;
            // Subscribes to _overlordT6SHealth, not the T6 overlord's key, so the two bosses'
            // health settings are independent. The line after applies the value now, because the
            // event covers only later changes.
            ConfigData._overlordT6SHealth.SettingChanged += delegate(object a, EventArgs b)
            {
                humanoid.m_health = ConfigData._overlordT6SHealth.Value;
            };
            humanoid.m_health = ConfigData._overlordT6SHealth.Value;
            // Immune to chop, pickaxe and spirit; the other listed types deal normal damage.
            humanoid.m_damageModifiers = new HitData.DamageModifiers()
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
            // The one random item set equips mage chest and legs plus a wolf cape, in place of the
            // T6 overlord's carapace armor. ObjectDB.instance must be non-null here.
            humanoid.m_randomSets = new Humanoid.ItemSet[1]
            {
                new Humanoid.ItemSet
                {
                	m_items = new GameObject[]
            		{
            		    ObjectDB.instance.GetItemPrefab("ArmorMageChest"),
            			ObjectDB.instance.GetItemPrefab("ArmorMageLegs"),
            			ObjectDB.instance.GetItemPrefab("CapeWolf")
            		}
                }
            };
        }

        /// <summary>
        /// Perception matches the T6 overlord: unlimited hearing and alerting, and 40-unit sight in
        /// a 90-degree cone.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 9999f;
            monsterAI.m_mistVision = false;
            monsterAI.m_alertedEffects.m_effectPrefabs = new EffectList.EffectData[1]
            {
            	new EffectList.EffectData()
            	{
            		m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"),
            		m_enabled = true,
            		m_variant = -1
            	}
            };
            monsterAI.m_idleSound.m_effectPrefabs = new EffectList.EffectData[1]
            {
            	new EffectList.EffectData()
            	{
            		m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
            		m_enabled = true,
            		m_variant = 0
            	}
            };
            monsterAI.m_idleSoundInterval = 10f;
            monsterAI.m_idleSoundChance = 0.5f;
            // The troll-sized path agent suits the enlarged body.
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
            // Unlike the T6 overlord, the summoner flees when hurt while its target cannot be
            // reached.
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            // No player hunting or aggravation, but player-built objects are attacked.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 4;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            // Circles every 2 seconds for 2 seconds at a distance of 12, against the T6 overlord's
            // 5, 2 and 5, so it rings its target more often and from farther out.
            monsterAI.m_circleTargetInterval = 2f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 12f;
        }

        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            // Hands the six _overlordT6SCDrop values, in order 1 to 6, to
            // Helper.SetOverlordDropList.
            Helper.SetOverlordDropList(characterDrop, zNetScene, ConfigData._overlordT6SCDrop1.Value, ConfigData._overlordT6SCDrop2.Value, ConfigData._overlordT6SCDrop3.Value, ConfigData._overlordT6SCDrop4.Value, ConfigData._overlordT6SCDrop5.Value, ConfigData._overlordT6SCDrop6.Value);
        }
    }
}
