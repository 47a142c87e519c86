/*
 * Registers this mod's equipment into ObjectDB whenever the database wakes or copies from another
 * one, but only in the "main" scene.
 */
using HarmonyLib;
using RenegadeVikings.Functions;
using UnityEngine.SceneManagement;
namespace RenegadeVikings.Patches;

[HarmonyPatch]
public  class ObjectDBPatch
{
	/// <summary>
	/// Harmony runs higher priorities first, so 700 places this postfix ahead of normal-priority
	/// postfixes on the same method.
	/// </summary>
	[HarmonyPriority(700)]
	[HarmonyPostfix]
	[HarmonyPatch(typeof(ObjectDB), "Awake")]
	public static void Awake_Postfix(ObjectDB __instance)
	{
		if (SceneManager.GetActiveScene().name == "main" && __instance != null)
		{
			SetupEquipments.Init(__instance);
			// UpdateRegisters runs after Init so the items it just added are indexed in the
			// database's lookups.
			__instance.UpdateRegisters();
		}
	}

	[HarmonyPriority(700)]
	[HarmonyPostfix]
	[HarmonyPatch(typeof(ObjectDB), "CopyOtherDB")]
	public static void CopyOtherDB_Postfix(ObjectDB __instance)
	{
		if (SceneManager.GetActiveScene().name == "main" && __instance != null)
		{
			SetupEquipments.Init(__instance);
			__instance.UpdateRegisters();
		}
	}
}
