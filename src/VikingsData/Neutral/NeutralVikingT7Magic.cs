/*
 * Builds a neutral tier-7 magic NPC prefab from the Player prefab, using the same clone, strip,
 * configure and register sequence as the tier-6 melee builder. What sets this tier apart lies in
 * its setters: it tolerates fire and smoke, it carries heat and lava tuning, and it is immune to
 * poison. Its AI attacks player objects and avoids and flees lava. Init must call SetHumanoid
 * before SetupNpcTalk, because the talk component copies the Humanoid's name. Health follows its
 * own config entry through a SettingChanged handler bound to this prefab's Humanoid.
 */
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral;

public static class NeutralVikingT7Magic
{
	public static void Init(ZNetScene zNetScene)
	{
		// The network and animation components fetched further down come from this clone of Player
		// and are not added here.
		GameObject vikingsClone = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT7Magic");
		// The clone is kept under the plugin's prefab container, and its local transform values
		// are left as they are.
		vikingsClone.transform.SetParent(Plugin._PrefabContainer.transform, false);
		// Removing Player and PlayerController leaves the character to the MonsterAI added below
		// rather than to input.
		Helper.RemoveComponent(vikingsClone, typeof(PlayerController));
		Helper.RemoveComponent(vikingsClone, typeof(Player));
		Helper.RemoveComponent(vikingsClone, typeof(Talker));
		Helper.RemoveComponent(vikingsClone, typeof(Skills));
		Humanoid humanoid = vikingsClone.AddComponent<Humanoid>();
		// The name set in SetHumanoid is copied by SetupNpcTalk, so this call has to stay ahead of
		// it.
		SetHumanoid(humanoid, zNetScene);
		SetMonsterAI(vikingsClone.AddComponent<MonsterAI>(), zNetScene);
		// GetComponent is the only lookup used here, so the Player prefab must carry ZNetView,
		// ZSyncTransform and ZSyncAnimation, or the following assignments throw.
		ZNetView znv = vikingsClone.GetComponent<ZNetView>();
		znv.m_persistent = true;
		znv.m_distant = false;
		znv.m_type = ZDO.ObjectType.Default;
		znv.m_syncInitialScale = false;
		ZSyncTransform zsynctransform = vikingsClone.GetComponent<ZSyncTransform>();
		zsynctransform.m_syncPosition = true;
		zsynctransform.m_syncRotation = true;
		zsynctransform.m_syncScale = false;
		zsynctransform.m_syncBodyVelocity = false;
		zsynctransform.m_characterParentSync = false;
		vikingsClone.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;
		vikingsClone.AddComponent<RenegadeSetup>();
		SetupTameable(vikingsClone.AddComponent<Tameable>(), zNetScene);
		SetupNpcTalk(vikingsClone.AddComponent<NpcTalk>(), humanoid);
		vikingsClone.AddComponent<TamedFix>();
		// The idle random value has five values on a 3-second interval, as an integer parameter.
		vikingsClone.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>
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
		vikingsClone.AddComponent<EquipmentAdjustment>();
		// The prefab is registered with the scene once all components are set.
		Helper.AddClonedObject(zNetScene, vikingsClone, true);
	}

