/*
 * Builds a networked NPC prefab named BRV_NeutralVikingT6Magic by cloning the scene's Player
 * prefab and registers it with the scene. Init removes the player-only components, adds a
 * Humanoid, MonsterAI, Tameable, NpcTalk and plugin components, and configures them through the
 * private helpers before Helper.AddClonedObject registers the result. SetHumanoid has to run
 * before SetupNpcTalk, which copies the Humanoid's name. The Humanoid carries the mage equipment
 * set and a health value bound to the tier-6 magic config entry. ObjectDB.instance must be loaded
 * first, because both the armour and the food items are looked up there.
 */
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Neutral;

public static class NeutralVikingT6Magic
{
    public static void Init(ZNetScene zNetScene)
    {
        // The clone supplies the model, the EyePos child and the network and sync components; the
        // GetComponent calls below depend on them, since none of them are added here.
        var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BRV_NeutralVikingT6Magic");

        // Passing false keeps the clone's local transform values when it is reparented under the
        // plugin's prefab container.
        prefab.transform.SetParent(Plugin._PrefabContainer.transform, false);
        // The player-specific components are stripped before the Humanoid and MonsterAI are
        // attached, so that those two control the NPC.
        Helper.RemoveComponent(prefab, typeof(PlayerController));
        Helper.RemoveComponent(prefab, typeof(Player));
        Helper.RemoveComponent(prefab, typeof(Talker));
        Helper.RemoveComponent(prefab, typeof(Skills));

        // This Humanoid is shared by SetHumanoid and SetupNpcTalk. Swapping those calls would
        // leave NpcTalk copying a name that has not been set yet.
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
        // Position and rotation are synced; scale, body velocity and character-parent sync are
        // not.
        ZSyncTransform zst = prefab.GetComponent<ZSyncTransform>();
        zst.m_syncPosition = true;
        zst.m_syncRotation = true;
        zst.m_syncScale = false;
        zst.m_syncBodyVelocity = false;
        zst.m_characterParentSync = false;
        ZSyncAnimation zsa = prefab.GetComponent<ZSyncAnimation>();
        zsa.m_smoothCharacterSpeeds = true;
        prefab.AddComponent<RenegadeSetup>();
        // Tameable and NpcTalk get their settings right after being added. TamedFix and
        // EquipmentAdjustment keep their defaults, and RandomAnimation receives only the idle
        // entry.
        SetupTameable(prefab.AddComponent<Tameable>(), zNetScene);
        SetupNpcTalk(prefab.AddComponent<NpcTalk>(), humanoid);
        prefab.AddComponent<TamedFix>();
        // One random-animation entry drives the idle parameter with m_values 5 and m_interval 3.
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
        // The prefab is registered only once every component on it is configured.
        Helper.AddClonedObject(zNetScene, prefab);
    }

    /// <summary>
    /// Sets the movement, effects, health, damage modifiers and equipment of the prefab's Humanoid.
    /// It needs zNetScene for the effect prefabs and ObjectDB.instance for the mage armour.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        // SetupNpcTalk later reuses this localisation key as the talk name.
        humanoid.m_name = "$brv_neutralrenegade_mistlandsmagic";
        humanoid.m_group = "NeutralRenegadeVikingT6Magic";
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
        // The handler holds on to this Humanoid and writes the tier-6 magic health value into
        // m_health each time the setting changes. The line after it applies the current value
        // once, and every call to Init adds one more handler.
        ConfigData._renegadeTier6MagicHealth.SettingChanged += (a, b) =>
        {
            humanoid.m_health = ConfigData._renegadeTier6MagicHealth.Value;
        };
        humanoid.m_health = ConfigData._renegadeTier6MagicHealth.Value;
        // Chop, pickaxe and spirit damage are Immune; every other listed type is Normal.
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
        // The single ItemSet holds the mage helmet, chest, legs and feather cape, so every random
        // pick lands on this set.
        humanoid.m_randomSets = new[]
        {
            new Humanoid.ItemSet
            {
                m_items = new[]
                {
                    ObjectDB.instance.GetItemPrefab("HelmetMage"),
                    ObjectDB.instance.GetItemPrefab("ArmorMageChest"),
                    ObjectDB.instance.GetItemPrefab("ArmorMageLegs"),
                    ObjectDB.instance.GetItemPrefab("CapeFeather"),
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
    /// Sets the perception, wandering, combat and eating behaviour of the MonsterAI, with the alert
    /// and idle voice sounds taken from zNetScene.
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
        // Unlike the tier-5 neutral viking, this one does not circle while charging; hunting
        // players and attacking player objects are also off.
        monsterAI.m_circulateWhileCharging = false;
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
        // The consume list is created only when VikingsFood has entries; otherwise m_consumeItems
        // keeps its existing value and no pill is added.
        if (Plugin.VikingsFood.Count != 0)
        {
            monsterAI.m_consumeItems = new List<ItemDrop>();
            // Food names missing from ObjectDB are filtered out, and each remaining name is looked
            // up a second time to fetch its ItemDrop. With VikingsFood = [X, Y] and only Y known,
            // the list becomes [Y's ItemDrop] followed by the pill.
            foreach (ItemDrop itemDrop in Plugin.VikingsFood.Where(name => ObjectDB.instance.GetItemPrefab(name) != null).Select(name => ObjectDB.instance.GetItemPrefab(name).GetComponent<ItemDrop>()))
            {
                monsterAI.m_consumeItems.Add(itemDrop);
            }

            // The healing pill always follows the food entries inside this branch;
            // Plugin._healingPill has to exist by this point.
            monsterAI.m_consumeItems.Add(Plugin._healingPill.GetComponent<ItemDrop>());
        }

        monsterAI.m_consumeRange = 1.4f;
        monsterAI.m_consumeSearchRange = 20f;
        monsterAI.m_consumeSearchInterval = 10f;
    }

    /// <summary>
    /// Sets a fed duration of 600 and a taming time of 1800, adds the tamed, soothe and pet
    /// effects, and enables commands. Both unsummon values are zeroed.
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
    /// Assigns ten random-talk localisation keys, a talk range of 20 and a 0.75 random-talk chance;
    /// the greet and bye ranges are 0.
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
        // The name is taken from the passed character, which therefore must have gone through
        // SetHumanoid first.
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
