/*
 * Builds the tier-5 renegade enemy prefab from a clone of the game's Player prefab, following the
 * same steps as the tier-4 class. Those steps are: remove player-only components, add and
 * configure a Humanoid and a MonsterAI, tune the inherited network sync components, and add drops,
 * idle animation and the mod's components. The object then goes to AddClonedObject. Besides its
 * own name, group, health and drop entries, this tier lists a single armour set, so every copy
 * gets the same gear. ObjectDB.instance must be ready before Init runs.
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
    /// Holds no state; the tier-5 values live in the private setters called from Init.
    /// </summary>
    public static class RenegadeVikingT5
    {
        /// <summary>
        /// Needs a ZNetScene that already holds Player and all effect prefabs named below, since
        /// each is fetched from it by name.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            // The name BLV_RenegadeVikingT5 separates this clone from the other tiers made from
            // the same Player source.
            GameObject RenegadeVikingT5 = RenegadeVikings.Utilities.Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingT5");
            // Passing false keeps the clone's local transform values as they are under the
            // container.
            RenegadeVikingT5.transform.SetParent(Plugin._PrefabContainer.transform, false);
            // Player is a Humanoid subclass in the game. Passing it to RemoveComponent before a
            // plain Humanoid is added avoids two Character-derived components on one object.
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT5, typeof(PlayerController));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT5, typeof(Player));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT5, typeof(Talker));
            RenegadeVikings.Utilities.Helper.RemoveComponent(RenegadeVikingT5, typeof(Skills));

            // The body is set up before the AI is attached, so MonsterAI finds its Character
            // already present.
            SetHumanoid(RenegadeVikingT5.AddComponent<Humanoid>(), zNetScene);
            SetMonsterAI(RenegadeVikingT5.AddComponent<MonsterAI>(), zNetScene);

            //Setup ZNetView
            ZNetView zNetView = RenegadeVikingT5.GetComponent<ZNetView>();
            // These sync components come from the Player clone, not from AddComponent. A missing
            // one would make GetComponent return null and these lines throw. The saved state
            // persists with the world, and the object is not loaded at long range.
            zNetView.m_persistent = true;
            zNetView.m_distant = false;
            zNetView.m_type = ZDO.ObjectType.Default;
            zNetView.m_syncInitialScale = false;

            //Setup ZSyncTransform
            ZSyncTransform zSync = RenegadeVikingT5.GetComponent<ZSyncTransform>();
            // Only position and rotation are replicated between clients.
            zSync.m_syncPosition = true;
            zSync.m_syncRotation = true;
            zSync.m_syncScale = false;
            zSync.m_syncBodyVelocity = false;
            zSync.m_characterParentSync = false;

            //Setup ZSyncAnimation
            ZSyncAnimation zSyncAnimation = RenegadeVikingT5.GetComponent<ZSyncAnimation>();
            zSyncAnimation.m_smoothCharacterSpeeds = true;

            //Setup Renegade
            RenegadeVikingT5.AddComponent<RenegadeSetup>();

            //Setup CharacterDrop
            SetupDropList(RenegadeVikingT5.AddComponent<CharacterDrop>(), zNetScene);

            //Setup RandomAnimation
            var randomAnimation = RenegadeVikingT5.AddComponent<RandomAnimation>();
            // Every 3 seconds the idle animator parameter gets a random integer out of 5 values.
            // m_floatTransition is unused because m_floatValue is false.
            randomAnimation.m_values = new List<RandomAnimation.RandomValue>() { new RandomAnimation.RandomValue() { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1f } };

            RenegadeVikingT5.AddComponent<EquipmentAdjustment>();

            // Called last, so AddClonedObject sees every component fully configured.
            RenegadeVikings.Utilities.Helper.AddClonedObject(zNetScene, RenegadeVikingT5, true);
        }

        /// <summary>
        /// Applies the fixed tier-5 movement, effect and armour values, plus health taken from its
        /// config entry.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            // The $ prefix makes this a localization key rather than literal display text.
            humanoid.m_name = "$blv_renegadeplains";
            // Copies sharing the non-empty group T5Vikings are not treated as enemies of one
            // another by the game's AI.
            humanoid.m_group = "T5Vikings";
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
            // A tired jump uses 0.6 of the jump force: 8 becomes 4.8.
            humanoid.m_jumpForceTiredFactor = 0.6f;
            // The body can swim, though the AI's m_avoidWater keeps its paths away from water
            // where possible.
            humanoid.m_canSwim = true;
            humanoid.m_swimDepth = 1.5f;
            humanoid.m_swimSpeed = 2f;
            humanoid.m_swimTurnSpeed = 100f;
            humanoid.m_swimAcceleration = 0.05f;
            humanoid.m_groundTilt = Character.GroundTiltType.None;
            humanoid.m_groundTiltSpeed = 50f;
            // Sight is measured from the EyePos child of the cloned hierarchy. If no such child is
            // found, m_eye stays null.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
            // An m_variant of -1 lets an entry play for any requested variant, so every hit gets
            // both the visual and the sound.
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
            // Critical and backstab hits each use a single-prefab list of their own.
            humanoid.m_critHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1 }
            };
            humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1 }
            };
            // Death plays the ghost death visual and sound as a pair.
            humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1 },
                new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1 }
            };
            // With m_tolerateWater true, water does not damage this character.
            humanoid.m_tolerateWater = true;
            // The closure holds this prefab's Humanoid, so a runtime change to the tier-5 health
            // setting rewrites the prefab's m_health.
            ConfigData._renegadeTier5Health.SettingChanged += delegate (object a, EventArgs b)
            {
                humanoid.m_health = ConfigData._renegadeTier5Health.Value;
            };
            // Applies the value current at Init, because the handler above runs only on later
            // changes. A setting of 2500 would give the prefab 2500 health.
            humanoid.m_health = ConfigData._renegadeTier5Health.Value;
            // Chop, pickaxe and spirit damage are cancelled by Immune. m_poison is not set and
            // keeps the struct's default value.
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
            // A blocked attack staggers it. Accumulated damage of 0.4 × max health also staggers
            // it, e.g. 1000 for a health setting of 2500.
            humanoid.m_staggerWhenBlocked = true;
            humanoid.m_staggerDamageFactor = 0.4f;
            // With only one set listed, the random pick always lands on the padded armour with
            // CapeLox. ObjectDB.instance must exist before Init runs, or these lookups throw.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[] { ObjectDB.instance.GetItemPrefab("HelmetPadded"), ObjectDB.instance.GetItemPrefab("ArmorPaddedCuirass"),  ObjectDB.instance.GetItemPrefab("ArmorPaddedGreaves"), ObjectDB.instance.GetItemPrefab("CapeLox")}
                },
            };
        }

        /// <summary>
        /// Fixed sight, hearing, voice, wandering and combat values for the tier-5 AI. zNetScene is
        /// used only for the two voice prefabs.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {

            //Infos setup from BaseAI
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90;
            // Hearing at 9999 is effectively unlimited compared with the 40 view range and the
            // 90-degree view angle.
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
            // A 0.5 chance every 10 seconds averages one idle voice line per 20 seconds.
            monsterAI.m_idleSoundInterval = 10f;
            monsterAI.m_idleSoundChance = 0.5f;
            // Paths are planned for a humanoid-sized agent. The AI turns first when its wanted
            // direction is more than 90 degrees off its facing.
            monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
            monsterAI.m_moveMinAngle = 90f;
            monsterAI.m_smoothMovement = true;
            monsterAI.m_serpentMovement = false;
            // A jump interval of 0 disables periodic jumping.
            monsterAI.m_jumpInterval = 0f;
            monsterAI.m_randomCircleInterval = 2f;
            // While idle, a new random destination within 10 is chosen every 10 seconds.
            monsterAI.m_randomMoveInterval = 10f;
            monsterAI.m_randomMoveRange = 10f;
            // Fire does not deter it, while water is avoided when pathing.
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = false;

            //Infos setup from MonsterAI
            monsterAI.m_alertRange = 20f;
            // Alert range is 20, half the view range. It flees when hurt if its target cannot be
            // reached.
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            // A flee threshold of 0 health is never crossed, so low health alone never makes it
            // flee.
            monsterAI.m_fleeIfLowHealth = 0f;
            // Circling is also allowed while charging, as for tier 4.
            monsterAI.m_circulateWhileCharging = true;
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
        /// The four tier-5 drop entries are read once here. No SettingChanged handler is attached,
        /// so later edits apply only if Init runs again.
        /// </summary>
        private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
        {
            Helper.SetDropList(characterDrop, zNetScene, ConfigData._renegadeT5CDrop1.Value, ConfigData._renegadeT5CDrop2.Value, ConfigData._renegadeT5CDrop3.Value, ConfigData._renegadeT5CDrop4.Value);
        }
    }
}
