/*
 * Builds the tier-4 neutral renegade NPC prefab: it clones the Player prefab, removes its player
 * components and adds Humanoid, MonsterAI, Tameable, NpcTalk and the mod's helper components. The
 * steps match the tier-3 builder except for the prefab name, display name, group, health config
 * entry and armor sets. Init calls each private setup method right after adding its component.
 * Health stays linked to the tier-4 config entry through a captured handler. ObjectDB.instance has
 * to be ready before Init.
 */
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral;

public static class NeutralVikingT4
{
	public static void Init(ZNetScene zNetScene)
	{
		// GetComponent below expects the ZNetView, ZSyncTransform and ZSyncAnimation that this
		// clone inherits from Player.
		GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT4");
		// With false, the clone keeps its local transform under the container rather than its
		// world transform.
		gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
		// Removing the player components first stops player control and player logic from running
		// beside the AI.
		Helper.RemoveComponent(gameObject, typeof(PlayerController));
		Helper.RemoveComponent(gameObject, typeof(Player));
		Helper.RemoveComponent(gameObject, typeof(Talker));
		Helper.RemoveComponent(gameObject, typeof(Skills));
		Humanoid humanoid = gameObject.AddComponent<Humanoid>();
		// This has to run before SetupNpcTalk, which reads humanoid.m_name.
		SetHumanoid(humanoid, zNetScene);
		MonsterAI monsterAI = gameObject.AddComponent<MonsterAI>();
		SetMonsterAI(monsterAI, zNetScene);
		ZNetView zNetView = gameObject.GetComponent<ZNetView>();
		// Instances stay persistent, so their network data is kept with the world.
		zNetView.m_persistent = true;
		zNetView.m_distant = false;
		zNetView.m_type = ZDO.ObjectType.Default;
		zNetView.m_syncInitialScale = false;
		// Only position and rotation are synced.
		ZSyncTransform zSyncTransform = gameObject.GetComponent<ZSyncTransform>();
		zSyncTransform.m_syncPosition = true;
		zSyncTransform.m_syncRotation = true;
		zSyncTransform.m_syncScale = false;
		zSyncTransform.m_syncBodyVelocity = false;
		zSyncTransform.m_characterParentSync = false;
		ZSyncAnimation zSyncAnimation = gameObject.GetComponent<ZSyncAnimation>();
		zSyncAnimation.m_smoothCharacterSpeeds = true;
		gameObject.AddComponent<RenegadeSetup>();
		Tameable tameable = gameObject.AddComponent<Tameable>();
		SetupTameable(tameable, zNetScene);
		NpcTalk npcTalk = gameObject.AddComponent<NpcTalk>();
		SetupNpcTalk(npcTalk, humanoid);
		gameObject.AddComponent<TamedFix>();
		// An integer "idle" parameter cycles through 5 values every 3 seconds.
		gameObject.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>(1) { new() { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1f } };
		gameObject.AddComponent<EquipmentAdjustment>();
		// Adding the prefab to the scene comes last, after every field is set.
		Helper.AddClonedObject(zNetScene, gameObject, true);
	}

