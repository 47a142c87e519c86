/*
 * Builds the tier-one renegade enemy prefab by cloning the game's Player prefab, stripping its
 * player-only components and giving it a Humanoid driven by a MonsterAI. Init is the single entry
 * point. It calls SetHumanoid and SetMonsterAI on the freshly added components and retunes the
 * network sync components inherited from the clone. It then attaches drop, idle-animation and
 * equipment components and hands the finished prefab to Helper.AddClonedObject. Health and drops
 * are read from ConfigData, and only health stays live through a change handler.
 */
using System.Collections.Generic;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.VikingsData.Renegade;

public static class RenegadeVikingT1
{
    /// <summary>
    /// Needs a ZNetScene whose prefab list already holds Player and every effect prefab named
    /// below. ObjectDB.instance must also be set, because SetHumanoid dereferences it for the
    /// armour items and a null there throws partway through the build.
    /// </summary>
    public static void Init(ZNetScene zNetScene)
    {
        var prefab = Helper.Clone(zNetScene.GetPrefab("Player"), "BLV_RenegadeVikingT1");
        prefab.transform.SetParent(Plugin._PrefabContainer.transform, false);

        // In the game's class hierarchy Player is itself a Humanoid, so it has to be removed
        // before a separate Humanoid is added; otherwise the object would carry two character
        // components. The other three are player-side pieces that this AI-driven copy does
        // without.
        Helper.RemoveComponent(prefab, typeof(PlayerController));
        Helper.RemoveComponent(prefab, typeof(Player));
        Helper.RemoveComponent(prefab, typeof(Talker));
        Helper.RemoveComponent(prefab, typeof(Skills));

        var humanoid = prefab.AddComponent<Humanoid>();
        SetHumanoid(humanoid, zNetScene);

        var monsterAI = prefab.AddComponent<MonsterAI>();
        SetMonsterAI(monsterAI, zNetScene);

        // The clone keeps the Player's ZNetView, ZSyncTransform and ZSyncAnimation, so they are
        // retuned in place rather than added. Only position and rotation are synced, and initial
        // scale is not sent.
        ZNetView zNetView = prefab.GetComponent<ZNetView>();
        zNetView.m_persistent = true;
        zNetView.m_distant = false;
        zNetView.m_type = ZDO.ObjectType.Default;
        zNetView.m_syncInitialScale = false;
        var zSyncTransform = prefab.GetComponent<ZSyncTransform>();
        zSyncTransform.m_syncPosition = true; zSyncTransform.m_syncRotation = true;
        zSyncTransform.m_syncScale = false; zSyncTransform.m_syncBodyVelocity = false;
        zSyncTransform.m_characterParentSync = false;
        prefab.GetComponent<ZSyncAnimation>().m_smoothCharacterSpeeds = true;

        prefab.AddComponent<RenegadeSetup>();
        // The four drop settings are read once, at this point. There is no change handler for
        // them, unlike health, so edited drop settings reach this prefab only when Init runs
        // again.
        SetupDropList(prefab.AddComponent<CharacterDrop>(), zNetScene);
        // Drives the animator parameter named idle with one of five integer values, picked again
        // on a three-second interval.
        prefab.AddComponent<RandomAnimation>().m_values = new List<RandomAnimation.RandomValue>
        {
            new()
            {
                m_name = "idle",
                m_values = 5,
                m_interval = 3f,
                m_floatValue = false,
                m_floatTransition = 1f
            }
        };
        prefab.AddComponent<EquipmentAdjustment>();
        Helper.AddClonedObject(zNetScene, prefab, overWrite: true);
    }

