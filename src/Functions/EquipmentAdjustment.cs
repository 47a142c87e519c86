/*
 * Sets the quality of the items a humanoid can spawn with, choosing config levels by its faction.
 * Bosses get the overlord levels, Dverger and players get the neutral levels, and the listed
 * monster factions get the renegade levels; any other faction is left unchanged. Weapons in
 * m_randomWeapon take the damage level, and the items in every m_randomSets entry take the armor
 * level. Each adjusted item also gets a handler on the matching static setting event, so a config
 * change updates its quality at once. OnDestroy undoes those subscriptions through the stored
 * removal actions.
 */
using UnityEngine;

namespace RenegadeVikings.Functions;

public class EquipmentAdjustment : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake before the faction switch, because every adjustment method reads its weapon
    /// and set lists.
    /// </summary>
    private Humanoid m_humanoid;
    // Removes each handler that this component added to a static setting event.
    private readonly System.Collections.Generic.List<System.Action> m_unsubscribe = new();

    /// <summary>
    /// Each adjustment method adds one subscription per item that has an ItemDrop. For example, two
    /// weapons and one set of three items give five handlers and five entries in m_unsubscribe.
    /// </summary>
    private void Awake()
    {
        m_humanoid = GetComponent<Humanoid>();
        switch (m_humanoid.m_faction)
        {
            // A faction with no case returns here without subscribing, so m_unsubscribe stays
            // empty and OnDestroy does nothing.
            default:
                return;
            case Character.Faction.Boss:
                this.BossAdjustments();
                return;
            case Character.Faction.Dverger:
                this.NeutralAdjustments();
                return;
            case Character.Faction.Players:
                this.NeutralAdjustments();
                return;
            case Character.Faction.ForestMonsters:
            case Character.Faction.Undead:
            case Character.Faction.Demon:
            case Character.Faction.MountainMonsters:
            case Character.Faction.SeaMonsters:
            case Character.Faction.PlainsMonsters:
            case Character.Faction.MistlandsMonsters:
            this.RenegadeAdjustments();
            return;
        }
    }

    /// <summary>
    /// Without these removals, the static events would keep calling closures that hold this
    /// component's ItemDrop references after the object is gone.
    /// </summary>
    private void OnDestroy()
    {
        foreach (System.Action unsubscribe in m_unsubscribe) unsubscribe();
    }

    private void BossAdjustments()
    {
        if (this.m_humanoid.m_randomWeapon != null)
        {
            // Entries without an ItemDrop component are skipped by the loop condition below.
            foreach (GameObject gameObject in this.m_humanoid.m_randomWeapon)
            {
                var itemDrop = gameObject.GetComponent<ItemDrop>();
                // The body always ends in break, so this runs at most once and acts as a check
                // that the ItemDrop exists; Unity's boolean test also treats a destroyed component
                // as false.
                while(itemDrop)
                {
                    // Subscribing keeps quality in step with live config changes. Each Awake adds
                    // another handler to the static setting event, and OnDestroy removes it.
                    System.EventHandler handler = delegate(object a, System.EventArgs b)
                    { 
                        // itemDrop is declared inside the foreach, so each handler captures its
                        // own item rather than the last one.
                        itemDrop.SetQuality(ConfigData._overlordDmgLevel.Value);
                    };
                    ConfigData._overlordDmgLevel.SettingChanged += handler;
                    // The removal lambda captures this handler instance, so OnDestroy detaches
                    // exactly the delegate added here.
                    m_unsubscribe.Add(() => ConfigData._overlordDmgLevel.SettingChanged -= handler);
				    // Applying the value now sets the starting quality, since the handler fires
				    // only on later changes.
				    itemDrop.SetQuality(ConfigData._overlordDmgLevel.Value);
                    break;
                }
            }
        }
        // Every item of every random set takes the armor level, not only the items of one set.
        foreach (Humanoid.ItemSet itemSet in this.m_humanoid.m_randomSets)
        {
            foreach (GameObject item in itemSet.m_items)
            {
                var itemDrop = item.GetComponent<ItemDrop>();
                while (itemDrop)
                {
                    System.EventHandler handler = delegate(object a, System.EventArgs b)
                    { 
                        itemDrop.SetQuality(ConfigData._overlordArmorLevel.Value);
                    };
                    ConfigData._overlordArmorLevel.SettingChanged += handler;
                    m_unsubscribe.Add(() => ConfigData._overlordArmorLevel.SettingChanged -= handler);
                    itemDrop.SetQuality(ConfigData._overlordArmorLevel.Value);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Follows the same steps as BossAdjustments but reads the neutral damage and armor levels.
    /// </summary>
    private void NeutralAdjustments()
    {
        foreach (GameObject gameObject in this.m_humanoid.m_randomWeapon)
        {
            var itemDrop = gameObject.GetComponent<ItemDrop>();
            while(itemDrop)
            {
                System.EventHandler handler = delegate(object a, System.EventArgs b)
                { 
                    itemDrop.SetQuality(ConfigData._neutralDmgLevel.Value);
                };
                ConfigData._neutralDmgLevel.SettingChanged += handler;
                m_unsubscribe.Add(() => ConfigData._neutralDmgLevel.SettingChanged -= handler);
				itemDrop.SetQuality(ConfigData._neutralDmgLevel.Value);
                break;
            }
        }
        foreach (Humanoid.ItemSet itemSet in this.m_humanoid.m_randomSets)
        {
            foreach (GameObject item in itemSet.m_items)
            {
                var itemDrop = item.GetComponent<ItemDrop>();
                while (itemDrop)
                {
                    System.EventHandler handler = delegate(object a, System.EventArgs b)
                    { 
                        itemDrop.SetQuality(ConfigData._neutralArmorLevel.Value);
                    };
                    ConfigData._neutralArmorLevel.SettingChanged += handler;
                    m_unsubscribe.Add(() => ConfigData._neutralArmorLevel.SettingChanged -= handler);
                    itemDrop.SetQuality(ConfigData._neutralArmorLevel.Value);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Follows the same steps again with the renegade levels, used for every monster faction named
    /// in Awake.
    /// </summary>
    private void RenegadeAdjustments()
    {
        foreach (GameObject gameObject in this.m_humanoid.m_randomWeapon)
        {
            var itemDrop = gameObject.GetComponent<ItemDrop>();
            while(itemDrop)
            {
                System.EventHandler handler = delegate(object a, System.EventArgs b)
                { 
                    itemDrop.SetQuality(ConfigData._renegadeDmgLevel.Value);
                };
                ConfigData._renegadeDmgLevel.SettingChanged += handler;
                m_unsubscribe.Add(() => ConfigData._renegadeDmgLevel.SettingChanged -= handler);
				itemDrop.SetQuality(ConfigData._renegadeDmgLevel.Value);
                break;
            }
        }
        foreach (Humanoid.ItemSet itemSet in this.m_humanoid.m_randomSets)
        {
            foreach (GameObject item in itemSet.m_items)
            {
                var itemDrop = item.GetComponent<ItemDrop>();
                while (itemDrop)
                {
                    System.EventHandler handler = delegate(object a, System.EventArgs b)
                    { 
                        itemDrop.SetQuality(ConfigData._renegadeArmorLevel.Value);
                    };
                    ConfigData._renegadeArmorLevel.SettingChanged += handler;
                    m_unsubscribe.Add(() => ConfigData._renegadeArmorLevel.SettingChanged -= handler);
                    itemDrop.SetQuality(ConfigData._renegadeArmorLevel.Value);
                    break;
                }
            }
        }
    }
}
