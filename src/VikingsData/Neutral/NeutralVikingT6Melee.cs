/*
 * Builds a neutral tier-6 melee NPC prefab from the game's Player prefab. It strips the
 * player-only components, adds a Humanoid and a MonsterAI in their place, and registers the result
 * with the ZNetScene. Init runs the four private setters in a fixed order, and SetHumanoid must
 * come before SetupNpcTalk because the talk component copies the Humanoid's name. Health comes
 * from configuration and is kept in step by a SettingChanged handler that writes into this
 * prefab's Humanoid. The AI's food list is built from Plugin.VikingsFood, with the plugin's
 * healing pill added after it.
 */
using System.Collections.Generic;
using System.Linq;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral;

public static class NeutralVikingT6Melee
{
	public static void Init(ZNetScene zNetScene)
	{
		// Starting from the Player prefab brings the body, animator and network components along;
		// ZNetView, ZSyncTransform and ZSyncAnimation are later fetched with GetComponent, not
		// added.
		GameObject vikingsClone = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT6Melee");
		// Passing false for worldPositionStays keeps the clone's local position, rotation and
		// scale unchanged when it moves under the container.
		vikingsClone.transform.SetParent(Plugin._PrefabContainer.transform, false);
		// The player-input and player-only components come off before the Humanoid is added, so
		// MonsterAI is what steers this character.
		Helper.RemoveComponent(vikingsClone, typeof(PlayerController));
		Helper.RemoveComponent(vikingsClone, typeof(Player));
		Helper.RemoveComponent(vikingsClone, typeof(Talker));
		Helper.RemoveComponent(vikingsClone, typeof(Skills));
		Humanoid humanoid = vikingsClone.AddComponent<Humanoid>();
		// SetHumanoid must run before SetupNpcTalk below, which copies humanoid.m_name; in the
		// reverse order NpcTalk would get the name a fresh Humanoid starts with.
		SetHumanoid(humanoid, zNetScene);
		SetMonsterAI(vikingsClone.AddComponent<MonsterAI>(), zNetScene);
		// These network components must already exist on the clone; only GetComponent is used, so
		// a missing one throws a NullReferenceException on the next assignment.
		ZNetView znv = vikingsClone.GetComponent<ZNetView>();
		znv.m_persistent = true;
		znv.m_distant = false;
		znv.m_type = ZDO.ObjectType.Default;
		znv.m_syncInitialScale = false;
		ZSyncTransform zsynctransform = vikingsClone.GetComponent<ZSyncTransform>();
		// Position and rotation are synced over the network, while scale and body velocity are
		// not.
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
		// A single random value named idle, with five values and a 3-second interval, set as an
		// integer rather than a float.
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
		// Registration comes only after every component above is configured.
		Helper.AddClonedObject(zNetScene, vikingsClone, true);
	}

	/// <summary>
	/// Fills the prefab's Humanoid with movement, effects, damage modifiers, health and gear; the
	/// config handler registered here keeps a reference to this Humanoid.
	/// </summary>
	private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
	{
		humanoid.m_name = "$blv_neutralrenegade_mistlandsmelee";
		humanoid.m_group = "NeutralRenegadeVikingT6Melee";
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
		// EyePos is searched for anywhere under the clone, depth first, and becomes the Humanoid's
		// eye point.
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
		humanoid.m_tolerateWater = true;
		// The handler fires only on later changes, so the line after it sets the starting value.
		// For example, changing the entry from 1000 to 1500 writes 1500 into m_health. Each Init
		// call adds one more handler.
		ConfigData._renegadeTier6MeleeHealth.SettingChanged += delegate
		{
			humanoid.m_health = ConfigData._renegadeTier6MeleeHealth.Value;
		};
		humanoid.m_health = ConfigData._renegadeTier6MeleeHealth.Value;
		// Chop, pickaxe and spirit are Immune, and the other listed types are Normal; poison is
		// not set and keeps the struct's default.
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
		// A single item set of four armor pieces, so any pick among the sets yields this gear.
		humanoid.m_randomSets = new Humanoid.ItemSet[1]
		{
			new Humanoid.ItemSet
			{
				m_items = new GameObject[4]
				{
					ObjectDB.instance.GetItemPrefab("HelmetCarapace"),
					ObjectDB.instance.GetItemPrefab("ArmorCarapaceChest"),
					ObjectDB.instance.GetItemPrefab("ArmorCarapaceLegs"),
					ObjectDB.instance.GetItemPrefab("CapeFeather")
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
	/// Configures senses, movement and feeding for the AI; unlike the tier-7 magic builder, it
	/// circles while charging and does not attack player objects.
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
		// The consume list is replaced only when VikingsFood has names; when it is empty,
		// m_consumeItems keeps its starting value and the healing pill is not added.
		if (Plugin.VikingsFood.Count > 0)
		{
			monsterAI.m_consumeItems = new List<ItemDrop>();
			// Names with no ObjectDB prefab are dropped, and each name is looked up twice. For
			// example, VikingsFood [A, Unknown] yields [A's ItemDrop, healing pill].
			foreach (ItemDrop itemDrop in from name in Plugin.VikingsFood
				where ObjectDB.instance.GetItemPrefab(name) != null
				select ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>())
			{
				monsterAI.m_consumeItems.Add(itemDrop);
			}
			// Inside this branch the healing pill is always the last entry, after the food.
			monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
		}
		monsterAI.m_consumeRange = 1.4f;
		monsterAI.m_consumeSearchRange = 20f;
		monsterAI.m_consumeSearchInterval = 10f;
	}

	/// <summary>
	/// Taming takes 1800 seconds (30 minutes), and each feeding lasts 600 seconds (10 minutes); the
	/// tamed NPC can be commanded.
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
	/// The NpcTalk shares the character's display name, so it has to be called after SetHumanoid.
	/// It offers ten random lines on a 30-second interval with a 0.75 chance, and greet and bye
	/// ranges are 0.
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
