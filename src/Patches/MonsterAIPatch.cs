/*
 * Extends a hungry tamed Viking's eating so it can take food from containers within 20 units when
 * its normal item search found nothing. The postfix runs only on the network owner and only when
 * the original returned false. It walks the AI's consumable items in list order and the nearby
 * containers in order. It stops at the first container holding a matching item and hands that off
 * to Helper.FeedVikings.
 */
using System.Collections.Generic;
using HarmonyLib;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.Patches;

[HarmonyPatch(typeof(MonsterAI), nameof(MonsterAI.UpdateConsumeItem))]
public class MonsterAIPatch
{
	public static void Postfix(MonsterAI __instance, ZNetView ___m_nview, Character ___m_character, Tameable ___m_tamable, List<ItemDrop> ___m_consumeItems, float dt, bool __result)
	{
		// __result is false when the original consumed nothing this tick, so container feeding
		// only fills that gap.
		if (!__result && ___m_character && ___m_nview && ___m_nview.IsOwner() && ___m_tamable != null && ___m_tamable.IsHungry() && ___m_consumeItems != null && ___m_consumeItems.Count != 0)
		{
			List<Container> nearbyContainers = Helper.GetNearbyContainers(___m_character.gameObject.transform.position, 20f, __instance);
			foreach (ItemDrop consumeItem in __instance.m_consumeItems)
			{
				float lastFeedTime = 0f;
				int feedCount = 0;
				foreach (Container container in nearbyContainers)
				{
					// A container is skipped only when it is both under 2 units away horizontally
					// and more than 2 units above or below. For example, a chest 1 unit away but 3
					// units higher is ignored.
					if (!(Utils.DistanceXZ(container.transform.position, __instance.transform.position) < 2f) || !(Mathf.Abs(container.transform.position.y - __instance.transform.position.y) > 2f))
					{
						ItemDrop.ItemData food = container.GetInventory().GetItem(consumeItem.m_itemData.m_shared.m_name);
						if (food != null)
						{
							if (Time.time - lastFeedTime < 0.1f)
							{
								feedCount++;
								// Both branches return after one feed, so each call takes at most
								// one item from one container.
								Helper.FeedVikings(__instance, ___m_tamable, ___m_character, container, food, feedCount * 33);
								return;
							}
							feedCount = 0;
							lastFeedTime = Time.time;
							Helper.FeedVikings(__instance, ___m_tamable, ___m_character, container, food, 0);
							return;
						}
					}
				}
			}
		}
	}
}
