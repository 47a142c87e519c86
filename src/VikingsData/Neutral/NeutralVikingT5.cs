/*
 * Builds a networked NPC prefab named BRV_NeutralVikingT5 by cloning the scene's Player prefab and
 * registers it with the scene. Init strips the player-only components, then adds a Humanoid,
 * MonsterAI, Tameable, NpcTalk and several plugin components, and configures them through the
 * private Set and Setup helpers. Helper.AddClonedObject registers the finished prefab last.
 * SetHumanoid must run before SetupNpcTalk, because the talk name is copied from humanoid.m_name.
 * ObjectDB.instance must already be loaded, since the equipment set and the food list are looked
 * up there. Health comes from a config entry and is re-read whenever that setting changes.
 */
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral;

public static class NeutralVikingT5
{
    public static void Init(ZNetScene zNetScene)
    {
        // The clone supplies the model, the EyePos child and the ZNetView, ZSyncTransform and
        // ZSyncAnimation components. The GetComponent calls below expect those to come from the
        // clone, since they are never added here.
        var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT5");

        // With worldPositionStays set to false, the clone keeps its local transform values when it
        // is placed under the plugin's prefab container.
        prefab.transform.SetParent(Plugin._PrefabContainer.transform, false);
        // The player-only components are removed before the Humanoid and MonsterAI are added, so
        // that those two drive the character instead.
        Helper.RemoveComponent(prefab, typeof(PlayerController));
        Helper.RemoveComponent(prefab, typeof(Player));
        Helper.RemoveComponent(prefab, typeof(Talker));
        Helper.RemoveComponent(prefab, typeof(Skills));

        // The same Humanoid instance goes to SetHumanoid and later to SetupNpcTalk. Keep this
        // order, because NpcTalk copies m_name only after SetHumanoid has written it.
        Humanoid humanoid = prefab.AddComponent<Humanoid>();
        SetHumanoid(humanoid, zNetScene);
        SetMonsterAI(prefab.AddComponent<MonsterAI>(), zNetScene);
        // The network view is persistent and not distant, uses the default object type and does
        // not sync the initial scale.
        ZNetView znv = prefab.GetComponent<ZNetView>();
        znv.m_persistent = true;
        znv.m_distant = false;
        znv.m_type = ZDO.ObjectType.Default;
        znv.m_syncInitialScale = false;
        // Only position and rotation are synced; scale, body velocity and character-parent sync
        // are turned off.
        ZSyncTransform zst = prefab.GetComponent<ZSyncTransform>();
        zst.m_syncPosition = true;
        zst.m_syncRotation = true;
        zst.m_syncScale = false;
        zst.m_syncBodyVelocity = false;
        zst.m_characterParentSync = false;
        ZSyncAnimation zsa = prefab.GetComponent<ZSyncAnimation>();
        zsa.m_smoothCharacterSpeeds = true;
        prefab.AddComponent<RenegadeSetup>();
        // Tameable and NpcTalk are configured as soon as they are added. TamedFix and
        // EquipmentAdjustment keep their defaults, and RandomAnimation gets only the idle entry
        // below.
        SetupTameable(prefab.AddComponent<Tameable>(), zNetScene);
        SetupNpcTalk(prefab.AddComponent<NpcTalk>(), humanoid);
        prefab.AddComponent<TamedFix>();
        // A single random-animation entry drives the idle parameter, with m_values 5 and
        // m_interval 3.
        prefab.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>
        {
            new()
            {
                m_name = "idle",
                m_values = 5,
                m_interval = 3,
            },
        };
        prefab.AddComponent<EquipmentAdjustment>();
        // Registration comes last, after every component has been added and configured.
        Helper.AddClonedObject(zNetScene, prefab);
    }

