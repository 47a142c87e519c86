/*
 * Builds the "BLV_TraderViking" prefab from the game's Player prefab: a slow, damage-immune
 * merchant whose stock comes from the plugin's configured trade items. Init follows the same
 * clone, strip, add and register sequence as NeutralVikings. It adds a Trader instead of Tameable
 * and NpcTalk, and puts a LookAt on the Visual child. SetHumanoid and SetMonsterAI tune the
 * character to move little, notice nothing and be passed over as a target, while SetupTrader fills
 * in the stock and the dialog. Init also subscribes to the trader YAML setting so that its changes
 * reach Plugin.TraderYmlOnValueChanged.
 */
using System;
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

namespace RenegadeVikings.VikingsData
{
    public static class TraderViking
    {
        /// <summary>
        /// Besides zNetScene, this needs ObjectDB.instance and ZNetScene.instance, because
        /// SetupTrader resolves item and sound prefabs through them.
        /// </summary>
        public static void Init(ZNetScene zNetScene)
        {
            var trader = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_TraderViking");
            trader.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // As for the neutral vikings, the player-only components are removed before the
            // Humanoid is added in their place.
            Helper.RemoveComponent(trader, typeof(PlayerController));
            Helper.RemoveComponent(trader, typeof(Player));
            Helper.RemoveComponent(trader, typeof(Talker));
            Helper.RemoveComponent(trader, typeof(Skills));

            // The Humanoid is not kept in a local here, since nothing later in Init reads it.
            SetHumanoid(trader.AddComponent<Humanoid>(), zNetScene);

            SetMonsterAI(trader.AddComponent<MonsterAI>(), zNetScene);

            // The network settings match the neutral vikings: persistent, not distant, syncing
            // position and rotation but not scale or body velocity.
            var nview = trader.GetComponent<ZNetView>();
            nview.m_persistent = true;
            nview.m_distant = false;
            nview.m_type = ZDO.ObjectType.Default;
            nview.m_syncInitialScale = false;

            var zsync = trader.GetComponent<ZSyncTransform>();
            zsync.m_syncPosition = true;
            zsync.m_syncRotation = true;
            zsync.m_syncScale = false;
            zsync.m_syncBodyVelocity = false;
            zsync.m_characterParentSync = false;
            trader.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;

            trader.AddComponent<RenegadeSetup>();

            // SetupTrader reads Plugin._traderItem now, so the prefab's stock is whatever that
            // list holds at this point.
            SetupTrader(trader.AddComponent<Trader>());

            trader.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>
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

            trader.AddComponent<EquipmentAdjustment>();

            // LookAt sits on the Visual child, with the head weighted 1, the body 0.5 and the eyes
            // 0, smoothed over 1 second.
            var lookAt = Utils.FindChild(trader.transform, "Visual").gameObject.AddComponent<LookAt>();

            lookAt.m_bodyWeight = 0.5f;
            lookAt.m_headWeight = 1f;
            lookAt.m_eyesWeight = 0.0f;
            lookAt.m_smoothTime = 1f;

            // Each change to the trader YAML setting calls Plugin.TraderYmlOnValueChanged.
            Plugin._TraderYml.ValueChanged += () =>
            {
                Plugin.TraderYmlOnValueChanged();
            };

            // Registration comes last so the prefab reaches the scene fully configured.
            Helper.AddClonedObject(zNetScene, trader, true);
        }

        /// <summary>
        /// Gives the trader its display name and a group of its own, separate from
        /// "NeutralVikings". It moves slower than the neutral vikings: walk 1, speed 2 and run 3,
        /// against their 1.6, 4 and 7.
        /// </summary>
        private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
        {
            humanoid.m_name = "$blv_tradername";
            humanoid.m_group = "TraderVikings";
            humanoid.m_faction = Character.Faction.Dverger;
            // m_aiSkipTarget is set alongside the full immunities below, marking the trader for AI
            // targeting to pass over.
            humanoid.m_aiSkipTarget = true;
            humanoid.m_crouchSpeed = 2f;
            humanoid.m_walkSpeed = 1f;
            humanoid.m_speed = 2f;
            humanoid.m_turnSpeed = 300f;
            humanoid.m_runSpeed = 3f;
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
            // Health is a fixed 100 rather than a config value. Every damage type listed is
            // Immune, including poison, so hits of those types do not lower it. Staggering on
            // block is off and the stagger damage factor is 0.
            humanoid.m_health = 100f;
            humanoid.m_damageModifiers = new HitData.DamageModifiers()
            {
                m_blunt = HitData.DamageModifier.Immune,
                m_slash = HitData.DamageModifier.Immune,
                m_pierce = HitData.DamageModifier.Immune,
                m_chop = HitData.DamageModifier.Immune,
                m_pickaxe = HitData.DamageModifier.Immune,
                m_fire = HitData.DamageModifier.Immune,
                m_frost = HitData.DamageModifier.Immune,
                m_lightning = HitData.DamageModifier.Immune,
                m_poison = HitData.DamageModifier.Immune,
                m_spirit = HitData.DamageModifier.Immune,
            };
            humanoid.m_staggerWhenBlocked = false;
            humanoid.m_staggerDamageFactor = 0;
        }