	/// <summary>
	/// Fills the Humanoid for this tier, including the fire, smoke, heat and lava settings that the
	/// melee tier leaves alone.
	/// </summary>
	private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
	{
		humanoid.m_name = "$brv_neutralrenegade_ashlandsmagic";
		humanoid.m_group = "NeutralRenegadeVikingT7Magic";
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
		// The eye point is the first child named EyePos found depth first under the clone.
		humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos", Utils.IterativeSearchType.DepthFirst);
		humanoid.m_hitEffects.m_effectPrefabs = new EffectList.EffectData[2]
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
		humanoid.m_critHitEffects.m_effectPrefabs = new EffectList.EffectData[1]
		{
			new EffectList.EffectData
			{
				m_prefab = zNetScene.GetPrefab("fx_crit"),
				m_enabled = true,
				m_variant = -1
			}
		};
		humanoid.m_backstabHitEffects.m_effectPrefabs = new EffectList.EffectData[1]
		{
			new EffectList.EffectData
			{
				m_prefab = zNetScene.GetPrefab("fx_backstab"),
				m_enabled = true,
				m_variant = -1
			}
		};
		humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[2]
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
		// Water, fire and smoke are all tolerated here, while the tier-6 melee builder sets only
		// water.
		humanoid.m_tolerateWater = true;
		humanoid.m_tolerateFire = true;
		humanoid.m_tolerateSmoke = true;
		// The handler copies each later change of the tier-7 magic health entry into this prefab's
		// m_health, and the next line sets the first value. Every Init call subscribes one more
		// handler.
		ConfigData._renegadeTier7MagicHealth.SettingChanged += delegate
		{
			humanoid.m_health = ConfigData._renegadeTier7MagicHealth.Value;
		};
		humanoid.m_health = ConfigData._renegadeTier7MagicHealth.Value;
		// Chop and pickaxe use Ignore here instead of the tier-6 Immune. Fire is VeryResistant,
		// and poison and spirit are Immune.
		humanoid.m_damageModifiers = new HitData.DamageModifiers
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
		humanoid.m_staggerDamageFactor = 0.4f;
		// The heat and lava fields from here to m_lavaSlowHeight are set only for this tier in
		// this document, so the melee tier keeps their defaults.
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
		// A single item set with four pieces of the Ashlands mage set, so whichever set is picked,
		// this gear is used.
		humanoid.m_randomSets = new Humanoid.ItemSet[1]
		{
			new Humanoid.ItemSet
			{
				m_items = new GameObject[4]
				{
					ObjectDB.instance.GetItemPrefab("HelmetMage_Ashlands"),
					ObjectDB.instance.GetItemPrefab("ArmorMageChest_Ashlands"),
					ObjectDB.instance.GetItemPrefab("ArmorMageLegs_Ashlands"),
					ObjectDB.instance.GetItemPrefab("CapeAsh")
				}
			}
		};
		humanoid.m_consumeItemEffects.m_effectPrefabs = new EffectList.EffectData[1]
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
	/// Shares most AI values with the melee tier, but it does not circle while charging, it attacks
	/// player objects, and it avoids and flees lava.
	/// </summary>
	private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
	{
		monsterAI.m_viewRange = 40f;
		monsterAI.m_viewAngle = 90f;
		monsterAI.m_hearRange = 9999f;
		monsterAI.m_mistVision = false;
		monsterAI.m_alertedEffects.m_effectPrefabs = new EffectList.EffectData[1]
		{
			new EffectList.EffectData
			{
				m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"),
				m_enabled = true,
				m_variant = -1
			}
		};
		monsterAI.m_idleSound.m_effectPrefabs = new EffectList.EffectData[1]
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
		monsterAI.m_circulateWhileCharging = false;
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
		// Lava avoidance and fleeing go with the lava settings applied in SetHumanoid.
		monsterAI.m_avoidLava = true;
		monsterAI.m_fleeInLava = true;
		// With an empty VikingsFood, m_consumeItems is left as MonsterAI sets it and no healing
		// pill is added.
		if (Plugin.VikingsFood.Count > 0)
		{
			monsterAI.m_consumeItems = new List<ItemDrop>();
			// Unknown names are filtered out before their ItemDrop is read. For example, [A,
			// Unknown] yields [A's ItemDrop, healing pill].
			foreach (ItemDrop itemDrop in from name in Plugin.VikingsFood
				where ObjectDB.instance.GetItemPrefab(name) != null
				select ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>())
			{
				monsterAI.m_consumeItems.Add(itemDrop);
			}
			monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
		}
		monsterAI.m_consumeRange = 1.4f;
		monsterAI.m_consumeSearchRange = 20f;
		monsterAI.m_consumeSearchInterval = 10f;
	}

	/// <summary>
	/// Feeding lasts 600 seconds, and taming takes 1800 seconds; the pet effect uses variant 0,
	/// while the tamed and soothe effects use -1.
	/// </summary>
	private static void SetupTameable(Tameable tameable, ZNetScene zNetScene)
	{
		tameable.m_fedDuration = 600f;
		tameable.m_tamingTime = 1800f;
		tameable.m_tamedEffect.m_effectPrefabs = new EffectList.EffectData[1]
		{
			new EffectList.EffectData
			{
				m_prefab = zNetScene.GetPrefab("fx_creature_tamed"),
				m_enabled = true,
				m_variant = -1
			}
		};
		tameable.m_sootheEffect.m_effectPrefabs = new EffectList.EffectData[1]
		{
			new EffectList.EffectData
			{
				m_prefab = zNetScene.GetPrefab("vfx_creature_soothed"),
				m_enabled = true,
				m_variant = -1
			}
		};
		tameable.m_petEffect.m_effectPrefabs = new EffectList.EffectData[1]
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
	/// Copies the character's name into NpcTalk and offers ten random lines within a 20-unit range,
	/// with a 30-second interval and a 0.75 chance.
	/// </summary>
	private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
	{
		List<string> randomTalk = new List<string>
		{
			"$blv_neutralrandomtalk1", "$blv_neutralrandomtalk2", "$blv_neutralrandomtalk3", "$blv_neutralrandomtalk4", "$blv_neutralrandomtalk5", "$blv_neutralrandomtalk6", "$blv_neutralrandomtalk7", "$blv_neutralrandomtalk8", "$blv_neutralrandomtalk9",
			"$blv_neutralrandomtalk10"
		};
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
