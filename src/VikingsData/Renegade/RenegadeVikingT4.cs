/*
 * Builds the tier-4 renegade enemy as a network prefab cloned from the game's Player prefab. Init
 * strips the clone's player-only components and adds a Humanoid body and a MonsterAI brain, each
 * configured by its own private setter. It then tunes the networking components inherited from
 * Player and attaches drops, a random idle animation and the mod's own components. Last, it passes
 * the finished object to AddClonedObject. ObjectDB.instance must already exist when Init runs,
 * because SetHumanoid looks up armour prefabs in it. Health follows its config entry when the
 * setting changes, but the drop list is read only once.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;

namespace RenegadeVikings.VikingsData.Renegade
{
    /// <summary>
    /// Holds no state of its own. The tier-specific values (display key, group, health entry,
    /// armour sets, drop entries) sit in the private setters, and the T5 and T6Magic classes repeat
    /// the same layout.
    /// </summary>
    public static class RenegadeVikingT4
    {
        /// <summary>
        /// Expects a ZNetScene whose prefab table already holds Player and every effect prefab
        /// named in the setters, because each of them is fetched by name from it.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            // The clone is named BLV_RenegadeVikingT4, which keeps it apart from the T5 and
            // T6Magic clones made from the same Player source.
            GameObject RenegadeVikingT4 = RenegadeVikings.Utilities.Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingT4");
            // Passing false as worldPositionStays keeps the clone's local position, rotation and
            // scale unchanged under the container, instead of adjusting them to preserve world
            // placement.
            RenegadeVikingT4.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // The four player-side components go to RemoveComponent before anything new is added.
            // Player is itself a Humanoid subclass in the game, so keeping it would leave two
            // Character-derived components once a plain Humanoid is added.
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT4, typeof(PlayerController));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT4, typeof(Player));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT4, typeof(Talker));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT4, typeof(Skills));

            // Humanoid is configured before MonsterAI is added, so the Character that the AI
            // drives is already on the object when the AI component arrives.
            SetHumanoid(RenegadeVikingT4.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(RenegadeVikingT4.AddComponent<MonsterAI>(), zNetScene);

            //Setup ZNetView
            ZNetView zNetView = RenegadeVikingT4.GetComponent<ZNetView>();
            // ZNetView, ZSyncTransform and ZSyncAnimation are reused from the Player clone rather
            // than added. If the source lacked one, GetComponent would return null and these
            // assignments would throw. m_persistent keeps the object's state saved with the world,
            // and m_distant false keeps it out of long-range loading.
            zNetView.m_persistent = true;
            zNetView.m_distant = false;
            zNetView.m_type = ZDO.ObjectType.Default;
            zNetView.m_syncInitialScale = false;

            //Setup ZSyncTransform
            ZSyncTransform zSync = RenegadeVikingT4.GetComponent<ZSyncTransform>();
            // Only position and rotation are replicated. Scale sync stays off here, matching
            // m_syncInitialScale on the ZNetView.
            zSync.m_syncPosition = true;
            zSync.m_syncRotation = true;
            zSync.m_syncScale = false;
            zSync.m_syncBodyVelocity = false;
            zSync.m_characterParentSync = false;

            //Setup ZSyncAnimation
            ZSyncAnimation zSyncAnimation = RenegadeVikingT4.GetComponent<ZSyncAnimation>();
            zSyncAnimation.m_smoothCharacterSpeeds = true;

            //Setup Renegade
            RenegadeVikingT4.AddComponent<RenegadeSetup>();

            //Setup CharacterDrop
            SetupDropList(RenegadeVikingT4.AddComponent<CharacterDrop>(), zNetScene);

            //Setup RandomAnimation
            var randomAnimation = RenegadeVikingT4.AddComponent<RandomAnimation>();
            // Drives one animator parameter, idle, with a randomly chosen value out of 5 every 3
            // seconds. Because m_floatValue is false the value is written as an integer, so
            // m_floatTransition has no effect.
            randomAnimation.m_values = new List<RandomAnimation.RandomValue>() { new RandomAnimation.RandomValue() { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1f } };

            RenegadeVikingT4.AddComponent<EquipmentAdjustment>();

            // Runs only after every component above is configured, so AddClonedObject receives the
            // finished object.
            RenegadeVikings.Utilities.Helper.AddClonedObject(zNetScene, RenegadeVikingT4, true);
        }

        /// <summary>
        /// Fills the Humanoid with fixed movement, effect and armour values, and with health from
        /// the tier-4 config entry. zNetScene supplies the effect prefabs by name.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            // The leading $ marks a localization key that the game's localization replaces with
            // the displayed name.
            humanoid.m_name = "$blv_renegademountains";
            // The game's AI does not treat characters that share a non-empty m_group as enemies,
            // so tier-4 renegades stay on one side. T5 and T6Magic use different group strings.
            humanoid.m_group = "T4Vikings";
            // Demon is a hostile faction, so players are treated as enemies.
            humanoid.m_faction = Character.Faction.Demon;
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1.6f;
            humanoid.m_speed = 4f;
            humanoid.m_turnSpeed = 300f;
            // The run speed of 7 is about 4.4 times the walk speed of 1.6.
            humanoid.m_runSpeed = 7f;
            humanoid.m_runTurnSpeed = 300f;
            humanoid.m_acceleration = 0.8f;
            humanoid.m_jumpForce = 8f;
            humanoid.m_jumpForceForward = 2f;
            // When tired, jump force is scaled by this factor: 8 × 0.6 = 4.8.
            humanoid.m_jumpForceTiredFactor = 0.6f;
            // Swimming is allowed here, while MonsterAI's m_avoidWater still steers its paths away
            // from water.
            humanoid.m_canSwim = true;
            humanoid.m_swimDepth = 1.5f;
            humanoid.m_swimSpeed = 2f;
            humanoid.m_swimTurnSpeed = 100f;
            humanoid.m_swimAcceleration = 0.05f;
            humanoid.m_groundTilt = Character.GroundTiltType.None;
            humanoid.m_groundTiltSpeed = 50f;
            // Looks up a descendant named EyePos in the cloned Player hierarchy; the AI measures
            // sight from it. If no such child exists, m_eye ends up null.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
            // Entries with m_variant -1 play whichever variant a hit requests, so each hit spawns
            // both the visual and the sound prefab.
            humanoid.m_hitEffects.m_effectPrefabs = new EffectList.EffectData[]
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
            // Critical and backstab hits have separate effect lists, each with a single prefab.
            humanoid.m_critHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1 }
            };
            humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1 }
            };
            humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1 },
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1 }
            };
            // With m_tolerateWater true, standing or swimming in water does not damage this
            // character.
            humanoid.m_tolerateWater = true;
            // The delegate captures this prefab's Humanoid, so changing the tier-4 health setting
            // while the game runs rewrites m_health on the prefab itself.
            ConfigData._renegadeTier4Health.SettingChanged += delegate (object a, EventArgs b)
            {
                humanoid.m_health = ConfigData._renegadeTier4Health.Value;
            };
            // SettingChanged fires only on later changes, so the current value is applied here
            // once. For example, a setting of 1200 gives the prefab 1200 health until the setting
            // changes.
            humanoid.m_health = ConfigData._renegadeTier4Health.Value;
            // Immune cancels a damage type entirely, so chop, pickaxe and spirit damage do
            // nothing. m_poison is not listed and keeps the struct's default value.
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
            // Having an attack blocked staggers this character. Damage taken also builds toward a
            // stagger at m_staggerDamageFactor times max health, e.g. 0.4 × 1000 = 400 for a
            // health setting of 1000.
            humanoid.m_staggerWhenBlocked = true;
            humanoid.m_staggerDamageFactor = 0.4f;
            // The Humanoid picks one of these sets at random for each spawned copy: either the set
            // led by HelmetDrake or the Fenring set. Both sets include CapeWolf. ObjectDB.instance
            // must be set before Init runs, or these lookups throw.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[] {
                        ObjectDB.instance.GetItemPrefab("HelmetDrake"), ObjectDB.instance.GetItemPrefab("ArmorWolfChest"), ObjectDB.instance.GetItemPrefab("ArmorWolfLegs"), ObjectDB.instance.GetItemPrefab("CapeWolf")
                        }
                },
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[] {
                        ObjectDB.instance.GetItemPrefab("HelmetFenring"), ObjectDB.instance.GetItemPrefab("ArmorFenringChest"), ObjectDB.instance.GetItemPrefab("ArmorFenringLegs"), ObjectDB.instance.GetItemPrefab("CapeWolf")
                        }
                }
            };
        }

        /// <summary>
        /// Sets the AI's sight, hearing, voice lines, wandering and combat values, all fixed.
        /// zNetScene is used only for the two voice effect prefabs.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {

            //Infos setup from BaseAI
            monsterAI.m_viewRange = 40f;
            // A hearing range of 9999 against a 40 view range means distance almost never stops
            // the AI from hearing. Sight is further limited to the 90-degree view angle.
            monsterAI.m_viewAngle = 90;
            monsterAI.m_hearRange = 9999f;
            monsterAI.m_mistVision = false;
            monsterAI.m_alertedEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                            new EffectList.EffectData
                            {
                                m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"),
                                m_enabled = true,
                                m_variant = -1
                            }
            };
            monsterAI.m_idleSound.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
                    m_enabled = true,
                    m_variant = 0
                }
            };
            // Every 10 seconds the idle voice has a 0.5 chance to play, about one line per 20
            // seconds on average.
            monsterAI.m_idleSoundInterval = 10f;
            monsterAI.m_idleSoundChance = 0.5f;
            monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
            // If the wanted direction differs from its facing by more than 90 degrees, the AI
            // turns before moving forward.
            monsterAI.m_moveMinAngle = 90f;
            monsterAI.m_smoothMovement = true;
            monsterAI.m_serpentMovement = false;
            // A jump interval of 0 turns off the AI's periodic jumps.
            monsterAI.m_jumpInterval = 0f;
            monsterAI.m_randomCircleInterval = 2f;
            // While idle, it picks a new random destination within 10 every 10 seconds.
            monsterAI.m_randomMoveInterval = 10f;
            monsterAI.m_randomMoveRange = 10f;
            // Fire is neither avoided nor feared, while water is avoided in pathing even though
            // the body can swim.
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = false;

            //Infos setup from MonsterAI
            monsterAI.m_alertRange = 20f;
            // Alert range is set to 20, half the 40 view range. If hurt while its target is
            // unreachable, the AI flees instead of standing still.
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            // A low-health flee threshold of 0 is never crossed, so it does not flee at low
            // health.
            monsterAI.m_fleeIfLowHealth = 0f;
            // With this true, the 5-second circle pattern below also applies while it charges its
            // target.
            monsterAI.m_circulateWhileCharging = true;
            // It does not go hunting for players on its own, but it does attack player-built
            // objects.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            // Interception aims between 0 and 2 seconds ahead of a moving target.
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            // Every 5 seconds it may circle its target for 2 seconds at a distance of 5.
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
        }

        /// <summary>
        /// Reads the four tier-4 drop entries once, at Init. Unlike health, there is no
        /// SettingChanged handler here, so later edits reach this prefab's CharacterDrop only if
        /// Init runs again.
        /// </summary>
        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            Helper.SetDropList(characterDrop, zNetScene, ConfigData._renegadeT4CDrop1.Value, ConfigData._renegadeT4CDrop2.Value, ConfigData._renegadeT4CDrop3.Value, ConfigData._renegadeT4CDrop4.Value);
        }
    }
}
