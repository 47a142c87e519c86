/*
 * Intercepts item use so that a player aiming at a neutral Viking can feed or heal it directly.
 * Returning false skips the game's own UseItem, and returning true lets it run as usual.
 * Consumables feed the Viking only when it is hungry, and materials whose drop prefab starts with
 * BRV_Healing restore health. Each successful use removes one item from the inventory and shows a
 * centre message.
 */
using System;
using HarmonyLib;
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.Patches;

[HarmonyPatch(typeof(Humanoid), nameof(Humanoid.UseItem))]
public class HumanoidPatch
{
	public static bool Prefix(Humanoid __instance, Inventory inventory, ItemDrop.ItemData item, bool fromInventoryGui)
	{
		// A null inventory falls back to the player's own, so the contains check below always has
		// an inventory to search.
		if (inventory == null)
		{
			inventory = __instance.m_inventory;
		}
		if (!inventory.ContainsItem(item))
		{
			return true;
		}
		GameObject hoverObject = __instance.GetHoverObject();
		MonsterAI monsterAI;
		// Every condition here hands control back to the normal use path. These are: no hoverable
		// under the cursor, use started from the inventory screen, no MonsterAI, a name without a
		// BLV_Neutral or BRV_Neutral prefix, or an item this AI will not consume. The MonsterAI is
		// assigned inside the condition and used afterwards.
		if ((hoverObject ? hoverObject.GetComponentInParent<Hoverable>() : null) == null || fromInventoryGui || (monsterAI = hoverObject.GetComponent<MonsterAI>()) == null || (!hoverObject.gameObject.name.StartsWith("BLV_Neutral") && !hoverObject.gameObject.name.StartsWith("BRV_Neutral")) || !monsterAI.CanConsume(item))
		{
			return true;
		}
		Tameable tameable = hoverObject.GetComponent<Tameable>();
		// An empty custom name from the Tameable falls back to the character's own name for the
		// messages.
		string displayName = ((tameable?.GetText() == "") ? tameable.m_character.m_name : tameable.GetText());
		if (item.m_shared.m_itemType == ItemDrop.ItemData.ItemType.Consumable)
		{
			if (tameable != null && tameable.IsHungry())
			{
				__instance.DoInteractAnimation(hoverObject);
				monsterAI.m_onConsumedItem(item.m_dropPrefab.GetComponent<ItemDrop>());
				Humanoid humanoid = hoverObject.GetComponent<Humanoid>();
				humanoid.m_consumeItemEffects.Create(humanoid.transform.position, Quaternion.identity);
				hoverObject.GetComponentInChildren<Animator>().SetTrigger("consume");
				inventory.RemoveOneItem(item);
				__instance.Message(MessageHud.MessageType.Center, displayName + " is very happy.");
				return false;
			}
			// Consumables never reach the original UseItem, whether or not the Viking was fed.
			if (!tameable.IsHungry())
			{
				__instance.Message(MessageHud.MessageType.Center, displayName + " is not yet hungry.");
				return false;
			}
			return false;
		}
		if (item.m_shared.m_itemType == ItemDrop.ItemData.ItemType.Material && item.m_dropPrefab.name.StartsWith("BRV_Healing"))
		{
			if (tameable != null)
			{
				__instance.DoInteractAnimation(hoverObject);
				monsterAI.m_onConsumedItem(item.m_dropPrefab.GetComponent<ItemDrop>());
				Humanoid humanoid = hoverObject.GetComponent<Humanoid>();
				humanoid.m_consumeItemEffects.Create(humanoid.transform.position, Quaternion.identity);
				hoverObject.GetComponentInChildren<Animator>().SetTrigger("consume");
				// Heals a flat 50, so a Viking at 100 health rises to 150, within whatever cap
				// Heal applies.
				humanoid.Heal(50f);
				inventory.RemoveOneItem(item);
				__instance.Message(MessageHud.MessageType.Center, displayName + " restored some health.");
			}
			// Healing items are consumed by this patch even without a Tameable, and the original
			// use is still skipped.
			return false;
		}
		return true;
	}
}
