/*
 * After the player teleports, this moves tamed neutral Vikings that follow the player to the
 * destination.
 */
using System.Linq;
using HarmonyLib;
using UnityEngine;
namespace RenegadeVikings.Patches;

[HarmonyPatch]
public  class PlayerPatch
{
	[HarmonyPostfix]
	[HarmonyPatch(typeof(Player), "TeleportTo")]
	public static void TeleportTo_Postfix(Player __instance, ref Vector3 pos, ref Quaternion rot)
	{
		if (__instance == null)
		{
			return;
		}
		// A character is moved only when it has a valid network view, is tamed, has a Tameable,
		// follows this player, and has "NeutralViking" in its object name.
		foreach (Character follower in from a in Character.GetAllCharacters().Select((Character character) => new
			{
				character = character,
				tamable = character.GetComponent<Tameable>()
			})
			where a.character != null && a.character.m_nview.IsValid() && a.character.IsTamed() && a.tamable != null && a.tamable.m_monsterAI.GetFollowTarget() != null && a.tamable.m_monsterAI.GetFollowTarget() == __instance.gameObject && a.character.gameObject.name.Contains("NeutralViking")
			select a.character)
		{
			// Followers land one unit along the player's forward direction from the destination,
			// taking the destination rotation.
			follower.transform.position = pos + __instance.transform.forward;
			follower.transform.rotation = rot;
		}
	}
}
