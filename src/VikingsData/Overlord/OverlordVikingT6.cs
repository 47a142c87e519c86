/*
 * Builds a Mistlands overlord boss prefab from the scene's Player prefab. Init clones the Player
 * prefab under a new name, strips its player-only components and turns it into an AI-driven
 * Humanoid. It then calls three private helpers in turn: SetHumanoid for stats, effects,
 * resistances and gear, SetMonsterAI for perception and movement, and SetupDropList for loot taken
 * from six config entries. Health is the only value that keeps following its config entry after
 * Init, through a SettingChanged handler; the drop entries are read once. Both zNetScene and
 * ObjectDB.instance must already be loaded, because prefabs and items are looked up from them
 * during the build.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;

namespace RenegadeVikings.VikingsData.Overlord
{
    public static class OverlordVikingT6
    {
        /// <summary>
        /// Must run once the ZNetScene holds the Player prefab and the effect prefabs, since every
        /// lookup in this method and its helpers goes through it.
        /// </summary>
        public static void Init(ZNetScene zNetScene) 
        {
            GameObject prefab = zNetScene.GetPrefab("Player");
            GameObject gameObject = Helper.Clone(prefab, "BLV_OverlordVikingT6");
            // Passing false to SetParent keeps the local transform values, so the clone takes the
            // container's space rather than keeping a world position.
            gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // The non-uniform scale (x 1.7, y 1.5, z 1.6) enlarges the Player model. Scale syncing
            // is switched off below, so each instance starts from this prefab value.
            gameObject.transform.localScale = new Vector3(1.7f, 1.5f, 1.6f);
            // The player-side components go before Humanoid and MonsterAI are added, so the new
            // Humanoid is not left alongside the Player component it replaces.
            Helper.RemoveComponent(gameObject, typeof(PlayerController));
            Helper.RemoveComponent(gameObject, typeof(Player));
            Helper.RemoveComponent(gameObject, typeof(Talker));
            Helper.RemoveComponent(gameObject, typeof(Skills));
            // Each helper receives the freshly added component and fills it in place on the
            // prefab.
            SetHumanoid(gameObject.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(gameObject.AddComponent<MonsterAI>(), zNetScene);
            // ZNetView and ZSyncTransform are fetched, not added, so the Player prefab must
            // already carry them. m_persistent keeps the boss's network object saved with the
            // world.
            ZNetView znetView = gameObject.GetComponent<ZNetView>();
            znetView.m_persistent = true;
            znetView.m_distant = false;
            znetView.m_type = ZDO.ObjectType.Default;
            znetView.m_syncInitialScale = false;
            // Position and rotation are synced across clients; scale, body velocity and
            // character-parent sync stay off.
            ZSyncTransform syncTransform = gameObject.GetComponent<ZSyncTransform>();
            syncTransform.m_syncPosition = true;
            syncTransform.m_syncRotation = true;
            syncTransform.m_syncScale = false;
            syncTransform.m_syncBodyVelocity = false;
            syncTransform.m_characterParentSync = false;
            gameObject.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;
            gameObject.AddComponent<RenegadeSetup>();
            // The drop settings are read only at this moment, so later changes to them do not
            // reach this prefab through this code.
            SetupDropList(gameObject.AddComponent<CharacterDrop>(), zNetScene);
            // Gives the animator an integer "idle" parameter (m_floatValue is false) with five
            // values and a 3-second interval.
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
            // Rigidbody mass is set to 50 whatever the Player prefab carried.
            gameObject.GetComponent<Rigidbody>().mass = 50f;
            gameObject.AddComponent<EquipmentAdjustment>();
            gameObject.AddComponent<BossPin>();
            // Registration comes last, so the prefab is handed over only after every component
            // above has been configured.
            Helper.AddClonedObject(zNetScene, gameObject, true);
        }

        /// <summary>
        /// Writes identity, movement, hit and death effects, health, resistances and starting gear
        /// onto the prefab's Humanoid, so spawned copies start from these values.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            // m_name is a localization token, while m_bossEvent is a literal English sentence.
            humanoid.m_name = "$blv_overlordmistlands";
            humanoid.m_group = "OverlordVikingT6";
            humanoid.m_faction = Character.Faction.Boss;
            humanoid.m_boss = true;
            humanoid.m_dontHideBossHud = false;
            humanoid.m_bossEvent = "The Mistlands Viking Overlord has awoken.";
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
            // The "EyePos" child inherited from the Player hierarchy serves as the eye point for
            // sight checks.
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
            // The handler captures this prefab's Humanoid, so changing the health setting at
            // runtime rewrites its m_health. The assignment that follows applies the current value
            // straight away, because SettingChanged fires only on later changes.
            ConfigData._overlordT6Health.SettingChanged += delegate(object a, EventArgs b)
            {
                humanoid.m_health = ConfigData._overlordT6Health.Value;
            };
            humanoid.m_health = ConfigData._overlordT6Health.Value;
            // Chop, pickaxe and spirit damage are Immune; the six types listed as Normal hurt at
            // full strength.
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
            // A single random item set, so the boss always gets carapace chest, carapace legs and
            // a wolf cape. ObjectDB.instance is dereferenced here, so it must exist when Init
            // runs.
            humanoid.m_randomSets = new Humanoid.ItemSet[1]
            {
                new Humanoid.ItemSet
                {
                	m_items = new GameObject[]
            		{
            		    ObjectDB.instance.GetItemPrefab("ArmorCarapaceChest"),
            			ObjectDB.instance.GetItemPrefab("ArmorCarapaceLegs"),
            			ObjectDB.instance.GetItemPrefab("CapeWolf")
            		}
                }
            };
        }

        /// <summary>
        /// Hear and alert ranges of 9999 make the boss notice targets almost anywhere, while sight
        /// is still limited to 40 units in a 90-degree cone.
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
            // Uses the troll-sized navmesh agent, which fits the scaled-up body.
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
            // The boss avoids water even though SetHumanoid lets it swim, and it ignores fire
            // entirely.
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = false;
            monsterAI.m_alertRange = 9999f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            // Player hunting and aggravation are off, but the boss still attacks player-built
            // objects.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 4;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            // Every 5 seconds it circles its target for 2 seconds at a distance of 5.
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
        }

        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            // Passes the six _overlordT6CDrop values, in order 1 to 6, to
            // Helper.SetOverlordDropList, which fills characterDrop.
            Helper.SetOverlordDropList(characterDrop, zNetScene, ConfigData._overlordT6CDrop1.Value, ConfigData._overlordT6CDrop2.Value, ConfigData._overlordT6CDrop3.Value, ConfigData._overlordT6CDrop4.Value, ConfigData._overlordT6CDrop5.Value, ConfigData._overlordT6CDrop6.Value);
        }
    }
}
