/*
 * Builds the Black Forest tier NPC prefab the same way as the Meadows tier: clone "Player", strip
 * PlayerController, Player, Talker and Skills, then add and configure Humanoid, MonsterAI,
 * Tameable, NpcTalk and helper components before registering it with the scene. It differs in name
 * and group, reads the tier 2 health setting, picks between two armour sets, and sets MonsterAI to
 * not aggravatable. SetHumanoid has to run before SetupNpcTalk because the talk name comes from
 * the humanoid. ObjectDB.instance and the named effect prefabs must exist before Init runs.
 */
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using System.Collections.Generic;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral
{
    public static class NeutralVikingT2
    {
        // BlackForest - Bronze
        public static void Init(ZNetScene zNetScene)
        {
            var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT2");
            // The clone is parented without keeping world pose, so its local transform values stay
            // unchanged.
            prefab.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // Removed before AddComponent<Humanoid>, so the clone keeps its model and network
            // components but not these four.
            Helper.RemoveComponent(prefab, typeof(PlayerController));
            Helper.RemoveComponent(prefab, typeof(Player));
            Helper.RemoveComponent(prefab, typeof(Talker));
            Helper.RemoveComponent(prefab, typeof(Skills));

            // Held in a local so SetupNpcTalk can read the name that SetHumanoid writes.
            var humanoid = prefab.AddComponent<Humanoid>();
            SetHumanoid(humanoid, zNetScene);
            SetMonsterAI(prefab.AddComponent<MonsterAI>(), zNetScene);

            // These network components are the ones kept from the player prefab, reconfigured
            // rather than added.
            var znetview = prefab.GetComponent<ZNetView>();
            znetview.m_persistent = true;
            znetview.m_distant = false;
            znetview.m_type = ZDO.ObjectType.Default;
            znetview.m_syncInitialScale = false;

            var zsynctransform = prefab.GetComponent<ZSyncTransform>();
            // Position and rotation sync on; scale and body velocity sync off.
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
            // Integer "idle" animator parameter with 5 values, chosen on a 3-second interval.
            prefab.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue> { new RandomAnimation.RandomValue { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1 } };

            prefab.AddComponent<EquipmentAdjustment>();

            // Registered only after every component is configured.
            Helper.AddClonedObject(zNetScene, prefab, true);
            return;
        }

        /// <summary>
        /// Same movement, effects and resistances as the Meadows tier; name, group, health source
        /// and armour sets differ.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "$brv_neutralrenegade_blackforest";
            humanoid.m_group = "NeutralRenegadeVikingT2";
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
            // Depth-first search for "EyePos" in the cloned hierarchy.
            humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos", Utils.IterativeSearchType.DepthFirst);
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
            // The ragdoll prefab must already be in zNetScene, or this entry's m_prefab is null.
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
            // Captures the prefab's Humanoid, so editing the tier 2 health setting later updates
            // the prefab's m_health.
            ConfigData._renegadeTier2Health.SettingChanged += (a, b) => 
            {
                humanoid.m_health = ConfigData._renegadeTier2Health.Value;
            };
            // Initial value, since the handler only reacts to later changes.
            humanoid.m_health = ConfigData._renegadeTier2Health.Value;
            // Immune to chop, pickaxe and spirit; all other listed types are Normal.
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
            // Two item sets, bronze with deer hide cape and troll leather with troll hide cape;
            // the humanoid gets one of them.
            humanoid.m_randomSets = new Humanoid.ItemSet[]
            {
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetBronze"),
                        ObjectDB.instance.GetItemPrefab("ArmorBronzeChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorBronzeLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeDeerHide")
                    }
                },
                new Humanoid.ItemSet
                {
                    m_items = new GameObject[]
                    {
                        ObjectDB.instance.GetItemPrefab("HelmetTrollLeather"),
                        ObjectDB.instance.GetItemPrefab("ArmorTrollLeatherChest"),
                        ObjectDB.instance.GetItemPrefab("ArmorTrollLeatherLegs"),
                        ObjectDB.instance.GetItemPrefab("CapeTrollHide")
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
        /// MonsterAI setup matching the Meadows tier except for aggravation, and this method does
        /// not assign m_circulateWhileChargingFlying.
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
            // A threshold of 0 means low health never causes fleeing.
            monsterAI.m_fleeIfLowHealth = 0f;
            // Not aggravatable, unlike the Meadows tier.
            monsterAI.m_aggravatable = false;
            monsterAI.m_circulateWhileCharging = false;
            // Neither hunts players nor attacks player-built objects.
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
            // With an empty VikingsFood, the consume list is left untouched and the healing pill
            // is not added.
            if (Plugin.VikingsFood.Count > 0)
            {
                monsterAI.m_consumeItems = new List<ItemDrop>();
                // Unknown names are filtered out first; e.g. {"A","B"} with only B found gives B's
                // ItemDrop followed by the pill.
                foreach (ItemDrop itemDrop in Plugin.VikingsFood.Where(name => ObjectDB.instance.GetItemPrefab(name) != null).Select(name => ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>()))
                    monsterAI.m_consumeItems.Add(itemDrop);
                // Plugin._healingPill must be set before Init, since GetComponent is called on it
                // directly.
                monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
            }
            // Applied even when the food branch above was skipped.
            monsterAI.m_consumeRange = 1.4f;
            monsterAI.m_consumeSearchRange = 20f;
            monsterAI.m_consumeSearchInterval = 10f;
            return;
        }

        /// <summary>
        /// Sets fed duration to 600 s and taming time to 1800 s, the same as the Meadows tier.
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
                    // Skeleton pet effect with variant 0.
                    m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"),
                    m_enabled = true,
                    m_variant = 0
                }
            };
            tameable.m_commandable = true;
            // Unsummon distance and logout delay are both zero.
            tameable.m_unsummonDistance = 0f;
            tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
        }

        /// <summary>
        /// Reads character.m_name, so it depends on SetHumanoid running first.
        /// </summary>
        private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
        {
            // Same ten random-talk tokens as the Meadows tier.
            var talkieTalkie = new List<string> { "$blv_neutralrandomtalk1", "$blv_neutralrandomtalk2", "$blv_neutralrandomtalk3", "$blv_neutralrandomtalk4", "$blv_neutralrandomtalk5", "$blv_neutralrandomtalk6", "$blv_neutralrandomtalk7", "$blv_neutralrandomtalk8", "$blv_neutralrandomtalk9", "$blv_neutralrandomtalk10" };
            npcTalk.m_name = character.m_name;
            npcTalk.m_maxRange = 20f;
            // Greet and bye ranges are zero, so only random lines within 20 units are configured.
            npcTalk.m_greetRange = 0f;
            npcTalk.m_byeRange = 0f;
            npcTalk.m_offset = 2.2f;
            npcTalk.m_minTalkInterval = 3f;
            npcTalk.m_hideDialogDelay = 9f;
            npcTalk.m_randomTalkInterval = 30f;
            // A 0.75 chance of a line every 30 seconds, shown 2.2 units up and hidden after 9
            // seconds.
            npcTalk.m_randomTalkChance = 0.75f;
            npcTalk.m_randomTalk = talkieTalkie;
            return;
        }
    }
}
