using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Overlord
{
    public static class OverlordVikingT5
    {
        public static void Init(ZNetScene zNetScene)
        {
            var customCreature = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_OverlordVikingT5");
            customCreature.transform.SetParent(Plugin._PrefabContainer.transform, false);
            customCreature.transform.localScale = new Vector3(1.7f, 1.5f, 1.6f);

            Helper.RemoveComponent(customCreature, typeof(PlayerController));
            Helper.RemoveComponent(customCreature, typeof(Player));
            Helper.RemoveComponent(customCreature, typeof(Talker));
            Helper.RemoveComponent(customCreature, typeof(Skills));

            SetHumanoid(customCreature.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(customCreature.AddComponent<MonsterAI>(), zNetScene);

            var znetView = customCreature.GetComponent<ZNetView>();
            znetView.m_persistent = true;
            znetView.m_distant = false;
            znetView.m_type = ZDO.ObjectType.Default;
            znetView.m_syncInitialScale = false;

            var syncTransform = customCreature.GetComponent<ZSyncTransform>();
            syncTransform.m_syncPosition = true;
            syncTransform.m_syncRotation = true;
            syncTransform.m_syncScale = false;
            syncTransform.m_syncBodyVelocity = false;
            syncTransform.m_characterParentSync = false;

            customCreature.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;

            customCreature.AddComponent<RenegadeSetup>();

            SetupDropList(customCreature.AddComponent<CharacterDrop>(), zNetScene);

            customCreature.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>(1)
            {
                new() { m_name = "idle", m_values = 5, m_interval = 3.0f, m_floatValue = false, m_floatTransition = 1.0f }
            };

            customCreature.GetComponent<Rigidbody>().mass = 50;

            customCreature.AddComponent<EquipmentAdjustment>();

            customCreature.AddComponent<BossPin>();

            Helper.AddClonedObject(zNetScene, customCreature, true);
        }

        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "$pelretia_overlordplains";
            humanoid.m_group = "OverlordVikingT5";
            humanoid.m_faction = Character.Faction.Boss;
            humanoid.m_boss = true;
            humanoid.m_dontHideBossHud = false;
            humanoid.m_bossEvent = "The Plains Viking Overlord has awoken.";

            humanoid.m_crouchSpeed = 2.0f;
            humanoid.m_walkSpeed = 1.6f;
            humanoid.m_speed = 2.0f;
            humanoid.m_turnSpeed = 300f;
            humanoid.m_runSpeed = 5.0f;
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
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");

            humanoid.m_hitEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_player_hit"), m_enabled = true, m_variant = -1 },
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_hit"), m_enabled = true, m_variant = -1 }
            };

            humanoid.m_critHitEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1 }
            };

            humanoid.m_backstabHitEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1 }
            };

            humanoid.m_deathEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1 },
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1 }
            };

            humanoid.m_tolerateWater = true;
            ConfigData._overlordT5Health.SettingChanged += (_, _) => humanoid.m_health = ConfigData._overlordT5Health.Value;
            humanoid.m_health = ConfigData._overlordT5Health.Value;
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
            humanoid.m_staggerDamageFactor = 0.0f;

            humanoid.m_randomSets = new[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new[]
                    {
                        ObjectDB.instance.GetItemPrefab("ArmorMageChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorMageLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeWolf")
                    }
                }
            };
        }

        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 9999f;
            monsterAI.m_mistVision = false;
            monsterAI.m_alertedEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"), m_enabled = true, m_variant = -1 }
            };
            monsterAI.m_idleSound.m_effectPrefabs = new[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"), m_enabled = true, m_variant = 0 }
            };
            monsterAI.m_idleSoundInterval = 10f;
            monsterAI.m_idleSoundChance = 0.5f;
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
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 4;
            monsterAI.m_interceptTimeMax = 2.0f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
        }

        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene) => Helper.SetOverlordDropList(
            characterDrop,
            zNetScene,
            ConfigData._overlordT5CDrop1.Value,
            ConfigData._overlordT5CDrop2.Value,
            ConfigData._overlordT5CDrop3.Value,
            ConfigData._overlordT5CDrop4.Value,
            ConfigData._overlordT5CDrop5.Value,
            ConfigData._overlordT5CDrop6.Value
        );
    }
}
