/*
 * Builds the networked prefab "BLV_NeutralVikings" from the game's Player prefab and registers it
 * with the scene. Init clones Player and strips the player-only components. It then adds a
 * Humanoid, a MonsterAI, a Tameable and an NpcTalk, configured through the private Set and Setup
 * helpers, along with several of the mod's own components. Last, it hands the finished clone to
 * Helper.AddClonedObject. The helpers only write fields on the component passed to them. The one
 * thing they share is the Humanoid, which SetupNpcTalk reads for its name, so SetHumanoid must run
 * before it.
 */
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData
{
    public static class NeutralVikings
    {
        /// <summary>
        /// Every prefab lookup by name goes through zNetScene, and the food list goes through
        /// ObjectDB.instance, so both must be loaded before this runs. Every step below writes to
        /// the same cloned prefab.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            // The clone brings along Player's model, its EyePos child, its ZNetView and its sync
            // components, which later lines fetch with GetComponent rather than add.
            var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_NeutralVikings");
            // Passing false to SetParent keeps the clone's local position, rotation and scale
            // instead of adjusting them to preserve its world pose under the container.
            prefab.transform.SetParent(Plugin._PrefabContainer.transform, false);
        
            // The Player component and its controller, Talker and Skills are removed first, so the
            // Humanoid added next is the character component that MonsterAI drives.
            Helper.RemoveComponent(prefab, typeof(PlayerController));
            Helper.RemoveComponent(prefab, typeof(Player));
            Helper.RemoveComponent(prefab, typeof(Talker));
            Helper.RemoveComponent(prefab, typeof(Skills));

            var humanoid = prefab.AddComponent<Humanoid>();
            SetHumanoid(humanoid, zNetScene);

            SetMonsterAI(prefab.AddComponent<MonsterAI>(), zNetScene);

            // These components come from the Player clone and are only reconfigured here. The
            // object is persistent and not distant, and it syncs position and rotation but not
            // scale, body velocity or character parent.
            var nview = prefab.GetComponent<ZNetView>();
            nview.m_persistent = true;
            nview.m_distant = false;
            nview.m_type = ZDO.ObjectType.Default;
            nview.m_syncInitialScale = false;

            var zsync = prefab.GetComponent<ZSyncTransform>();
            zsync.m_syncPosition = true;
            zsync.m_syncRotation = true;
            zsync.m_syncScale = false;
            zsync.m_syncBodyVelocity = false;
            zsync.m_characterParentSync = false;

            prefab.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;

            // RenegadeSetup, TamedFix and EquipmentAdjustment are the mod's own components and are
            // added without setting any of their fields here.
            prefab.AddComponent<RenegadeSetup>();

            SetupTameable(prefab.AddComponent<Tameable>(), zNetScene);

            SetupNpcTalk(prefab.AddComponent<NpcTalk>(), humanoid);

            prefab.AddComponent<TamedFix>();

            // The animator value "idle" gets five variants on a 3 second interval, set as a whole
            // number because m_floatValue is false.
            prefab.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>
            {
                new()
                {
                    m_name = "idle",
                    m_values = 5,
                    m_interval = 3f,
                    m_floatValue = false,
                    m_floatTransition = 1f,
                },
            };

            prefab.AddComponent<EquipmentAdjustment>();

            // Registration comes last so everything configured above is already on the prefab when
            // the scene receives it.
            Helper.AddClonedObject(zNetScene, prefab, true);
        }

        /// <summary>
        /// Sets movement, swimming, effects, health and damage values. It does not set m_name, so
        /// the name SetupNpcTalk copies is whatever the new Humanoid holds at that point.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_group = "NeutralVikings";
            humanoid.m_faction = Character.Faction.Dverger;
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
            // m_eye points at the EyePos child inherited from the Player clone.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
            humanoid.m_hitEffects.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("vfx_player_hit"),
                        m_enabled = true,
                        m_variant = -1,
                    },
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("sfx_hit"),
                        m_enabled = true,
                        m_variant = -1,
                    },
                };

            humanoid.m_critHitEffects.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("fx_crit"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };

            humanoid.m_backstabHitEffects.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("fx_backstab"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };

            // Besides the player death effect, death spawns the mod's BLV_VikingRagdoll prefab.
            // That prefab is looked up here by name, so it must already be in the scene.
            humanoid.m_deathEffects.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("vfx_player_death"),
                        m_enabled = true,
                        m_variant = -1,
                    },
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("BLV_VikingRagdoll"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };

            humanoid.m_tolerateWater = true;

            // The handler captures this prefab's Humanoid, so each later change of the config
            // value rewrites the prefab's health. The assignment after it sets the starting value,
            // because the handler only fires on a change.
            ConfigData._neutralHealth.SettingChanged += (a, b) =>
            {
                humanoid.m_health = ConfigData._neutralHealth.Value;
            };
            humanoid.m_health = ConfigData._neutralHealth.Value;

            // Chop, pickaxe and spirit hits are Immune, while blunt, slash, pierce, fire, frost
            // and lightning apply normally. m_poison is not listed and keeps the struct's default.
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
                m_spirit = HitData.DamageModifier.Immune,
            };

            humanoid.m_staggerWhenBlocked = true;
            humanoid.m_staggerDamageFactor = 0.4f;
            humanoid.m_consumeItemEffects.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("sfx_creature_consume"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };
        }

        /// <summary>
        /// Sets how the AI perceives, moves and fights. It hears out to 9999 units but sees only 40
        /// units in a 90 degree cone, has player hunting and attacks on player objects turned off,
        /// and looks for food from Plugin.VikingsFood.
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
                        m_variant = -1,
                    }
                };

            monsterAI.m_idleSound.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
                        m_enabled = true,
                        m_variant = 0,
                    }
                };

            monsterAI.m_idleSoundInterval = 10f;
            monsterAI.m_idleSoundChance = 0.5f;
            monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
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

            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = false;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;

            // When the food list is empty, m_consumeItems keeps the MonsterAI default instead of
            // being replaced with an empty list. Each name is looked up twice: once to drop names
            // ObjectDB does not know, and once to fetch its ItemDrop. For example, three names
            // with one misspelled yield two consume items.
            if (Plugin.VikingsFood.Count != 0)
            {
                monsterAI.m_consumeItems = new List<ItemDrop>();

                foreach (var itemDrop in Plugin.VikingsFood.Where(name => ObjectDB.instance.GetItemPrefab(name) != null)
                             .Select(name => ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>()))
                {
                    monsterAI.m_consumeItems.Add(itemDrop);
                }
            }
            
            // The food search reaches 20 units and repeats every 10 seconds, and eating needs the
            // item within 1.4 units.
            monsterAI.m_consumeRange = 1.4f;
            monsterAI.m_consumeSearchRange = 20f;
            monsterAI.m_consumeSearchInterval = 10f;
        }

        /// <summary>
        /// Makes the viking commandable, with its unsummon distance and logout unsummon delay both
        /// set to 0.
        /// </summary>
        private static void SetupTameable(Tameable tameable, ZNetScene zNetScene)
        {
            tameable.m_fedDuration = 600f; // one piece of food feeds the vikings for 10 minutes
            tameable.m_tamingTime = 1800f; // 30 minutes 
            tameable.m_tamedEffect.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("fx_creature_tamed"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };

            tameable.m_sootheEffect.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("vfx_creature_soothed"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };

            tameable.m_petEffect.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"),
                        m_enabled = true,
                        m_variant = 0,
                    }
                };

            tameable.m_commandable = true;
            tameable.m_unsummonDistance = 0f;
            tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
        }

        /// <summary>
        /// Builds the random speech from ten localization keys. The greet and bye ranges are 0,
        /// while random talk has a 30 second interval and a 0.75 chance, within 20 units.
        /// </summary>
        private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
        {
            var talk = new List<string>
            {
                "$blv_neutralrandomtalk1",
                "$blv_neutralrandomtalk2",
                "$blv_neutralrandomtalk3",
                "$blv_neutralrandomtalk4",
                "$blv_neutralrandomtalk5",
                "$blv_neutralrandomtalk6",
                "$blv_neutralrandomtalk7",
                "$blv_neutralrandomtalk8",
                "$blv_neutralrandomtalk9",
                "$blv_neutralrandomtalk10",
            };

            // The name is read from the Humanoid at this moment, so giving the Humanoid a
            // different name later does not change this field.
            npcTalk.m_name = character.m_name;
            npcTalk.m_maxRange = 20f;
            npcTalk.m_greetRange = 0f;
            npcTalk.m_byeRange = 0f;
            npcTalk.m_offset = 2.2f;
            npcTalk.m_minTalkInterval = 3f;
            npcTalk.m_hideDialogDelay = 9f;
            npcTalk.m_randomTalkInterval = 30f;
            npcTalk.m_randomTalkChance = 0.75f;
            npcTalk.m_randomTalk = talk;
        }
    }
}