    /// <summary>
    /// Fills in the movement, effect, health, damage and equipment fields of the prefab's Humanoid.
    /// Effect prefabs are read from zNetScene and armour from ObjectDB.instance, so both must
    /// already hold those entries.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        // SetupNpcTalk later copies this localisation key into NpcTalk.m_name.
        humanoid.m_name = "$brv_neutralrenegade_plains";
        humanoid.m_group = "NeutralRenegadeVikingT5";
        humanoid.m_faction = Character.Faction.Dverger;
        humanoid.m_crouchSpeed = 2f;
        humanoid.m_walkSpeed = 1.6f;
        humanoid.m_speed = 4f;
        humanoid.m_turnSpeed = 300f;
        humanoid.m_runSpeed = 7f;
        humanoid.m_runTurnSpeed = 300f;
        humanoid.m_acceleration = 0.8f;
        humanoid.m_jumpForce = 8f;
        humanoid.m_jumpForceForward = 2;
        humanoid.m_jumpForceTiredFactor = 0.6f;
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1.5f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = 0.05f;
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // Finds the EyePos child inherited from the cloned Player hierarchy.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
        humanoid.m_hitEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_player_hit"), m_enabled = true, m_variant = -1 },
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_hit"), m_enabled = true, m_variant = -1 },
        };
        humanoid.m_critHitEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1 },
        };
        humanoid.m_backstabHitEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1 },
        };
        humanoid.m_deathEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_player_death"), m_enabled = true, m_variant = -1 },
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("BLV_VikingRagdoll"), m_enabled = true, m_variant = -1 },
        };
        humanoid.m_tolerateWater = true;
        // The handler captures this prefab's Humanoid and rewrites its m_health whenever the
        // tier-5 health setting changes. The assignment after it sets the starting value. Each
        // call to Init subscribes one more handler.
        ConfigData._renegadeTier5Health.SettingChanged += (a, b) =>
        {
            humanoid.m_health = ConfigData._renegadeTier5Health.Value;
        };
        humanoid.m_health = ConfigData._renegadeTier5Health.Value;
        // Chop, pickaxe and spirit damage are Immune; blunt, slash, pierce, fire, frost and
        // lightning stay Normal.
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
            m_spirit = HitData.DamageModifier.Immune,
        };
        humanoid.m_staggerWhenBlocked = true;
        humanoid.m_staggerDamageFactor = 0.4f;
        // There is only one ItemSet, holding helmet, cuirass, greaves and cape, so it is the only
        // set the random choice can pick.
        humanoid.m_randomSets = new[]
        {
            new Humanoid.ItemSet
            {
                m_items = new[]
                {
                    ObjectDB.instance.GetItemPrefab("HelmetPadded"),
                    ObjectDB.instance.GetItemPrefab("ArmorPaddedCuirass"),
                    ObjectDB.instance.GetItemPrefab("ArmorPaddedGreaves"),
                    ObjectDB.instance.GetItemPrefab("CapeLox"),
                },
            },
        };
        humanoid.m_consumeItemEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
                { m_prefab = zNetScene.GetPrefab("sfx_creature_consume"), m_enabled = true, m_variant = -1 },
        };
    }

    /// <summary>
    /// Sets the perception, wandering, combat and eating behaviour of the MonsterAI. The alert and
    /// idle voice sounds come from zNetScene prefabs.
    /// </summary>
    private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
    {
        monsterAI.m_viewRange = 40;
        monsterAI.m_viewAngle = 90;
        monsterAI.m_hearRange = 9999;
        monsterAI.m_mistVision = false;
        monsterAI.m_alertedEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
                { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"), m_enabled = true, m_variant = -1 },
        };
        monsterAI.m_idleSound.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
                { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"), m_enabled = true, m_variant = 0 },
        };
        monsterAI.m_idleSoundInterval = 10f;
        monsterAI.m_idleSoundChance = 0.5f;
        monsterAI.m_pathAgentType = Pathfinding.AgentType.Humanoid;
        monsterAI.m_moveMinAngle = 90;
        monsterAI.m_smoothMovement = true;
        monsterAI.m_serpentMovement = false;
        monsterAI.m_jumpInterval = 0f;
        monsterAI.m_randomCircleInterval = 2f;
        monsterAI.m_randomMoveInterval = 10;
        monsterAI.m_randomMoveRange = 10f;
        monsterAI.m_avoidFire = false;
        monsterAI.m_afraidOfFire = false;
        monsterAI.m_avoidWater = true;
        monsterAI.m_aggravatable = false;
        monsterAI.m_alertRange = 20f;
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
        monsterAI.m_fleeIfNotAlerted = false;
        monsterAI.m_fleeIfLowHealth = 0f;
        // Here circling while charging is on, and hunting players and attacking player objects are
        // off.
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
        // When VikingsFood is empty, m_consumeItems is not assigned here and the healing pill is
        // not added either.
        if (Plugin.VikingsFood.Count != 0)
        {
            monsterAI.m_consumeItems = new List<ItemDrop>();
            // The Where filter skips names with no ObjectDB item, and Select looks each kept name
            // up again to get its ItemDrop. For example, with VikingsFood = [A, B] and only A in
            // ObjectDB, the list holds A's ItemDrop before the pill is appended.
            foreach (ItemDrop itemDrop in Plugin.VikingsFood.Where(name => ObjectDB.instance.GetItemPrefab(name) != null).Select(name => ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>()))
            {
                monsterAI.m_consumeItems.Add(itemDrop);
            }

            // The healing pill is appended after the food items, so it is the last entry whenever
            // this list is built. Plugin._healingPill must already be set at this point.
            monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
        }
        monsterAI.m_consumeRange = 1.4f;
        monsterAI.m_consumeSearchRange = 20f;
        monsterAI.m_consumeSearchInterval = 10f;
    }

    /// <summary>
    /// Sets m_fedDuration to 600 and m_tamingTime to 1800, attaches the tamed, soothe and pet
    /// effects, and makes the NPC commandable. Both unsummon values are 0.
    /// </summary>
    private static void SetupTameable(Tameable tameable, ZNetScene zNetScene)
    {
        tameable.m_fedDuration = 600f;
        tameable.m_tamingTime = 1800f;
        tameable.m_tamedEffect.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
                { m_prefab = zNetScene.GetPrefab("fx_creature_tamed"), m_enabled = true, m_variant = -1 },
        };
        tameable.m_sootheEffect.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
                { m_prefab = zNetScene.GetPrefab("vfx_creature_soothed"), m_enabled = true, m_variant = -1 },
        };
        tameable.m_petEffect.m_effectPrefabs = new[]
        {
            new EffectList.EffectData
                { m_prefab = zNetScene.GetPrefab("fx_skeleton_pet"), m_enabled = true, m_variant = 0 },
        };
        tameable.m_commandable = true;
        tameable.m_unsummonDistance = 0f;
        tameable.m_unsummonOnOwnerLogoutSeconds = 0f;
    }

    /// <summary>
    /// Gives the NPC ten random-talk localisation keys and sets its talk ranges and timing; the
    /// greet and bye ranges are 0.
    /// </summary>
    private static void SetupNpcTalk(NpcTalk npcTalk, Character character)
    {
        List<string> talks = new()
        {
            "$blv_neutralrandomtalk1",
            "$blv_neutralrandomtalk2",
            "$blv_neutralrandomtalk3",
            "$blv_neutralrandomtalk4",
            "$blv_neutralrandomtalk5",
            "$blv_neutralrandomtalk6",
            "$blv_neutralrandomtalk7",
            "$blv_neutralrandomtalk8",
            "$blv_neutralrandomtalk9",
            "$blv_neutralrandomtalk10",
        };
        // Copies the name of the character passed in, so that character must already hold the
        // value written by SetHumanoid.
        npcTalk.m_name = character.m_name;
        npcTalk.m_maxRange = 20f;
        npcTalk.m_greetRange = 0f;
        npcTalk.m_byeRange = 0f;
        npcTalk.m_offset = 2.2f;
        npcTalk.m_minTalkInterval = 3;
        npcTalk.m_hideDialogDelay = 9f;
        npcTalk.m_randomTalkInterval = 30f;
        npcTalk.m_randomTalkChance = 0.75f;
        npcTalk.m_randomTalk = talks;
    }
}
