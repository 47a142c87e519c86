/*
 * Builds a boss character prefab from the scene's Player prefab by removing its player components
 * and fitting it with a Humanoid, MonsterAI, drops and helper components. Init is the only entry
 * point. It clones the prefab, then calls SetHumanoid, SetMonsterAI and SetupDropList, in that
 * order, each on a component it has just added. Next it tunes the network sync components the
 * clone already carries, and only at the end passes the finished object to Helper.AddClonedObject.
 * Health follows a config entry through a SettingChanged handler, while drops are read from config
 * once. ObjectDB.instance must already be loaded, because SetHumanoid looks up armour prefabs
 * there.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;


namespace RenegadeVikings.VikingsData.Overlord
{
    /// <summary>
    /// Holds no state of its own; everything it sets lives on the cloned prefab, apart from the
    /// config event subscription made in SetHumanoid.
    /// </summary>
    public static class OverlordVikingT1
    {
        /// <summary>
        /// Needs a ZNetScene that already holds the Player prefab and every effect prefab named
        /// below; each call clones a new object and adds one more health subscription.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            // Starting from Player means the body, the EyePos child, the Rigidbody and the
            // ZNetView and ZSync components already exist, and the GetComponent calls below rely
            // on that.
            var overlordVikingT1 = RenegadeVikings.Utilities.Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_OverlordVikingT1");
            // Passing false keeps the clone's local position, rotation and scale unchanged when it
            // is placed under the container.
            overlordVikingT1.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // The scale is set on the prefab itself, and both scale sync flags below are off, so
            // each copy's size comes from the prefab rather than from the network.
            overlordVikingT1.transform.localScale = new Vector3(1.7f, 1.5f, 1.6f);
            // The player-side components are removed before a Humanoid is added, so the character
            // component left on the clone is the Humanoid configured here rather than Player.
            RenegadeVikings.Utilities.Helper.RemoveComponent(overlordVikingT1, typeof(PlayerController));
            RenegadeVikings.Utilities.Helper.RemoveComponent(overlordVikingT1, typeof(Player));
            RenegadeVikings.Utilities.Helper.RemoveComponent(overlordVikingT1, typeof(Talker));
            RenegadeVikings.Utilities.Helper.RemoveComponent(overlordVikingT1, typeof(Skills));
            var humanoid = overlordVikingT1.AddComponent<Humanoid>();
            // The Humanoid must already be attached, because SetHumanoid searches
            // humanoid.gameObject for the EyePos child.
            SetHumanoid(humanoid, zNetScene);
            var monsterAI = overlordVikingT1.AddComponent<MonsterAI>();
            SetMonsterAI(monsterAI, zNetScene);
            ZNetView znv = overlordVikingT1.GetComponent<ZNetView>();
            // The object is persistent and not distant, with the Default object type; initial
            // scale is not synced because the scale comes from the prefab.
            znv.m_persistent = true;
            znv.m_distant = false;
            znv.m_type = ZDO.ObjectType.Default;
            znv.m_syncInitialScale = false;
            ZSyncTransform zst = overlordVikingT1.GetComponent<ZSyncTransform>();
            // Only position and rotation are synced; scale, body velocity and parent sync stay
            // off.
            zst.m_syncPosition = true;
            zst.m_syncRotation = true;
            zst.m_syncScale = false;
            zst.m_syncBodyVelocity = false;
            zst.m_characterParentSync = false;
            ZSyncAnimation zsa = overlordVikingT1.GetComponent<ZSyncAnimation>();
            zsa.m_smoothCharacterSpeeds = true;
            overlordVikingT1.AddComponent<RenegadeSetup>();
            var characterDrop = overlordVikingT1.AddComponent<CharacterDrop>();
            // The drop values are read from config once, here; later changes to those entries do
            // not reach this prefab, unlike health.
            SetupDropList(characterDrop, zNetScene);
            var randomAnimation = overlordVikingT1.AddComponent<RandomAnimation>();
            // A single integer animator parameter, "idle", is given one of 5 values every 3
            // seconds.
            randomAnimation.m_values = new List<RandomAnimation.RandomValue>
            {
                new RandomAnimation.RandomValue
                {
                    m_name = "idle",
                    m_values = 5,
                    m_interval = 3f,
                    m_floatValue = false,
                    m_floatTransition = 1
                }
            };
            // This assumes the cloned Player prefab has a Rigidbody; otherwise GetComponent
            // returns null and the property access throws.
            overlordVikingT1.GetComponent<Rigidbody>().mass = 50;
            overlordVikingT1.AddComponent<EquipmentAdjustment>();
            overlordVikingT1.AddComponent<BossPin>();
            // Registration comes last, after every component on the object has been configured.
            Helper.AddClonedObject(zNetScene, overlordVikingT1, true);
        }
        /// <summary>
        /// Fills the Humanoid with its identity, movement, effects, health, resistances and an
        /// armour set; effect prefabs come from the ZNetScene and armour from ObjectDB.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            // The $ prefix marks a localization key; the boss event text further down is plain
            // text instead.
            humanoid.m_name = "$blv_overlordmeadows";
            humanoid.m_group = "OverlordVikingT1";
            // The Boss faction, together with m_boss and the m_bossEvent message, sets this
            // character up as a boss.
            humanoid.m_faction = Character.Faction.Boss;

            humanoid.m_boss = true;
            humanoid.m_dontHideBossHud = false;
            humanoid.m_bossEvent = "The Meadows Viking Overlord has awoken.";
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1.6f;
            // Base speed is 2, run speed 5 and acceleration 0.6, against 4, 7 and 0.8 for the
            // tier-7 renegade.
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
            // The EyePos child is found by a depth-first search among the children inherited from
            // the Player model.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos", Utils.IterativeSearchType.DepthFirst);
            // Every effect entry in this method uses variant -1; the idle sound in SetMonsterAI is
            // the only entry here that uses 0.
            humanoid.m_hitEffects = new EffectList()
            {
                m_effectPrefabs = new[]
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
                }
            };
            humanoid.m_critHitEffects = new EffectList()
            {
                m_effectPrefabs = new[]
               {
                    new EffectList.EffectData()
                    {
                        m_prefab = zNetScene.GetPrefab("fx_crit"),
                        m_enabled = true,
                        m_variant = -1
                    }
                }
            };
            humanoid.m_backstabHitEffects = new EffectList()
            {
                m_effectPrefabs = new[]
               {
                    new EffectList.EffectData()
                    {
                        m_prefab = zNetScene.GetPrefab("fx_backstab"),
                        m_enabled = true,
                        m_variant = -1
                    }
                }
            };
            humanoid.m_deathEffects = new EffectList()
            {
                m_effectPrefabs = new[]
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
                }
            };
            humanoid.m_tolerateWater = true;

            // The handler captures this prefab's Humanoid and writes each new config value onto
            // that component; copies already instantiated keep their own field. The assignment
            // after it sets the current value at startup.
            ConfigData._overlordT1Health.SettingChanged += delegate
            {
                humanoid.m_health = ConfigData._overlordT1Health.Value;
            };
            humanoid.m_health = ConfigData._overlordT1Health.Value;
            // Chop, pickaxe and spirit damage are Immune and the rest Normal; m_poison is not set
            // and keeps its default.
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
            // Uses 0 here, where the tier-7 melee uses 0.4.
            humanoid.m_staggerDamageFactor = 0f;

            // There is one set (chest, legs and cape), so there is nothing to choose between:
            // every copy gets these three pieces and no helmet.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[]
                    {
                        //Chests
                        ObjectDB.instance.GetItemPrefab("ArmorBronzeChest"),
                        //Greaves
                        ObjectDB.instance.GetItemPrefab("ArmorBronzeLegs"),
                        //Capes
                        ObjectDB.instance.GetItemPrefab("CapeWolf")
                    }
                },
            };
        }
        /// <summary>
        /// The view range is 40 in a 90-degree cone, and hearing and alert range are both 9999, so
        /// nearly any distance counts. It uses the TrollSize path agent, where the tier-7 renegade
        /// uses Humanoid.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 9999;
            monsterAI.m_mistVision = false;
            monsterAI.m_alertedEffects = new EffectList()
            {
                m_effectPrefabs = new EffectList.EffectData[]
               {
                    new EffectList.EffectData()
                    {
                        m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"),
                        m_enabled = true,
                        m_variant = -1
                    }
               }
            };
            monsterAI.m_idleSound = new EffectList()
            {
                m_effectPrefabs = new EffectList.EffectData[]
               {
                    new EffectList.EffectData()
                    {
                        m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
                        m_enabled = true,
                        m_variant = 0
                    }
               }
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
            // Alert range is 9999 here, against 20 for the tier-7 renegade.
            monsterAI.m_alertRange = 9999f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            // 0 sets no health fraction at which to flee, and both other flee flags are false.
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            monsterAI.m_enableHuntPlayer = false;
            // Hunting the player and aggravation are off, but player-built objects can still be
            // attacked.
            monsterAI.m_aggravatable = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 4;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0;
            monsterAI.m_maxChaseDistance = 0;
            monsterAI.m_minAttackInterval = 0;
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
        }
        /// <summary>
        /// Passes six config values to SetOverlordDropList, while the renegade tier passes four to
        /// SetDropList.
        /// </summary>
        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            Helper.SetOverlordDropList(characterDrop, zNetScene, ConfigData._overlordT1CDrop1.Value, ConfigData._overlordT1CDrop2.Value,
                ConfigData._overlordT1CDrop3.Value, ConfigData._overlordT1CDrop4.Value, ConfigData._overlordT1CDrop5.Value, ConfigData._overlordT1CDrop6.Value);
        }
    }
}
