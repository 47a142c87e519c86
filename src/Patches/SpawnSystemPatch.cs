/*
 * Runs SpawnerSetup.Init on each spawn system immediately before every UpdateSpawnList call.
 */
using HarmonyLib;
using RenegadeVikings.Functions;
using UnityEngine;
namespace RenegadeVikings.Patches;

[HarmonyPatch(typeof(SpawnSystem), "UpdateSpawnList")]
public  class SpawnSystemPatch
{
	public static void Prefix(SpawnSystem __instance)
	{
		SpawnerSetup.Init(__instance);
	}
}
