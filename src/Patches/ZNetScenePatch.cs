/*
 * Builds all of this mod's prefabs once the game's prefab scene has woken. The setup calls run in
 * the fixed order shown, each receiving the same ZNetScene, and a war-horn sound object from the
 * asset bundle is added last.
 */
using HarmonyLib;
using RenegadeVikings.Functions;
using RenegadeVikings.Utilities;
using RenegadeVikings.VikingsData;
using RenegadeVikings.VikingsData.Neutral;
using RenegadeVikings.VikingsData.Overlord;
using RenegadeVikings.VikingsData.Renegade;
using UnityEngine;
namespace RenegadeVikings.Patches;

[HarmonyPatch(typeof(ZNetScene), "Awake")]
public  class ZNetScenePatch
{
	public static void Postfix(ZNetScene __instance)
	{
		// Setup is skipped entirely when the scene has no prefab list or an empty one.
		if (__instance != null && __instance.m_prefabs != null && __instance.m_prefabs.Count > 0)
		{
			// PrefabContainerInit runs before any Init call, ahead of every prefab setup that
			// receives the scene.
			Plugin.PrefabContainerInit();
			RagdollClone.Init(__instance);
			NeutralVikings.Init(__instance);
			RenegadeVikingT1.Init(__instance);
			OverlordVikingT1.Init(__instance);
			RenegadeVikingT2.Init(__instance);
			OverlordVikingT2.Init(__instance);
			RenegadeVikingT3.Init(__instance);
			OverlordVikingT3.Init(__instance);
			RenegadeVikingT4.Init(__instance);
			OverlordVikingT4.Init(__instance);
			RenegadeVikingT5.Init(__instance);
			OverlordVikingT5.Init(__instance);
			RenegadeVikingT6Melee.Init(__instance);
			RenegadeVikingT6Magic.Init(__instance);
			RenegadeVikingT7Melee.Init(__instance);
			RenegadeVikingT7Magic.Init(__instance);
			OverlordVikingT6.Init(__instance);
			TraderViking.Init(__instance);
			OverlordVikingT6Summoner.Init(__instance);
			SetupSummons.Init(__instance);
			NeutralVikingT1.Init(__instance);
			NeutralVikingT2.Init(__instance);
			NeutralVikingT3.Init(__instance);
			NeutralVikingT4.Init(__instance);
			NeutralVikingT5.Init(__instance);
			NeutralVikingT6Magic.Init(__instance);
			NeutralVikingT6Melee.Init(__instance);
			NeutralVikingT7Magic.Init(__instance);
			NeutralVikingT7Melee.Init(__instance);
			GameObject gameObject = Plugin._renegadeBundle.LoadAsset<GameObject>("brv_sfx_warhorn");
			// The war-horn object is passed with overWrite set to true.
			Helper.AddClonedObject(__instance, gameObject, overWrite: true);
		}
	}
}
