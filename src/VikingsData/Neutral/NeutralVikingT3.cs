/*
 * Builds a networked, tameable NPC prefab for the tier-3 neutral renegade by cloning the game's
 * Player prefab, removing its player-only components and adding Humanoid, MonsterAI, Tameable,
 * NpcTalk and the mod's own helper components. Init is the only public entry point. Each private
 * Set or Setup method fills in one component and is called right after that component is added.
 * The Humanoid reference is captured by a config-change handler, so health edits made later still
 * reach this prefab. ObjectDB.instance must already exist when Init runs, because the armor sets
 * and the food list are resolved from it.
 */
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral;

public static class NeutralVikingT3
{
	public static void Init(ZNetScene zNetScene)
	{
		// The clone keeps the Player prefab's model, ZNetView, ZSyncTransform and ZSyncAnimation.
		// The code below fetches those with GetComponent and never adds them, so they have to come
		// from this clone.
		GameObject gameObject = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT3");
		// Passing false to SetParent keeps the clone's local position, rotation and scale rather
		// than its world ones.
		gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
		// The player-only components go before the NPC components are added, so that input and
		// player logic do not drive the object alongside MonsterAI.
		Helper.RemoveComponent(gameObject, typeof(PlayerController));
		Helper.RemoveComponent(gameObject, typeof(Player));
		Helper.RemoveComponent(gameObject, typeof(Talker));
		Helper.RemoveComponent(gameObject, typeof(Skills));
		Humanoid humanoid = gameObject.AddComponent<Humanoid>();
		// Configuring the Humanoid here, before NpcTalk exists, matters because SetupNpcTalk
		// copies m_name from it. Swapping the order would leave the talk name unset.
		SetHumanoid(humanoid, zNetScene);
		MonsterAI monsterAI = gameObject.AddComponent<MonsterAI>();
		SetMonsterAI(monsterAI, zNetScene);
		ZNetView zNetView = gameObject.GetComponent<ZNetView>();
		// A persistent view keeps each spawned instance's network data saved with the world.
		zNetView.m_persistent = true;
		zNetView.m_distant = false;
		zNetView.m_type = ZDO.ObjectType.Default;
		zNetView.m_syncInitialScale = false;
		// Only position and rotation are synced. Scale, body velocity and parent sync stay off.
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
		// Drives an integer "idle" animation parameter across 5 values, changing every 3 seconds.
		gameObject.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>(1) { new() { m_name = "idle", m_values = 5, m_interval = 3f, m_floatValue = false, m_floatTransition = 1f } };
		gameObject.AddComponent<EquipmentAdjustment>();
		// Registration comes last, so the scene only receives the prefab after every component is
		// configured.
		Helper.AddClonedObject(zNetScene, gameObject, true);
	}