	private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
	{
		humanoid.m_name = "$brv_neutralrenegade_mountains";
		humanoid.m_group = "NeutralRenegadeVikingT4";
		// The faction decides which characters it treats as friend or foe.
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
		// EyePos comes from the cloned Player hierarchy.
		humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
		humanoid.m_hitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_player_hit") }, new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_hit") } };
		humanoid.m_critHitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit") } };
		humanoid.m_backstabHitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab") } };
		// The ragdoll prefab has to be in the ZNetScene before Init.
		humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[2]
		{
			new()
			{
				m_prefab = zNetScene.GetPrefab("vfx_player_death")
			},
			new() { m_prefab = zNetScene.GetPrefab("BLV_VikingRagdoll") }
		};
		humanoid.m_tolerateWater = true;
		// A config change to 800, for example, sets this prefab's m_health to 800. The line after
		// the handler applies the current value at build time.
		ConfigData._renegadeTier4Health.SettingChanged += delegate
		{
			humanoid.m_health = ConfigData._renegadeTier4Health.Value;
		};
		humanoid.m_health = ConfigData._renegadeTier4Health.Value;
		// Immune to chop, pickaxe and spirit. All other types are normal.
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
		// Two random armor sets, Drake/Wolf and Fenring, share CapeWolf.
		humanoid.m_randomSets = new Humanoid.ItemSet[2]
		{
			new()
			{
				m_items = new GameObject[]
				{
					ObjectDB.instance.GetItemPrefab("HelmetDrake"),
					ObjectDB.instance.GetItemPrefab("ArmorWolfChest"),
					ObjectDB.instance.GetItemPrefab("ArmorWolfLegs"),
					ObjectDB.instance.GetItemPrefab("CapeWolf")
				}
			},
			new()
			{
				m_items = new GameObject[]
				{
					ObjectDB.instance.GetItemPrefab("HelmetFenring"),
					ObjectDB.instance.GetItemPrefab("ArmorFenringChest"),
					ObjectDB.instance.GetItemPrefab("ArmorFenringLegs"),
					ObjectDB.instance.GetItemPrefab("CapeWolf")
				}
			}
		};
		humanoid.m_consumeItemEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_creature_consume") } };
	}

	private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
	{
		monsterAI.m_viewRange = 40f;
		monsterAI.m_viewAngle = 90f;
		// A range of 9999 makes hearing effectively unlimited.
		monsterAI.m_hearRange = 9999f;
		monsterAI.m_mistVision = false;
		monsterAI.m_alertedEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted") } };
		monsterAI.m_idleSound.m_effectPrefabs = new EffectList.EffectData[1]
		{
			new()
			{
				m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"),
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
		// Aggravation, player hunting and attacks on player objects are all off for this neutral
		// type.
		monsterAI.m_aggravatable = false;
		monsterAI.m_alertRange = 20f;
		monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
		monsterAI.m_fleeIfNotAlerted = false;
		// With 0, low health never triggers fleeing.
		monsterAI.m_fleeIfLowHealth = 0f;
		monsterAI.m_circulateWhileCharging = true;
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
		// The list is built only when VikingsFood is non-empty. Names unknown to ObjectDB are
		// skipped, and the healing pill is added after the food items.
		if (Plugin.VikingsFood.Count > 0)
		{
			monsterAI.m_consumeItems = new List<ItemDrop>();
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

	private static void SetupTameable(Tameable tameable, ZNetScene zNetScene)
	{
		// Feeding lasts 600 seconds. Taming takes 1800 seconds.
		tameable.m_fedDuration = 600f;
		tameable.m_tamingTime = 1800f;
		tameable.m_tamedEffect.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_creature_tamed") } };
		tameable.m_sootheEffect.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_creature_soothed") } };
		tameable.m_petEffect.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"), m_variant = 0 } };
		// Its owner can command it once tamed.
		tameable.m_commandable = true;
		tameable.m_unsummonDistance = 0f;
		tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
	}

	/// <summary>
	/// Copies the name from the Character, so SetHumanoid has to run first.
	/// </summary>
	private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
	{
		List<string> randomTalk = new List<string> { "$blv_neutralrandomtalk1", "$blv_neutralrandomtalk2", "$blv_neutralrandomtalk3", "$blv_neutralrandomtalk4", "$blv_neutralrandomtalk5", "$blv_neutralrandomtalk6", "$blv_neutralrandomtalk7", "$blv_neutralrandomtalk8", "$blv_neutralrandomtalk9", "$blv_neutralrandomtalk10" };
		npcTalk.m_name = character.m_name;
		npcTalk.m_maxRange = 20f;
		// Zero greet and bye ranges leave only random lines within 20 units.
		npcTalk.m_greetRange = 0f;
		npcTalk.m_byeRange = 0f;
		npcTalk.m_offset = 2.2f;
		npcTalk.m_minTalkInterval = 3f;
		npcTalk.m_hideDialogDelay = 9f;
		npcTalk.m_randomTalkInterval = 30f;
		// A random line has a 0.75 chance at each 30-second interval.
		npcTalk.m_randomTalkChance = 0.75f;
		npcTalk.m_randomTalk = randomTalk;
	}
}
