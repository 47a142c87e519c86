/*
 * Builds a networked NPC prefab for the Meadows tier by cloning the game's "Player" prefab,
 * removing four player components, and adding and configuring a Humanoid, MonsterAI, Tameable,
 * NpcTalk and several helper components. Init drives everything; the private Set/Setup methods
 * each fill one component with fixed values, effect prefabs looked up in the ZNetScene, and items
 * from ObjectDB. Order matters: SetHumanoid must run before SetupNpcTalk, because the talk
 * component copies the humanoid's name. The finished prefab is registered with the scene last,
 * after every component is configured.
 */
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using System.Collections.Generic;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral
{
    public static class NeutralVikingT1
    {
        // Meadows
        public static void Init(ZNetScene zNetScene)
        {
            var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT1");
            // Passing false keeps the clone's local position, rotation and scale as they are
            // instead of adjusting them to keep its world pose under the container.
            prefab.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // These removals run before AddComponent<Humanoid>, so the clone keeps the player
            // model and network components but not these four.
            Helper.RemoveComponent(prefab, typeof(PlayerController));
            Helper.RemoveComponent(prefab, typeof(Player));
            Helper.RemoveComponent(prefab, typeof(Talker));
            Helper.RemoveComponent(prefab, typeof(Skills));

            // Kept in a local because SetupNpcTalk needs it later; SetHumanoid has filled m_name
            // by then.
            var humanoid = prefab.AddComponent<Humanoid>();
            SetHumanoid(humanoid, zNetScene);
            SetMonsterAI(prefab.AddComponent<MonsterAI>(), zNetScene);

            // ZNetView, ZSyncTransform and ZSyncAnimation are not added here; they are fetched
            // from what the clone kept from the player prefab.
            var znetview = prefab.GetComponent<ZNetView>();
            znetview.m_persistent = true;
            znetview.m_distant = false;
            znetview.m_type = ZDO.ObjectType.Default;
            znetview.m_syncInitialScale = false;

            var zsynctransform = prefab.GetComponent<ZSyncTransform>();
            // Only position and rotation are synced; scale and body velocity are not.
            zsynctransform.m_syncPosition = true;
            zsynctransform.m_syncRotation = true;
            zsynctransform.m_syncScale = false;
            zsynctransform.m_syncBodyVelocity = false;
            zsynctransform.m_characterParentSync = false;

            var zanim = prefab.GetComponent<ZSyncAnimation>();
            zanim.m_smoothCharacterSpeeds = true;

            prefab.AddComponent<RenegadeSetup>();

            SetupTameable(prefab.AddComponent<Tameable>(), zNetScene);
            SetupNpcTalk(prefab.AddComponent<NpcTalk>(), humanoid);
            prefab.AddComponent<TamedFix>();
            // Drives the animator parameter "idle" as an integer (m_floatValue is false) with 5
            // possible values on a 3-second interval.
            prefab.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue> { new RandomAnimation.RandomValue { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1 } };

            prefab.AddComponent<EquipmentAdjustment>();

            // Registration comes after all component setup, so the registered prefab carries the
            // finished configuration.
            Helper.AddClonedObject(zNetScene, prefab, true);
            return;
        }

        /// <summary>
        /// Fills the prefab's Humanoid: movement and swim values, effect lists, health, damage
        /// modifiers and a single armour set.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "$brv_neutralrenegade_meadows";
            humanoid.m_group = "NeutralRenegadeVikingT1";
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
            // Searches the cloned hierarchy depth-first for a child named "EyePos"; the player
            // model must still contain it.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos", Utils.IterativeSearchType.DepthFirst);
            // Each effect list is replaced as a whole array, so any entries kept from the cloned
            // component are dropped.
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
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("fx_crit"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("fx_backstab"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            // Death plays the player death effect and spawns the ragdoll prefab; both are looked
            // up in zNetScene, so a missing name leaves a null m_prefab.
            humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("vfx_player_death"),
                    m_enabled = true,
                    m_variant = -1
                },
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("BLV_VikingRagdoll"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            humanoid.m_tolerateWater = true;
            // The handler captures this prefab's Humanoid, so a later change to the tier 1 health
            // setting rewrites the prefab's m_health rather than any spawned copy.
            ConfigData._renegadeTier1Health.SettingChanged += (a, b) => 
            {
                humanoid.m_health = ConfigData._renegadeTier1Health.Value;
            };
            // Set once now as well, since the handler above fires only when the setting changes.
            humanoid.m_health = ConfigData._renegadeTier1Health.Value;
            // Immune to chop, pickaxe and spirit damage; every other listed type is Normal.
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
            humanoid.m_staggerDamageFactor = 0.4f;
            // With a single set, every spawn gets the leather helmet, chest, legs and deer hide
            // cape.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetLeather"),
                        ObjectDB.instance.GetItemPrefab("ArmorLeatherChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorLeatherLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeDeerHide")
                    }
                }
            };
            humanoid.m_consumeItemEffects.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("sfx_creature_consume"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
        }

        /// <summary>
        /// Fills the MonsterAI: perception, idle and alert sounds, movement, flee and attack rules,
        /// and the food list.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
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
            monsterAI.m_alertRange = 20f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
            monsterAI.m_fleeIfNotAlerted = false;
            // A threshold of 0 means low health alone never triggers fleeing.
            monsterAI.m_fleeIfLowHealth = 0f;
            // Aggravatable here; the Black Forest tier sets this to false.
            monsterAI.m_aggravatable = true;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            // Does not seek out players and does not attack player-built objects.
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
            // Skipped when VikingsFood is empty, which leaves m_consumeItems as the component had
            // it and also leaves out the healing pill.
            if (Plugin.VikingsFood.Count > 0)
            {
                monsterAI.m_consumeItems = new List<ItemDrop>();
                // Names with no item prefab are dropped; e.g. VikingsFood {"A","B"} with only A in
                // ObjectDB yields A's ItemDrop, then the pill is added, giving 2 entries.
                foreach (ItemDrop itemDrop in Plugin.VikingsFood.Where(name => ObjectDB.instance.GetItemPrefab(name) != null).Select(name => ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>()))
                    monsterAI.m_consumeItems.Add(itemDrop);
                // Appended after the configured foods; Plugin._healingPill must be non-null here
                // or this line throws.
                monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
            }
            // These consume ranges are set whether or not the food list was replaced above.
            monsterAI.m_consumeRange = 1.4f;
            monsterAI.m_consumeSearchRange = 20f;
            monsterAI.m_consumeSearchInterval = 10f;
            return;
        }

        /// <summary>
        /// Sets fed duration to 600 s and taming time to 1800 s, assigns tame, soothe and pet
        /// effects, and makes the NPC commandable.
        /// </summary>
        private static void SetupTameable(Tameable tameable, ZNetScene zNetScene)
        {
            tameable.m_fedDuration = 600f;
            tameable.m_tamingTime = 1800f;
            tameable.m_tamedEffect.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("fx_creature_tamed"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            tameable.m_sootheEffect.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("vfx_creature_soothed"),
                    m_enabled = true,
                    m_variant = -1
                }
            };
            tameable.m_petEffect.m_effectPrefabs = new EffectList.EffectData[]
            {
                new EffectList.EffectData
                {
                    // Reuses the skeleton pet effect, with variant 0 instead of -1.
                    m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"),
                    m_enabled = true,
                    m_variant = 0
                }
            };
            tameable.m_commandable = true;
            // Both unsummon triggers are left at zero.
            tameable.m_unsummonDistance = 0f;
            tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
        }

        /// <summary>
        /// Copies the humanoid's m_name, so SetHumanoid must already have run for the talk name to
        /// match.
        /// </summary>
        private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
        {
            // Ten localization tokens, shared with the other neutral tier.
            var talkieTalkie = new List<string> { "$blv_neutralrandomtalk1", "$blv_neutralrandomtalk2", "$blv_neutralrandomtalk3", "$blv_neutralrandomtalk4", "$blv_neutralrandomtalk5", "$blv_neutralrandomtalk6", "$blv_neutralrandomtalk7", "$blv_neutralrandomtalk8", "$blv_neutralrandomtalk9", "$blv_neutralrandomtalk10" };
            npcTalk.m_name = character.m_name;
            npcTalk.m_maxRange = 20f;
            // Greeting and farewell ranges are zero; only random talk within 20 units is
            // configured.
            npcTalk.m_greetRange = 0f;
            npcTalk.m_byeRange = 0f;
            npcTalk.m_offset = 2.2f;
            npcTalk.m_minTalkInterval = 3f;
            npcTalk.m_hideDialogDelay = 9f;
            npcTalk.m_randomTalkInterval = 30f;
            // Every 30 seconds there is a 0.75 chance of a random line, and each bubble hides
            // after 9 seconds.
            npcTalk.m_randomTalkChance = 0.75f;
            npcTalk.m_randomTalk = talkieTalkie;
            return;
        }
    }
}
