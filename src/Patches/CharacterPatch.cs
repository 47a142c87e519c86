/*
 * After any character dies, this may spawn a neutral counterpart of a renegade Viking the local
 * player has just killed. The dead object's name, without "(Clone)", is matched against each tier
 * suffix in turn. At most one branch runs, and it rolls against that tier's configured chance. On
 * success the matching BRV_Neutral prefab is created next to the corpse with a third of its
 * maximum health. Only the client whose local player landed the last hit can spawn it, so other
 * clients stay out of it.
 */
using HarmonyLib;
using RenegadeVikings.VikingsData;
using UnityEngine;
namespace RenegadeVikings.Patches;

[HarmonyPatch]
public  class CharacterPatch
{
	[HarmonyPostfix]
	[HarmonyPatch(typeof(Character), "OnDeath")]
	private static void OnDeath_Postfix(Character __instance)
	{
		// Yaw angles in degrees that turn the corpse's forward direction, so the spawn lands
		// beside or ahead of the body instead of on the same spot.
		float[] yawOffsets = new float[6] { -80f, 80f, -60f, 60f, -30f, 30f };
		// Unity's integer Random.Range excludes the upper bound, so indices 0 to 5 are picked.
		int yawIndex = Random.Range(0, yawOffsets.Length);
		// The chosen yaw turns the forward vector, and the result is scaled to 0.6 units. For
		// example, index 2 gives a -60° turn and a point 0.6 units from the corpse in that
		// direction.
		Vector3 spawnOffset = Quaternion.AngleAxis(yawOffsets[yawIndex], Vector3.up) * __instance.transform.forward * 0.6f;
		// "(Clone)" is stripped so both spawned instances and plain prefab names match, and
		// EndsWith ignores any prefix in front of the tier. The last-hit and local-player checks
		// repeat in every branch, so a kill by anyone else falls through every branch and spawns
		// nothing.
		if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT1") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			// Random.Range(1, 100) returns 1 to 99, so a configured chance of 25 succeeds on 25 of
			// the 99 rolls. A value of 0 never spawns, and 99 or more always spawns.
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT1NeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT1"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				// The spawn starts at a third of its maximum health, so a maximum of 300 gives
				// 100.
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT2") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT2NeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT2"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT3") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT3NeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT3"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT4") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT4NeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT4"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT5") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT5NeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT5"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT6Magic") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT6MagicNeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT6Magic"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT6Melee") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT6MeleeNeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT6Melee"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT7Melee") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer)
		{
			if (Random.Range(1, 100) <= Functions.ConfigData._renegadeT7MeleeNeutralChance.Value)
			{
				Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT7Melee"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
				humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
			}
		}
		else if (__instance.gameObject.name.Replace("(Clone)", "").EndsWith("VikingT7Magic") && __instance.m_lastHit != null && __instance.m_lastHit.GetAttacker() == Player.m_localPlayer && Random.Range(1, 100) <= Functions.ConfigData._renegadeT7MagicNeutralChance.Value)
		{
			Humanoid humanoid = Object.Instantiate(ZNetScene.instance.GetPrefab("BRV_NeutralVikingT7Magic"), __instance.transform.position + spawnOffset, __instance.transform.rotation).GetComponent<Humanoid>();
			humanoid.SetHealth(humanoid.GetMaxHealth() / 3f);
		}
	}
}