    /// <summary>
    /// Every tier sets the same movement, effect, resistance and stagger values. Only the display
    /// key, group, health setting and armour sets differ between them.
    /// </summary>
    private static void SetHumanoid(Humanoid humanoid, ZNetScene zNetScene)
    {
        humanoid.m_name = "$pelretia_renegademeadows";
        humanoid.m_group = "T1Vikings";
        humanoid.m_faction = Character.Faction.Demon;
        humanoid.m_crouchSpeed = 2f;
        humanoid.m_walkSpeed = 1.6f;
        humanoid.m_speed = 4f;
        humanoid.m_turnSpeed = 300f;
        humanoid.m_runSpeed = 7f;
        humanoid.m_runTurnSpeed = 300f;
        humanoid.m_acceleration = .8f;
        humanoid.m_jumpForce = 8f;
        humanoid.m_jumpForceForward = 2f;
        humanoid.m_jumpForceTiredFactor = .6f;
        humanoid.m_canSwim = true;
        humanoid.m_swimDepth = 1.5f;
        humanoid.m_swimSpeed = 2f;
        humanoid.m_swimTurnSpeed = 100f;
        humanoid.m_swimAcceleration = .05f;
        humanoid.m_groundTilt = Character.GroundTiltType.None;
        humanoid.m_groundTiltSpeed = 50f;
        // EyePos is a child transform inherited from the Player clone, so this lookup depends on
        // the clone step having run first.
        humanoid.m_eye = Utils.FindChild(humanoid.gameObject.transform, "EyePos");
        humanoid.m_hitEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_player_hit"), m_enabled = true, m_variant = -1 },
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_hit"), m_enabled = true, m_variant = -1 }
        };
        humanoid.m_critHitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_crit"), m_enabled = true, m_variant = -1 } };
        humanoid.m_backstabHitEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("fx_backstab"), m_enabled = true, m_variant = -1 } };
        humanoid.m_deathEffects.m_effectPrefabs = new[]
        {
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("vfx_ghost_death"), m_enabled = true, m_variant = -1 },
            new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_ghost_death"), m_enabled = true, m_variant = -1 }
        };
        humanoid.m_tolerateWater = true;
        // The lambda captures this prefab's Humanoid and writes to it directly. A health edit in
        // config therefore applies to characters spawned afterwards, while ones already in the
        // world keep the value Unity copied into them when they were instantiated.
        ConfigData._renegadeTier1Health.SettingChanged += (a, b) => humanoid.m_health = ConfigData._renegadeTier1Health.Value;
        humanoid.m_health = ConfigData._renegadeTier1Health.Value;
        // Chop, pickaxe and spirit damage do nothing to it, and every other listed type lands
        // unmodified.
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
        humanoid.m_staggerDamageFactor = .4f;
        // One armour set: leather helmet, chest and legs with a deer-hide cape. Each entry is
        // whatever ObjectDB returns for that name at Init time.
        humanoid.m_randomSets = new[]{new Humanoid.ItemSet
        {
            m_items = new[]
            {
                ObjectDB.instance.GetItemPrefab("HelmetLeather"),
                ObjectDB.instance.GetItemPrefab("ArmorLeatherChest"),
                ObjectDB.instance.GetItemPrefab("ArmorLeatherLegs"),
                ObjectDB.instance.GetItemPrefab("CapeDeerHide")
            }
        }};
    }

    /// <summary>
    /// Sets sight, hearing, idle voice, wandering and combat behaviour. Among the three tier
    /// builders, aggravatable is true only here, and only this tier also sets the flying-charge
    /// circulation flag.
    /// </summary>
    private static void SetMonsterAI(MonsterAI monsterAI, ZNetScene zNetScene)
    {
        monsterAI.m_viewRange = 40f;
        monsterAI.m_viewAngle = 90f;
        monsterAI.m_hearRange = 9999f;
        monsterAI.m_mistVision = false;
        monsterAI.m_alertedEffects.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_alerted"), m_enabled = true, m_variant = -1 } };
        monsterAI.m_idleSound.m_effectPrefabs = new[] { new EffectList.EffectData { m_prefab = zNetScene.GetPrefab("sfx_dverger_vo_idle"), m_enabled = true, m_variant = 0 } };
        monsterAI.m_idleSoundInterval = 10f;
        monsterAI.m_idleSoundChance = .5f;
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
        monsterAI.m_aggravatable = true;
        monsterAI.m_alertRange = 20f;
        monsterAI.m_fleeIfHurtWhenTargetCantBeReached = true;
        monsterAI.m_fleeIfNotAlerted = false;
        monsterAI.m_fleeIfLowHealth = 0f;
        monsterAI.m_circulateWhileCharging = false;
        monsterAI.m_circulateWhileChargingFlying = false;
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
    }

    /// <summary>
    /// Passes the four tier-one drop settings in a fixed order, so each setting lands in the
    /// matching slot of Helper.SetDropList.
    /// </summary>
    private static void SetupDropList(CharacterDrop characterDrop, ZNetScene zNetScene)
    {
        Helper.SetDropList(characterDrop, zNetScene,
            ConfigData._renegadeT1CDrop1.Value, ConfigData._renegadeT1CDrop2.Value, ConfigData._renegadeT1CDrop3.Value, ConfigData._renegadeT1CDrop4.Value);
    }
}