        /// <summary>
        /// Hear range and alert range are both 0, fleeing and player hunting are off, and there are
        /// no attacks on player objects. Random moves come every 25 seconds within a 2 unit range,
        /// compared with 10 and 10 for the neutral vikings.
        /// </summary>
        private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
        {
            monsterAI.m_viewRange = 40f;
            monsterAI.m_viewAngle = 90f;
            monsterAI.m_hearRange = 0f;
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
            monsterAI.m_randomCircleInterval = 25f;
            monsterAI.m_randomMoveInterval = 25f;
            monsterAI.m_randomMoveRange = 2f;
            monsterAI.m_avoidFire = false;
            monsterAI.m_afraidOfFire = false;
            monsterAI.m_avoidWater = true;
            monsterAI.m_aggravatable = false;

            monsterAI.m_alertRange = 0f;
            monsterAI.m_fleeIfHurtWhenTargetCantBeReached = false;
            monsterAI.m_fleeIfNotAlerted = false;
            monsterAI.m_fleeIfLowHealth = 0f;
            monsterAI.m_circulateWhileCharging = false;
            monsterAI.m_circulateWhileChargingFlying = false;
            monsterAI.m_enableHuntPlayer = false;
            monsterAI.m_attackPlayerObjects = false;
            monsterAI.m_privateAreaTriggerTreshold = 0;
            monsterAI.m_interceptTimeMax = 2f;
            monsterAI.m_interceptTimeMin = 0f;
            monsterAI.m_maxChaseDistance = 0f;
            monsterAI.m_minAttackInterval = 0f;
            monsterAI.m_circleTargetInterval = 5f;
            monsterAI.m_circleTargetDuration = 2f;
            monsterAI.m_circleTargetDistance = 5f;
       }

        /// <summary>
        /// Fills the Trader component with its ranges, stock, dialog lines and their sound effects.
        /// </summary>
        private static void SetupTrader(Trader trader)
        {
            trader.m_name = "$blv_tradername";
            // The greet range of 10 lies inside the bye range of 15, which lies inside the stand
            // range of 16.
            trader.m_standRange = 16f;
            trader.m_greetRange = 10f;
            trader.m_byeRange = 15f;
            // Clearing first means a second call on the same Trader replaces the stock instead of
            // appending to it.
            trader.m_items.Clear();

            // Each configured prefab name must resolve in ObjectDB and carry an ItemDrop; an
            // unknown name is skipped, as in the food list.
            foreach (var item in Plugin._traderItem)
            {
                GameObject itemPrefab = ObjectDB.instance.GetItemPrefab(item.m_prefab);
                if (!itemPrefab) continue;
                // Stack, price and required global key are copied unchanged from each configured
                // entry. For example, three configured entries with one unknown prefab name give
                // two trade items.
                trader.m_items.Add(new Trader.TradeItem()
                {
                    m_prefab = itemPrefab.GetComponent<ItemDrop>(),
                    m_stack = item.m_stack,
                    m_price = item.m_price,
                    m_requiredGlobalKey = item.m_requiredGlobalKey,
                });
            }
            // Random talk, greet and goodbye lines use the mod's own keys, while the start-trade,
            // buy and sell lines reuse the base game's Haldor keys.
            trader.m_hideDialogDelay = 5f;
            trader.m_randomTalkInterval = 30f;
            trader.m_randomTalk = new List<string>
            {
                "$blv_tradertalk1",
                "$blv_tradertalk2",
                "$blv_tradertalk3",
            };
            trader.m_randomGreets = new List<string>
            {
                "$blv_tradergreet1",
                "$blv_tradergreet2",    
            };
            trader.m_randomGoodbye = new List<string>
            {
                "$blv_traderbye1",
                "$blv_traderbye2",
            };
            trader.m_randomStartTrade = new List<string>
            {
                "$npc_haldor_random_starttrade1",
                "$npc_haldor_random_starttrade2",
                "$npc_haldor_random_starttrade3",
                "$npc_haldor_random_starttrade4",
                "$npc_haldor_random_starttrade5",
            };
            trader.m_randomBuy = new List<string>
            {
                "$npc_haldor_random_buy1",
                "$npc_haldor_random_buy2",
                "$npc_haldor_random_buy3",
                "$npc_haldor_random_buy4",
                "$npc_haldor_random_buy5",
            };
            trader.m_randomSell = new List<string>
            {
                "$npc_haldor_random_sell1",
                "$npc_haldor_random_sell2",
                "$npc_haldor_random_sell3",
                "$npc_haldor_random_sell4",
            };
            // These sounds are looked up through ZNetScene.instance, since SetupTrader receives no
            // scene parameter. Buy and sell share the same sound prefab.
            trader.m_randomGreetFX.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = ZNetScene.instance.GetPrefab("sfx_haldor_greet"),
                        m_enabled = true,
                        m_variant = -1,
                    },
                };
            trader.m_randomStartTradeFX.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = ZNetScene.instance.GetPrefab("sfx_haldor_laugh"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };
            trader.m_randomBuyFX.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = ZNetScene.instance.GetPrefab("sfx_haldor_yea"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };
            trader.m_randomSellFX.m_effectPrefabs = new[]
            {
                    new EffectList.EffectData
                    {
                        m_prefab = ZNetScene.instance.GetPrefab("sfx_haldor_yea"),
                        m_enabled = true,
                        m_variant = -1,
                    }
                };
        }
    }
}