	private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
	{
		humanoid.m_name = "$brv_neutralrenegade_swamps";
		humanoid.m_group = "NeutralRenegadeVikingT3";
		// The faction decides which other characters this NPC treats as friend or foe.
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
		// The EyePos child comes from the cloned Player hierarchy and serves as the character's
		// eye point.
		humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
		humanoid.m_hitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_player_hit") }, new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_hit") } };
		humanoid.m_critHitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit") } };
		humanoid.m_backstabHitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab") } };
		// The BLV_VikingRagdoll prefab is looked up in the ZNetScene, so it has to be registered
		// there before Init runs.
		humanoid.m_deathEffects.m_effectPrefabs = new EffectList.EffectData[2]
		{
			new()
			{
				m_prefab = zNetScene.GetPrefab("vfx_player_death")
			},
			new() { m_prefab = zNetScene.GetPrefab("BLV_VikingRagdoll") }
		};
		humanoid.m_tolerateWater = true;
		// The handler closes over this prefab's Humanoid, so changing the config value to, say,
		// 500 sets the prefab's m_health to 500. The next line sets the starting value, because
		// the handler only fires on later changes.
		ConfigData._renegadeTier3Health.SettingChanged += delegate
		{
			humanoid.m_health = ConfigData._renegadeTier3Health.Value;
		};
		humanoid.m_health = ConfigData._renegadeTier3Health.Value;
		// Chop, pickaxe and spirit damage have no effect. Every other listed type is taken
		// normally.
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
		// Two armor sets are offered for random equipping; both use the same CapeTrollHide cape.
		humanoid.m_randomSets = new Humanoid.ItemSet[2]
		{
			new()
			{
				m_items = new GameObject[]
				{
					ObjectDB.instance.GetItemPrefab("HelmetIron"),
					ObjectDB.instance.GetItemPrefab("ArmorIronChest"),
					ObjectDB.instance.GetItemPrefab("ArmorIronLegs"),
					ObjectDB.instance.GetItemPrefab("CapeTrollHide")
				}
			},
			new()
			{
				m_items = new GameObject[]
				{
					ObjectDB.instance.GetItemPrefab("HelmetRoot"),
					ObjectDB.instance.GetItemPrefab("ArmorRootChest"),
					ObjectDB.instance.GetItemPrefab("ArmorRootLegs"),
					ObjectDB.instance.GetItemPrefab("CapeTrollHide")
				}
			}
		};
		humanoid.m_consumeItemEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_creature_consume") } };
	}

	private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
	{
		monsterAI.m_viewRange = 40f;
		monsterAI.m_viewAngle = 90f;
		// A value of 9999 makes the hearing range effectively unlimited.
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
		// Not aggravatable, with player hunting and attacks on player objects both switched off.
		monsterAI.m_aggravatable = false;
		monsterAI.m_alertRange = 20f;
		monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
		monsterAI.m_fleeIfNotAlerted = false;
		// A threshold of 0 means low health never makes it flee.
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
		// The consume list is rebuilt only when VikingsFood has entries, and only then is the
		// healing pill added. For example, {"CookedMeat","Unknown"} yields CookedMeat's ItemDrop
		// and then the pill, because the where clause drops names ObjectDB cannot find.
		if (Plugin.VikingsFood.Count > 0)
		{
			monsterAI.m_consumeItems = new List<ItemDrop>();
			foreach (ItemDrop itemDrop in from name in Plugin.VikingsFood
				where ObjectDB.instance.GetItemPrefab(name) != null
				select ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>())
			{
				monsterAI.m_consumeItems.Add(itemDrop);
			}
			// The healing pill is appended after the food, so it is always the last entry.
			monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
		}
		monsterAI.m_consumeRange = 1.4f;
		monsterAI.m_consumeSearchRange = 20f;
		monsterAI.m_consumeSearchInterval = 10f;
	}

	private static void SetupTameable(Tameable tameable, ZNetScene zNetScene)
	{
		// Once fed, the NPC stays fed for 600 seconds. Taming takes 1800 seconds.
		tameable.m_fedDuration = 600f;
		tameable.m_tamingTime = 1800f;
		tameable.m_tamedEffect.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_creature_tamed") } };
		tameable.m_sootheEffect.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_creature_soothed") } };
		tameable.m_petEffect.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"), m_variant = 0 } };
		// Commandable lets its owner give it commands once it is tamed.
		tameable.m_commandable = true;
		tameable.m_unsummonDistance = 0f;
		tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
	}

	/// <summary>
	/// Takes the Character so the speech name matches the m_name set in SetHumanoid.
	/// </summary>
	private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
	{
		List<string> randomTalk = new List<string> { "$blv_neutralrandomtalk1", "$blv_neutralrandomtalk2", "$blv_neutralrandomtalk3", "$blv_neutralrandomtalk4", "$blv_neutralrandomtalk5", "$blv_neutralrandomtalk6", "$blv_neutralrandomtalk7", "$blv_neutralrandomtalk8", "$blv_neutralrandomtalk9", "$blv_neutralrandomtalk10" };
		npcTalk.m_name = character.m_name;
		npcTalk.m_maxRange = 20f;
		// Greeting and farewell ranges of 0 leave only random lines within 20 units.
		npcTalk.m_greetRange = 0f;
		npcTalk.m_byeRange = 0f;
		npcTalk.m_offset = 2.2f;
		npcTalk.m_minTalkInterval = 3f;
		npcTalk.m_hideDialogDelay = 9f;
		npcTalk.m_randomTalkInterval = 30f;
		// Random lines use a 30-second interval and a 0.75 chance, picking from the ten
		// localization keys above.
		npcTalk.m_randomTalkChance = 0.75f;
		npcTalk.m_randomTalk = randomTalk;
	}
}
