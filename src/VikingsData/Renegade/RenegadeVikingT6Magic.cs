/*
 * Builds the tier-6 magic renegade enemy prefab from a clone of the game's Player prefab, using
 * the same steps as the tier-4 and tier-5 classes. Init removes player-only components, adds a
 * Humanoid and a MonsterAI configured by the private setters, tunes the inherited sync components,
 * and adds drops, idle animation and the mod's components before calling AddClonedObject. This
 * tier equips a single mage armour set and, unlike the other two, does not circle while charging.
 * ObjectDB.instance must be available before Init runs.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using static HitData;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;

namespace RenegadeVikings.VikingsData.Renegade
{
    /// <summary>
    /// Stateless holder whose tier-6 magic values live in the private setters called by Init.
    /// </summary>
    public static class RenegadeVikingT6Magic
    {
        /// <summary>
        /// Requires a ZNetScene that already contains Player and every effect prefab named below,
        /// because all of them are fetched by name.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            // BLV_RenegadeVikingT6Magic is the name that separates this clone from the other tiers
            // built from Player.
            GameObject RenegadeVikingT6Magic = RenegadeVikings.Utilities.Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingT6Magic");
            // Passing false keeps the clone's local transform values unchanged under the
            // container.
            RenegadeVikingT6Magic.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // Player derives from Humanoid in the game. Handing it to RemoveComponent before
            // adding a plain Humanoid avoids two Character-derived components on the object.
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT6Magic, typeof(PlayerController));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT6Magic, typeof(Player));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT6Magic, typeof(Talker));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT6Magic, typeof(Skills));

            // The Humanoid is added and configured before MonsterAI, so the AI's Character is in
            // place first.
            SetHumanoid(RenegadeVikingT6Magic.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(RenegadeVikingT6Magic.AddComponent<MonsterAI>(), zNetScene);

            //Setup ZNetView
            ZNetView zNetView = RenegadeVikingT6Magic.GetComponent<ZNetView>();
            // The sync components are inherited from the Player clone. If one were absent,
            // GetComponent would give null and these assignments would throw. The object persists
            // in the world save and is excluded from long-range loading.
            zNetView.m_persistent = true;
            zNetView.m_distant = false;
            zNetView.m_type = ZDO.ObjectType.Default;
            zNetView.m_syncInitialScale = false;

            //Setup ZSyncTransform
            ZSyncTransform zSync = RenegadeVikingT6Magic.GetComponent<ZSyncTransform>();
            // Position and rotation are replicated; scale, body velocity and parent syncing are
            // not.
            zSync.m_syncPosition = true;
            zSync.m_syncRotation = true;
            zSync.m_syncScale = false;
            zSync.m_syncBodyVelocity = false;
            zSync.m_characterParentSync = false;

            //Setup ZSyncAnimation
            ZSyncAnimation zSyncAnimation = RenegadeVikingT6Magic.GetComponent<ZSyncAnimation>();
            zSyncAnimation.m_smoothCharacterSpeeds = true;

            //Setup Renegade
            RenegadeVikingT6Magic.AddComponent<RenegadeSetup>();

            //Setup CharacterDrop
            SetupDropList(RenegadeVikingT6Magic.AddComponent<CharacterDrop>(), zNetScene);

            //Setup RandomAnimation
            var randomAnimation = RenegadeVikingT6Magic.AddComponent<RandomAnimation>();
            // The idle animator parameter receives a random integer out of 5 every 3 seconds.
            // m_floatTransition does nothing while m_floatValue is false.
            randomAnimation.m_values = new List<RandomAnimation.RandomValue>() { new RandomAnimation.RandomValue() { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1f } };

            RenegadeVikingT6Magic.AddComponent<EquipmentAdjustment>();

            // Comes after all configuration, so AddClonedObject gets the finished prefab.
            RenegadeVikings.Utilities.Helper.AddClonedObject(zNetScene, RenegadeVikingT6Magic, true);
        }

        /// <summary>
        /// Sets fixed tier-6 magic movement, effects and armour, with health read from its config
        /// entry.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            // The $ marks a localization key for the displayed name.
            humanoid.m_name = "$blv_renegademistlandsmagic";
            // The game's AI does not treat characters that share the non-empty group
            // T6VikingsMagic as enemies of one another.
            humanoid.m_group = "T6VikingsMagic";
            // Demon is a hostile faction, so players are targets.
            humanoid.m_faction = Character.Faction.Demon;
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1.6f;
            humanoid.m_speed = 4f;
            humanoid.m_turnSpeed = 300f;
            humanoid.m_runSpeed = 7f;
            humanoid.m_runTurnSpeed = 300f;
            humanoid.m_acceleration = 0.8f;
            humanoid.m_jumpForce = 8f;
            humanoid.m_jumpForceForward = 2f;
            // When tired, the jump force of 8 is scaled by 0.6 to 4.8.
            humanoid.m_jumpForceTiredFactor = 0.6f;
            humanoid.m_canSwim = true;
            humanoid.m_swimDepth = 1.5f;
            humanoid.m_swimSpeed = 2f;
            humanoid.m_swimTurnSpeed = 100f;
            humanoid.m_swimAcceleration = 0.05f;
            humanoid.m_groundTilt = Character.GroundTiltType.None;
            humanoid.m_groundTiltSpeed = 50f;
            // Sight is taken from the EyePos child. A missing child leaves m_eye null.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
            // With m_variant -1 each entry plays for any requested variant, so both hit effects
            // fire together.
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
            humanoid.m_critHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1 }
            };
            humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1 }
            };
            // Death plays the ghost death visual and sound.
            humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1 },
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1 }
            };
            // Water does not damage this character.
            humanoid.m_tolerateWater = true;
            // The handler captures this prefab's Humanoid, so changing the tier-6 magic health
            // setting at runtime rewrites the prefab's m_health.
            ConfigData._renegadeTier6MagicHealth.SettingChanged += delegate (object a, EventArgs b)
            {
                humanoid.m_health = ConfigData._renegadeTier6MagicHealth.Value;
            };
            // Applies the current value now, because the handler fires only on later changes. For
            // example, a setting of 1800 gives the prefab 1800 health.
            humanoid.m_health = ConfigData._renegadeTier6MagicHealth.Value;
            // Immune cancels chop, pickaxe and spirit damage. m_poison is left out and keeps the
            // struct's default value.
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
            // A blocked attack staggers it, and so does damage reaching 0.4 × max health, e.g. 720
            // for a health setting of 1800.
            humanoid.m_staggerWhenBlocked = true;
            humanoid.m_staggerDamageFactor = 0.4f;
            // Only one set is listed, so the random pick always gives the mage set with
            // CapeFeather. ObjectDB.instance must be set before Init runs, or these calls throw.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[] { ObjectDB.instance.GetItemPrefab("HelmetMage"), ObjectDB.instance.GetItemPrefab("ArmorMageChest"),  ObjectDB.instance.GetItemPrefab("ArmorMageLegs"), ObjectDB.instance.GetItemPrefab("CapeFeather")}
                },
            };
        }
        /// <summary>
        /// Fixed AI values for sight, hearing, voice, wandering and combat. zNetScene is used only
        /// for the two voice prefabs.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {

            //Infos setup from BaseAI
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90;
            // A hearing range of 9999 dwarfs the 40 view range, so distance rarely blocks hearing,
            // while sight stays within the 90-degree view angle.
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
            // A 0.5 chance every 10 seconds gives about one idle line per 20 seconds.
            monsterAI.m_idleSoundInterval = 10f;
            monsterAI.m_idleSoundChance = 0.5f;
            // Paths are planned for a humanoid agent.
            monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
            // A direction change of more than 90 degrees makes it turn before moving forward.
            monsterAI.m_moveMinAngle = 90f;
            monsterAI.m_smoothMovement = true;
            monsterAI.m_serpentMovement = false;
            // A jump interval of 0 disables periodic jumping.
            monsterAI.m_jumpInterval = 0f;
            monsterAI.m_randomCircleInterval = 2f;
            // While idle, it picks a new random destination within 10 every 10 seconds.
            monsterAI.m_randomMoveInterval = 10f;
            monsterAI.m_randomMoveRange = 10f;
            // Fire is neither avoided nor feared, while water is avoided in pathing.
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = false;

            //Infos setup from MonsterAI
            monsterAI.m_alertRange = 20f;
            // Alert range is 20, half the view range. When hurt and unable to reach its target, it
            // flees.
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            // A 0 low-health threshold is never crossed, so it never flees because of low health.
            monsterAI.m_fleeIfLowHealth = 0f;
            // False here, unlike tier 4 and tier 5, so the circle pattern below is not used while
            // it charges.
            monsterAI.m_circulateWhileCharging = false;
            // It does not hunt players by itself, but it attacks player-built objects.
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = true;
            monsterAI.m_privateAreaTriggerTreshold = 5;
            // Interception leads a moving target by 0 to 2 seconds. Every 5 seconds it may circle
            // the target for 2 seconds at a distance of 5.
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
        }

        /// <summary>
        /// Reads the four tier-6 magic drop entries once at Init. Because no SettingChanged handler
        /// is attached, later edits reach the CharacterDrop only if Init runs again.
        /// </summary>
        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            Helper.SetDropList(characterDrop, zNetScene, ConfigData._renegadeT6MagicCDrop1.Value, ConfigData._renegadeT6MagicCDrop2.Value, ConfigData._renegadeT6MagicCDrop3.Value, ConfigData._renegadeT6MagicCDrop4.Value);
        }
    }
}
