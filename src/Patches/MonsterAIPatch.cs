using System.Collections.Generic;
using HarmonyLib;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.Patches;

[HarmonyPatch(typeof(MonsterAI), nameof(MonsterAI.UpdateConsumeItem))]
public class MonsterAIPatch
{
	/// <summary>
	/// Runs only when the game found no item on the ground, on the owning client, for a hungry tame
	/// warrior with a diet.
	/// </summary>
	public static void Postfix(MonsterAI __instance, ZNetView ___m_nview, Character ___m_character, Tameable ___m_tamable, List<ItemDrop> ___m_consumeItems, float dt, bool __result)
	{
		if (!__result && (bool)___m_character && (bool)___m_nview && ___m_nview.IsOwner() && !(___m_tamable == null) && ___m_tamable.IsHungry() && ___m_consumeItems != null && ___m_consumeItems.Count != 0)
		{
			// Searches storage within 20 units of the warrior.
			List<Container> nearbyContainers = Helper.GetNearbyContainers(___m_character.gameObject.transform.position, 20f, __instance);
			foreach (ItemDrop consumeItem in __instance.m_consumeItems)
			{
				float num = 0f;
				int num2 = 0;
				foreach (Container item in nearbyContainers)
				{
					// Skips a container almost directly above or below, meaning under 2 units
					// apart on the ground and over 2 units apart in height.
					if (!(Utils.DistanceXZ(item.transform.position, __instance.transform.position) < 2f) || !(Mathf.Abs(item.transform.position.y - __instance.transform.position.y) > 2f))
					{
						ItemDrop.ItemData item2 = item.GetInventory().GetItem(consumeItem.m_itemData.m_shared.m_name);
						if (item2 != null)
						{
							// These timers are locals reset on each call, so the offset path is
							// reached only if two matches happen in one call.
							if (Time.time - num < 0.1f)
							{
								num2++;
								Helper.FeedVikings(__instance, ___m_tamable, ___m_character, item, item2, num2 * 33);
								// Stops after the first container holding any acceptable food, so
								// one call feeds from one stack.
								return;
							}
							num2 = 0;
							num = Time.time;
							Helper.FeedVikings(__instance, ___m_tamable, ___m_character, item, item2, 0);
							return;
						}
					}
				}
			}
		}
	}
}
