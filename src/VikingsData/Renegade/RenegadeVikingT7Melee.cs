/*
 * Builds the tier-7 melee renegade prefab from the scene's Player prefab, following the same
 * sequence as OverlordVikingT1. It clones the prefab, removes the player components, adds and
 * configures a Humanoid and MonsterAI, and adjusts network sync. It then adds drops, an idle
 * animation and EquipmentAdjustment, and finally hands the object to Helper.AddClonedObject.
 * Compared with the overlord, it adds fire, smoke and heat/lava values on the Humanoid and lava
 * handling on the AI. Health follows its config entry live, drops are read once, and two whole
 * armour sets are offered through m_randomSets.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;


namespace RenegadeVikings.VikingsData.Renegade
{
    /// <summary>
    /// Holds no state; everything it sets lives on the cloned prefab, apart from the health
    /// subscription in SetHumanoid.
    /// </summary>
    public static class RenegadeVikingT7Melee
    {
        /// <summary>
        /// Each call clones a new object and adds one more health subscription; the ZNetScene must
        /// hold Player and the effect prefabs used below.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            // Unlike the overlord, no scale, Rigidbody mass or BossPin is set, so the clone keeps
            // the Player prefab's size and mass.
            var renegadeVikingT7Melee = RenegadeVikings.Utilities.Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_RenegadeVikingT7Melee");
            renegadeVikingT7Melee.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // The player-side components are removed before the Humanoid is added, so Humanoid is
            // the character component left to configure.
            RenegadeVikings.Utilities.Helper.RemoveComponent(renegadeVikingT7Melee, typeof(PlayerController));
            RenegadeVikings.Utilities.Helper.RemoveComponent(renegadeVikingT7Melee, typeof(Player));
            RenegadeVikings.Utilities.Helper.RemoveComponent(renegadeVikingT7Melee, typeof(Talker));
            RenegadeVikings.Utilities.Helper.RemoveComponent(renegadeVikingT7Melee, typeof(Skills));
            var humanoid = renegadeVikingT7Melee.AddComponent<Humanoid>();
            // The Humanoid is attached first because SetHumanoid searches its gameObject for
            // EyePos.
            SetHumanoid(humanoid, zNetScene);
            var monsterAi = renegadeVikingT7Melee.AddComponent<MonsterAI>();
            SetMonsterAI(monsterAi, zNetScene);
            ZNetView znv = renegadeVikingT7Melee.GetComponent<ZNetView>();
            // The object is persistent and not distant, and initial scale is not synced; these are
            // the same choices as for the overlord.
            znv.m_persistent = true;
            znv.m_distant = false;
            znv.m_type = ZDO.ObjectType.Default;
            znv.m_syncInitialScale = false;
            ZSyncTransform zst = renegadeVikingT7Melee.GetComponent<ZSyncTransform>();
            // Only position and rotation are synced; scale, body velocity and parent sync stay
            // off.
            zst.m_syncPosition = true;
            zst.m_syncRotation = true;
            zst.m_syncScale = false;
            zst.m_syncBodyVelocity = false;
            zst.m_characterParentSync = false;
            ZSyncAnimation zsa = renegadeVikingT7Melee.GetComponent<ZSyncAnimation>();
            zsa.m_smoothCharacterSpeeds = true;
            renegadeVikingT7Melee.AddComponent<RenegadeSetup>();
            var characterDrop = renegadeVikingT7Melee.AddComponent<CharacterDrop>();
            // The four drop values are read from config at this point only.
            SetupDropList(characterDrop, zNetScene);
            var randomAnimation = renegadeVikingT7Melee.AddComponent<RandomAnimation>();
            // A single integer animator parameter, "idle", gets one of 5 values every 3 seconds.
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
            renegadeVikingT7Melee.AddComponent<EquipmentAdjustment>(); 
            // Registration comes last, after every component has been set up.
            Helper.AddClonedObject(zNetScene, renegadeVikingT7Melee, true);
        }
        /// <summary>
        /// Sets identity, movement, effects, fire and smoke tolerance, health, resistances,
        /// heat/lava values and two armour sets.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "$brv_renegadeashlandsmelee";
            humanoid.m_group = "T7VikingsMelee";
            // Uses the Demon faction and sets no boss fields, unlike the overlord's Boss faction.
            humanoid.m_faction = Character.Faction.Demon;
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1.6f;
            // Base speed is 4, run speed 7 and acceleration 0.8, all faster than the overlord's 2,
            // 5 and 0.6.
            humanoid.m_speed = 4f;
            humanoid.m_turnSpeed = 300f;
            humanoid.m_runSpeed = 7f;
            humanoid.m_runTurnSpeed = 300f;
            humanoid.m_acceleration = 0.8f;
            humanoid.m_jumpForce = 8f;
            humanoid.m_jumpForceForward = 2f;
            humanoid.m_jumpForceTiredFactor = 0.6f;
            humanoid.m_canSwim = true;
            // Swim depth is 1.5, against the overlord's 1.
            humanoid.m_swimDepth = 1.5f;
            humanoid.m_swimSpeed = 2f;
            humanoid.m_swimTurnSpeed = 100f;
            humanoid.m_swimAcceleration = 0.05f;
            humanoid.m_groundTilt = Character.GroundTiltType.None;
            humanoid.m_groundTiltSpeed = 50f;
            // The EyePos child comes from the Player model and is found by a depth-first search.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos", Utils.IterativeSearchType.DepthFirst);
            // The hit, crit, backstab and death effects match the overlord's, all with variant -1.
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
            // Tolerates fire and smoke as well as water, where the overlord tolerates only water.
            humanoid.m_tolerateFire = true;
            humanoid.m_tolerateSmoke = true;

            // The closure writes new config values onto this prefab's Humanoid; instances created
            // earlier keep their own value, and the line after it sets the startup value.
            ConfigData._renegadeTier7MeleeHealth.SettingChanged += delegate
            {
                humanoid.m_health = ConfigData._renegadeTier7MeleeHealth.Value;
            };
            humanoid.m_health = ConfigData._renegadeTier7MeleeHealth.Value;
            // Chop and pickaxe use Ignore here rather than the overlord's Immune; fire is
            // VeryResistant, and poison and spirit are Immune.
            humanoid.m_damageModifiers = new HitData.DamageModifiers()
            {
                m_blunt = HitData.DamageModifier.Normal,
                m_slash = HitData.DamageModifier.Normal,
                m_pierce = HitData.DamageModifier.Normal,
                m_chop = HitData.DamageModifier.Ignore,
                m_pickaxe = HitData.DamageModifier.Ignore,
                m_fire = HitData.DamageModifier.VeryResistant,
                m_frost = HitData.DamageModifier.Normal,
                m_lightning = HitData.DamageModifier.Normal,
                m_poison = HitData.DamageModifier.Immune,
                m_spirit = HitData.DamageModifier.Immune
            };
            humanoid.m_staggerWhenBlocked = true;
            // Set to 0.4, where the overlord uses 0.
            humanoid.m_staggerDamageFactor = 0.4f;
            // Heat and lava tuning for this character. Lava damage goes from a first value of 10
            // to a full value of 100 on a 0.2 tick interval, and the first-damage threshold is
            // 0.7.
            humanoid.m_heatBuildupBase = 1.5f;
            humanoid.m_heatCooldownBase = 1f;
            humanoid.m_heatBuildupWater = 2f;
            humanoid.m_heatWaterTouchMultiplier = 0.2f;
            humanoid.m_lavaDamageTickInterval = 0.2f;
            humanoid.m_heatLevelFirstDamageThreshold = 0.7f;
            humanoid.m_lavaFirstDamage = 10f;
            humanoid.m_lavaFullDamage = 100f;
            humanoid.m_lavaAirDamageHeight = 3f;
            humanoid.m_dayHeatGainRunning = 0.2f;
            // This is the only negative value in the block (-0.05), against 0.2 for running.
            humanoid.m_dayHeatGainStill = -0.05f;
            humanoid.m_dayHeatEquipmentStop = 0.50f;
            humanoid.m_lavaSlowMax = 0.5f;
            humanoid.m_lavaSlowHeight = 0.8f;



            // Each set holds a helmet, chest, legs and cape, so a copy gets one complete outfit of
            // the two and pieces from the two sets are not mixed.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[]
                    {
                        //Helmets
                        ObjectDB.instance.GetItemPrefab("HelmetAshlandsMediumHood"),
                        //Chests
                        ObjectDB.instance.GetItemPrefab("ArmorAshlandsMediumChest"),
                        //Greaves
                        ObjectDB.instance.GetItemPrefab("ArmorAshlandsMediumlegs"),
                        //Capes
                        ObjectDB.instance.GetItemPrefab("CapeAsksvin")
                    }
                },
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[]
                    {
                        //Helmets
                        ObjectDB.instance.GetItemPrefab("HelmetFlametal"),
                        //Chests
                        ObjectDB.instance.GetItemPrefab("ArmorFlametalChest"),
                        //Greaves
                        ObjectDB.instance.GetItemPrefab("ArmorFlametalLegs"),
                        //Capes
                        ObjectDB.instance.GetItemPrefab("CapeAsh")
                    }
                },
            };

        }
        /// <summary>
        /// Same view, hearing, idle and alert sounds as the overlord. It differs in its alert range
        /// of 20 and the Humanoid path agent, and in fleeing when hurt by a target it cannot reach.
        /// It also circulates while charging and avoids lava and flees from it.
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
            monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
            monsterAI.m_moveMinAngle = 90f;	
            monsterAI.m_smoothMovement = true;
            monsterAI.m_serpentMovement = false;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_jumpInterval = 0f;
            monsterAI.m_randomCircleInterval = 2f;
            monsterAI.m_randomMoveInterval = 10f;
            monsterAI.m_randomMoveRange = 10f;
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            // Alert range is 20, against 9999 for the overlord; hearing stays at 9999.
            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            // A value of 0 sets no health fraction at which to flee, so only the
            // unreachable-target case above enables fleeing.
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = true;
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_aggravatable = false;
            monsterAI.m_attackPlayerObjects = true;
            // Set to 5, against the overlord's 4.
            monsterAI.m_privateAreaTriggerTreshold = 5;
            monsterAI.m_maxChaseDistance = 0;
            monsterAI.m_minAttackInterval = 0f;
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
            monsterAI.m_avoidWater = true;
            // The lava settings go together with the Humanoid heat and lava values set in
            // SetHumanoid.
            monsterAI.m_avoidLava = true;
            monsterAI.m_fleeInLava = true;
        }
        /// <summary>
        /// Passes four config values to SetDropList, read once when Init runs.
        /// </summary>
        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            Helper.SetDropList(characterDrop, zNetScene, ConfigData._renegadeT7MeleeCDrop1.Value, ConfigData._renegadeT7MeleeCDrop2.Value,
                ConfigData._renegadeT7MeleeCDrop3.Value, ConfigData._renegadeT7MeleeCDrop4.Value);
        }
    }
}
