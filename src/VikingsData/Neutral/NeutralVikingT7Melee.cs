/*
 * Builds the tier 7 neutral melee Viking prefab. It clones the Player prefab, strips the
 * player-only components and adds an AI-driven Humanoid and MonsterAI. Init then runs the setup
 * helpers in a fixed order: SetHumanoid sets stats, effects and gear, SetMonsterAI sets behaviour
 * and food, and SetupTameable follows. SetupNpcTalk comes last and copies the name that
 * SetHumanoid assigned. The finished prefab is registered in ZNetScene. ZNetScene and
 * ObjectDB.instance must both be loaded, since effect and item prefabs are looked up from them.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral
{
	public static class NeutralVikingT7Melee
	{
		/// <summary>
		/// Needs a ZNetScene that still holds the Player prefab; calling Init again builds a new
		/// clone that replaces the registered one.
		/// </summary>
		public static void Init(ZNetScene zNetScene)
		{
			GameObject gameObject = zNetScene.GetPrefab("Player").Clone("BRV_NeutralVikingT7Melee");
			{
				gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
				// Removing these keeps the Player prefab's rig, ZNetView and sync components for
				// the AI-driven Humanoid that is added next.
				gameObject.RemoveComponent(typeof(PlayerController));
				gameObject.RemoveComponent(typeof(Player));
				gameObject.RemoveComponent(typeof(Talker));
				gameObject.RemoveComponent(typeof(Skills));
				Humanoid humanoid = gameObject.AddComponent<Humanoid>();
				SetHumanoid(humanoid, zNetScene);
				MonsterAI monsterAI = gameObject.AddComponent<MonsterAI>();
				SetMonsterAI(monsterAI, zNetScene);
				ZNetView zNetView = gameObject.GetComponent<ZNetView>();
				// Network settings: the object persists and is not distant, and it syncs position
				// and rotation but not scale, body velocity or character parent.
				zNetView.m_persistent = true;
				zNetView.m_distant = false;
				zNetView.m_type = ZDO.ObjectType.Default;
				zNetView.m_syncInitialScale = false;
				ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();
				zSyncTransform.m_syncPosition = true;
				zSyncTransform.m_syncRotation = true;
				zSyncTransform.m_syncScale = false;
				zSyncTransform.m_syncBodyVelocity = false;
				zSyncTransform.m_characterParentSync = false;
				ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
				zSyncAnimation.m_smoothCharacterSpeeds = true;
				gameObject.AddComponent<RenegadeSetup>();
				
				//Tameable
				Tameable tameable = gameObject.AddComponent<Tameable>();
				SetupTameable(tameable, zNetScene);
				//End

				//NPCStuff
				NpcTalk npcTalk = gameObject.AddComponent<NpcTalk>();
				// Must run after SetHumanoid, because the talk name is copied from
				// humanoid.m_name.
				SetupNpcTalk(npcTalk, humanoid);
				//Ennd

				gameObject.AddComponent<TamedFix>();

				//Random animation stuff
				RandomAnimation randomAnimation = gameObject.AddComponent<RandomAnimation>();
				// A single random "idle" value with 5 options, re-rolled every 3 seconds as an
				// integer and not a float.
				randomAnimation.m_values = new List<RandomAnimation.RandomValue>
				{
					new RandomAnimation.RandomValue
					{
						m_name = "idle",
						m_values = 5,
						m_interval = 3f,
						m_floatValue = false,
						m_floatTransition = 1f
					}
				};
				gameObject.AddComponent<EquipmentAdjustment>();
				// Registered with overwrite on, so a prefab of this name that is already in
				// ZNetScene is replaced.
				zNetScene.AddClonedObject(gameObject);
			}
		}
		/// <summary>
		/// Sets movement, hit and death effects, damage response, heat and lava tuning, and gear
		/// sets; each effect prefab is looked up by name in zNetScene.
		/// </summary>
		private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
		{
			humanoid.m_name = "$brv_neutralrenegade_ashlandsmelee";
			humanoid.m_group = "NeutralRenegadeVikingT7Melee";
			humanoid.m_faction = Character.Faction.Players;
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
			humanoid.m_groundTilt = Character.GroundTiltType.Visual;
			humanoid.m_groundTiltSpeed = 50f;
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
			humanoid.m_tolerateFire = true;
			humanoid.m_tolerateSmoke = true;
			// The handler writes to this prefab's component, so a changed health setting applies
			// to Vikings created from the prefab afterwards. The next line sets the starting
			// value.
			ConfigData._renegadeTier7MeleeHealth.SettingChanged +=
				(_, _) => { humanoid.m_health = ConfigData._renegadeTier7MeleeHealth.Value; };
			humanoid.m_health = ConfigData._renegadeTier7MeleeHealth.Value;
			// Immune to fire, resistant to chop and pickaxe, and very resistant to poison and
			// spirit; every other damage type is normal.
			humanoid.m_damageModifiers = new HitData.DamageModifiers
			{
				m_blunt = HitData.DamageModifier.Normal,
				m_slash = HitData.DamageModifier.Normal,
				m_pierce = HitData.DamageModifier.Normal,
				m_chop = HitData.DamageModifier.Resistant,
				m_pickaxe = HitData.DamageModifier.Resistant,
				m_fire = HitData.DamageModifier.Immune,
				m_frost = HitData.DamageModifier.Normal,
				m_lightning = HitData.DamageModifier.Normal,
				m_poison = HitData.DamageModifier.VeryResistant,
				m_spirit = HitData.DamageModifier.VeryResistant
			};
			humanoid.m_staggerWhenBlocked = true;
			humanoid.m_staggerDamageFactor = 0.4f;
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
			humanoid.m_dayHeatGainStill = -0.05f;
			humanoid.m_dayHeatEquipmentStop = 0.5f;
			humanoid.m_lavaSlowMax = 0.5f;
			humanoid.m_lavaSlowHeight = 0.8f;

			// Two alternative outfits, Ashlands medium armour or Flametal armour; each piece is
			// fetched from ObjectDB.instance by prefab name.
			humanoid.m_randomSets = new Humanoid.ItemSet[2]
			{
				new()
				{
					m_items = new[]
					{
						ObjectDB.instance.GetItemPrefab("HelmetAshlandsMediumHood"),
						ObjectDB.instance.GetItemPrefab("ArmorAshlandsMediumChest"),
						ObjectDB.instance.GetItemPrefab("ArmorAshlandsMediumlegs"),
						ObjectDB.instance.GetItemPrefab("CapeAsksvin")
					}
				},
				new()
				{
					m_items = new[]
					{
						ObjectDB.instance.GetItemPrefab("HelmetFlametal"),
						ObjectDB.instance.GetItemPrefab("ArmorFlametalChest"),
						ObjectDB.instance.GetItemPrefab("ArmorFlametalLegs"),
						ObjectDB.instance.GetItemPrefab("CapeAsh")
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
		/// Sets the AI's perception, movement, combat and feeding values, and looks up the alert
		/// and idle sounds in zNetScene.
		/// </summary>
		private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
		{
			monsterAI.m_viewRange = 40f;
			monsterAI.m_viewAngle = 90f;
			// A hear range of 9999 lets hearing reach practically any distance.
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
			monsterAI.m_aggravatable = false;
			monsterAI.m_alertRange = 20f;
			monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
			monsterAI.m_fleeIfNotAlerted = false;
			monsterAI.m_fleeIfLowHealth = 0f;
			monsterAI.m_circulateWhileCharging = true;
			monsterAI.m_enableHuntPlayer = false;
			monsterAI.m_attackPlayerObjects = true;
			monsterAI.m_privateAreaTriggerTreshold = 5;
			monsterAI.m_interceptTimeMax = 2f;
			monsterAI.m_interceptTimeMin = 0f;
			monsterAI.m_maxChaseDistance = 0f;
			monsterAI.m_minAttackInterval = 0f;
			monsterAI.m_circleTargetInterval = 5f;
			monsterAI.m_circleTargetDuration = 2f;
			monsterAI.m_circleTargetDistance = 5f;
			monsterAI.m_avoidWater = true;
			monsterAI.m_avoidLava = true;
			monsterAI.m_fleeInLava = true;

			// Configure food item list for consumer as defined in Plugin.VikingsFood.
			if (Plugin.VikingsFood.Count > 0)
			{
				// The list is replaced only when food names are configured; otherwise
				// m_consumeItems keeps what the newly added MonsterAI already had. Names that are
				// missing from ObjectDB are skipped, and the healing pill is added after the
				// configured food.
				monsterAI.m_consumeItems = new List<ItemDrop>();
				foreach (ItemDrop itemDrop in from name in Plugin.VikingsFood
				         where ObjectDB.instance.GetItemPrefab(name) != null
				         select ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>())
				{
					monsterAI.m_consumeItems.Add(itemDrop);
				}

				monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
			}
			// These consume range and search values apply whether or not the food list was
			// replaced.
			monsterAI.m_consumeRange = 1.4f;
			monsterAI.m_consumeSearchRange = 20f;
			monsterAI.m_consumeSearchInterval = 10f;
		}

		/// <summary>
		/// Makes the Viking tameable and commandable, and looks up its tamed, soothe and pet
		/// effects in zNetScene.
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
					m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"),
					m_enabled = true,
					m_variant = 0
				}
			};
			tameable.m_commandable = true;
			tameable.m_unsummonDistance = 0f;
			tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
		}

		/// <summary>
		/// Gives the Viking ten random lines from localization keys, shown within 20 units and
		/// tried every 30 seconds with a 75 percent chance. Greet and bye ranges are zero.
		/// </summary>
		private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
		{
			List<string> randomTalk = ["$blv_neutralrandomtalk1", "$blv_neutralrandomtalk2", "$blv_neutralrandomtalk3", "$blv_neutralrandomtalk4", "$blv_neutralrandomtalk5", "$blv_neutralrandomtalk6", "$blv_neutralrandomtalk7", "$blv_neutralrandomtalk8", "$blv_neutralrandomtalk9", "$blv_neutralrandomtalk10"];
			npcTalk.m_name = character.m_name;
			npcTalk.m_maxRange = 20f;
			npcTalk.m_greetRange = 0f;
			npcTalk.m_byeRange = 0f;
			npcTalk.m_offset = 2.2f;
			npcTalk.m_minTalkInterval = 3f;
			npcTalk.m_hideDialogDelay = 9f;
			npcTalk.m_randomTalkInterval = 30f;
			npcTalk.m_randomTalkChance = 0.75f;
			npcTalk.m_randomTalk = randomTalk;
		}
	}
}
