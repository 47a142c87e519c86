/*
 * Builds altered copies of base-game weapons, three attack items and two custom items, and
 * registers them at runtime. Init runs a fixed sequence. Each weapon method fetches a prefab from
 * the ObjectDB, clones it under a new prefab name and sets a new shared item name. It then applies
 * one of four shared adjustment helpers and hands the clone to the ObjectDB and, when a scene
 * exists, to ZNetScene. The three attack clones are stored in static Plugin fields, and two of
 * them use Plugin spawn objects as projectiles, so those fields must already hold objects. Extras
 * registers the war horn and healing pill and builds a recipe for each, partly from config
 * strings.
 */
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.Functions
{
    public static class SetupEquipments
    {
        /// <summary>
        /// Runs every setup step once per call. Each step makes fresh clones, so calling Init again
        /// overwrites the Plugin attack fields with new copies.
        /// </summary>
        public static void Init(ObjectDB objectDB)
        {
            // All bow clones share the BowAdjustments settings; only the source prefab, clone name
            // and item name differ between these calls.
            FineWoodBow(objectDB);
            HuntsmanBow(objectDB);
            Tier1Bow(objectDB);
            DraugrFangBow(objectDB);
            SpineSnapBow(objectDB);
            BowAshlands(objectDB);
            BowAshlandsBlood(objectDB);
            BowAshlandsRoot(objectDB);
            BowAshlandsStorm(objectDB);

            //Crossbow
            CrossbowArbalest(objectDB);
            // The Arbalest and the four Ripper variants all go through CrossbowAdjustments, which
            // overwrites only pierce damage, so any other damage types on the variants stay as
            // cloned.
            CrossbowRipper(objectDB);
            CrossbowRipperBlood(objectDB);
            CrossbowRipperLightning(objectDB);
            CrossbowRipperNature(objectDB);

            //Staff
            FireStaff(objectDB);
            IceStaff(objectDB);
            // StaffClusterbomb reuses the fire-staff helper and StaffLightning the crossbow
            // helper, so these two share settings with weapons of a different kind.
            StaffClusterbomb(objectDB);
            StaffLightning(objectDB);

            //Extra
            Extras(objectDB);

            //Specials
            SkeletonStaff(objectDB);

            //Attacks
            AttackSummonBats(objectDB);
            // Both summon attacks clone the same base prefab under different names, so each call
            // produces its own independent copy.
            AttackSummonSkeleton(objectDB);
            AttackClusterBomb(objectDB);
        }
        
        /// <summary>
        /// Registers the two custom items held in Plugin fields, then builds a recipe for each. The
        /// war horn recipe is driven by config: its enabled flag, its crafting station name and
        /// three material strings. The healing pill recipe is fixed in code.
        /// </summary>
        private static void Extras(ObjectDB objectDB)
        {
            objectDB.AddClonedObject(Plugin._warHorn);
            objectDB.AddClonedObject(Plugin._healingPill);
            
            ZNetScene instance = ZNetScene.instance;
            // Unity's bool conversion is false for a null or destroyed object, so scene
            // registration is skipped while no ZNetScene exists.
            if (instance)
            {
                instance.AddClonedObject(Plugin._warHorn);
                instance.AddClonedObject(Plugin._healingPill);
            }
            
            Recipe warHornRecipe = ScriptableObject.CreateInstance<Recipe>();
            warHornRecipe.name = "Recipe_BRV_WarHorn";
            warHornRecipe.m_item = Plugin._warHorn.GetComponent<ItemDrop>();
            warHornRecipe.m_amount = 1;
            // Only this recipe can be switched off by config. It is still passed to AddRecipe
            // below, just with m_enabled false.
            warHornRecipe.m_enabled = ConfigData._enableWarHorn.Value;
            warHornRecipe.m_qualityResultAmountMultiplier = 1f;
            // Trim removes surrounding whitespace from the configured name. The name must still
            // match a scene prefab that carries a CraftingStation, and the same station is reused
            // as the repair station.
            warHornRecipe.m_craftingStation = instance.GetPrefab(ConfigData._warHornCraftingStation.Value.Trim()).GetComponent<CraftingStation>();
            warHornRecipe.m_repairStation = warHornRecipe.m_craftingStation;
            warHornRecipe.m_minStationLevel = 1;
            warHornRecipe.m_requireOnlyOneIngredient = false;
            // Each material string is split on colons and spaces into name, amount and per-level
            // amount. For example, "Wood:10:2" gives ["Wood","10","2"], so the requirement gets
            // m_amount 10 and m_amountPerLevel 2. Fewer than three parts throws
            // IndexOutOfRangeException. A space next to a colon leaves an empty part, which
            // int.Parse rejects with a FormatException.
            string[] warHornMat1 = ConfigData._warHornMat1.Value.Split(new[] { ':', ' ' });
            string[] warHornMat2 = ConfigData._warHornMat2.Value.Split(new[] { ':', ' ' });
            string[] warHornMat3 = ConfigData._warHornMat3.Value.Split(new[] { ':', ' ' });
            warHornRecipe.m_resources = new[]
            {
                new Piece.Requirement
                {
                    // The name is looked up as an ObjectDB item prefab, and the requirement stores
                    // that prefab's ItemDrop component rather than the GameObject itself.
                    m_resItem = objectDB.GetItemPrefab(warHornMat1[0]).GetComponent<ItemDrop>(),
                    m_amount = int.Parse(warHornMat1[1]),
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = int.Parse(warHornMat1[2]),
                    m_recover = true
                },
                new Piece.Requirement
                {
                    m_resItem = objectDB.GetItemPrefab(warHornMat2[0]).GetComponent<ItemDrop>(),
                    m_amount = int.Parse(warHornMat2[1]),
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = int.Parse(warHornMat2[2]),
                    m_recover = true
                },
                new Piece.Requirement
                {
                    m_resItem = objectDB.GetItemPrefab(warHornMat3[0]).GetComponent<ItemDrop>(),
                    m_amount = int.Parse(warHornMat3[1]),
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = int.Parse(warHornMat3[2]),
                    m_recover = true
                }
            };
            objectDB.AddRecipe(warHornRecipe);
            
            Recipe healingPillRecipe = ScriptableObject.CreateInstance<Recipe>();
            healingPillRecipe.name = "Recipe_BRV_HealingPill";
            healingPillRecipe.m_item = Plugin._healingPill.GetComponent<ItemDrop>();
            healingPillRecipe.m_amount = 1;
            healingPillRecipe.m_enabled = true;
            healingPillRecipe.m_qualityResultAmountMultiplier = 1f;
            // Both station fields are null, so this recipe names no crafting or repair station.
            healingPillRecipe.m_craftingStation = null;
            healingPillRecipe.m_repairStation = null;
            healingPillRecipe.m_minStationLevel = 1;
            healingPillRecipe.m_requireOnlyOneIngredient = false;
            // The ingredient names are base prefab names looked up in the same ObjectDB. Every
            // per-level amount is 0, so only the base amounts are set.
            healingPillRecipe.m_resources = new[]
            {
                new Piece.Requirement
                {
                    m_resItem = objectDB.GetItemPrefab("Dandelion").GetComponent<ItemDrop>(),
                    m_amount = 2,
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = 0,
                    m_recover = true
                },
                new Piece.Requirement
                {
                    m_resItem = objectDB.GetItemPrefab("Mushroom").GetComponent<ItemDrop>(),
                    m_amount = 1,
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = 0,
                    m_recover = true
                },
                new Piece.Requirement
                {
                    m_resItem = objectDB.GetItemPrefab("Raspberry").GetComponent<ItemDrop>(),
                    m_amount = 5,
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = 0,
                    m_recover = true
                },new Piece.Requirement
                {
                    m_resItem = objectDB.GetItemPrefab("Resin").GetComponent<ItemDrop>(),
                    m_amount = 2,
                    m_extraAmountOnlyOneIngredient = 0,
                    m_amountPerLevel = 0,
                    m_recover = true
                }
            };
            
            objectDB.AddRecipe(healingPillRecipe);
        }
        

        /// <summary>
        /// Clones the fine wood bow, names the copy Tier2Bow, applies the shared bow settings and
        /// registers the clone. The bow methods that follow repeat these steps, each with its own
        /// source prefab, clone name and item name.
        /// </summary>
        private static void FineWoodBow(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowFineWood").CloneItem("BLV_FineWoodBow");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            // This sets the shared item name, which is a separate value from the prefab name
            // passed to CloneItem above.
            newItem.m_itemData.m_shared.m_name = "Tier2Bow";
            BowAdjustments(newItem);
            
            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }

        /// <summary>
        /// Same steps as FineWoodBow, applied to the huntsman bow under the item name Tier3Bow.
        /// </summary>
        private static void HuntsmanBow(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowHuntsman").CloneItem("BLV_HuntsmanBow");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier3Bow";
            BowAdjustments(newItem);

            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }

        /// <summary>
        /// Same steps applied to the basic bow. Its item name, Tier1Bow, matches the method name.
        /// </summary>
        private static void Tier1Bow(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("Bow").CloneItem("BLV_Bow");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier1Bow";
            BowAdjustments(newItem);
            
            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }

        /// <summary>
        /// Same steps applied to the draugr fang bow under the item name Tier4Bow.
        /// </summary>
        private static void DraugrFangBow(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowDraugrFang").CloneItem("BLV_DraugrFangBow");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier4Bow";
            BowAdjustments(newItem);
            
            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }
        
        /// <summary>
        /// Same steps for the spine snap bow. Its prefab name is BLV_SpineSnap, so any lookup must
        /// use that exact name.
        /// </summary>
        private static void SpineSnapBow(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowSpineSnap").CloneItem("BLV_SpineSnap");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier5Bow";
            BowAdjustments(newItem);

            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }
        
        /// <summary>
        /// The Ashlands bow and its three variants use the BRV_ prefix and Tier7 item names.
        /// BowAdjustments replaces the projectile on each, so all four fire draugr_bow_projectile
        /// whatever their cloned damage is.
        /// </summary>
        private static void BowAshlands(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowAshlands").CloneItem("BRV_BowAshlands");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7Bow";
            BowAdjustments(newItem);

            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }
        
        /// <summary>
        /// Blood variant, cloned from its own base prefab, so its cloned damage and stats stay
        /// apart from the projectile swap.
        /// </summary>
        private static void BowAshlandsBlood(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowAshlandsBlood").CloneItem("BRV_BowAshlandsBlood");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7BowBlood";
            BowAdjustments(newItem);

            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }
        
        /// <summary>
        /// Root variant; same steps and the same projectile replacement as the other Ashlands bows.
        /// </summary>
        private static void BowAshlandsRoot(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowAshlandsRoot").CloneItem("BRV_BowAshlandsRoot");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7BowRoot";
            BowAdjustments(newItem);

            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }
        
        /// <summary>
        /// Storm variant; the last of the four Ashlands bow clones.
        /// </summary>
        private static void BowAshlandsStorm(ObjectDB objectDB)
        {
            var clonedBow = objectDB.GetItemPrefab("BowAshlandsStorm").CloneItem("BRV_BowAshlandsStorm");
            var newItem = clonedBow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7BowStorm";
            BowAdjustments(newItem);

            objectDB.AddClonedObject(clonedBow);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(clonedBow);
            }
        }

        /// <summary>
        /// Clones the arbalest under BLV_Crossbow and the item name Crossbow, applies
        /// CrossbowAdjustments and registers the clone like the bows.
        /// </summary>
        private static void CrossbowArbalest(ObjectDB objectDB)
        {
            var crossbow = objectDB.GetItemPrefab("CrossbowArbalest").CloneItem("BLV_Crossbow");
            ItemDrop newItem = crossbow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Crossbow";
            
            CrossbowAdjustments(newItem);

            objectDB.AddClonedObject(crossbow);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(crossbow);
            }
        }

        /// <summary>
        /// Ripper base version; same steps as CrossbowArbalest with the BRV_ prefix and a Tier7
        /// item name.
        /// </summary>
        private static void CrossbowRipper(ObjectDB objectDB)
        {
            var crossbow = objectDB.GetItemPrefab("CrossbowRipper").CloneItem("BRV_CrossbowRipper");
            ItemDrop newItem = crossbow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7XbowRipper";
            
            CrossbowAdjustments(newItem);

            objectDB.AddClonedObject(crossbow);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(crossbow);
            }
        }
        
        /// <summary>
        /// Blood Ripper; CrossbowAdjustments resets only its pierce damage, so its other damage
        /// types stay as cloned.
        /// </summary>
        private static void CrossbowRipperBlood(ObjectDB objectDB)
        {
            var crossbow = objectDB.GetItemPrefab("CrossbowRipperBlood").CloneItem("BRV_CrossbowRipperBlood");
            ItemDrop newItem = crossbow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7XbowBlood";
            
            CrossbowAdjustments(newItem);

            objectDB.AddClonedObject(crossbow);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(crossbow);
            }
        }
        
        /// <summary>
        /// Lightning Ripper; it gets the same projectile and AI timing as the other crossbows.
        /// </summary>
        private static void CrossbowRipperLightning(ObjectDB objectDB)
        {
            var crossbow = objectDB.GetItemPrefab("CrossbowRipperLightning").CloneItem("BRV_CrossbowRipperLightning");
            ItemDrop newItem = crossbow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7XbowLightning";
            
            CrossbowAdjustments(newItem);

            objectDB.AddClonedObject(crossbow);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(crossbow);
            }
        }
        
        /// <summary>
        /// Nature Ripper; the last crossbow clone, built the same way.
        /// </summary>
        private static void CrossbowRipperNature(ObjectDB objectDB)
        {
            var crossbow = objectDB.GetItemPrefab("CrossbowRipperNature").CloneItem("BRV_CrossbowRipperNature");
            ItemDrop newItem = crossbow.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7XbowNature";
            
            CrossbowAdjustments(newItem);

            objectDB.AddClonedObject(crossbow);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(crossbow);
            }
        }
        
        /// <summary>
        /// The staff methods use the same clone, rename, adjust and register pattern. Each picks
        /// its own helper: FireStaffAdjustments here and for StaffClusterbomb, IceStaffAdjustments
        /// for IceStaff, and CrossbowAdjustments for StaffLightning.
        /// </summary>
        private static void FireStaff(ObjectDB objectDB)
        {
            var staff = objectDB.GetItemPrefab("StaffFireball").CloneItem("BLV_FireStaff");
            ItemDrop newItem = staff.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "FireStaff";
            
            // This keeps the cloned projectile and changes only attack cost, noise, ray width and
            // AI values.
            FireStaffAdjustments(newItem);

            objectDB.AddClonedObject(staff);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(staff);
            }
        }
        
        private static void IceStaff(ObjectDB objectDB)
        {
            var staff = objectDB.GetItemPrefab("StaffIceShards").CloneItem("BLV_IceStaff");
            ItemDrop newItem = staff.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "IceStaff";
            
            // The ice helper adds burst settings on top of the values the fire helper sets.
            IceStaffAdjustments(newItem);

            objectDB.AddClonedObject(staff);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(staff);
            }
        }
        
        private static void StaffClusterbomb(ObjectDB objectDB)
        {
            var staff = objectDB.GetItemPrefab("StaffClusterbomb").CloneItem("BRV_StaffClusterbomb");
            ItemDrop newItem = staff.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7StaffBomb";
            
            FireStaffAdjustments(newItem);

            objectDB.AddClonedObject(staff);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(staff);
            }
        }
        
        private static void StaffLightning(ObjectDB objectDB)
        {
            var staff = objectDB.GetItemPrefab("StaffLightning").CloneItem("BRV_StaffLightning");
            ItemDrop newItem = staff.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "Tier7StaffLightning";
            
            // Through CrossbowAdjustments this staff gets 160 pierce damage,
            // DvergerArbalest_projectile at velocity 80 and the crossbow AI values.
            CrossbowAdjustments(newItem);

            objectDB.AddClonedObject(staff);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(staff);
            }
        }

        /// <summary>
        /// Clones the skeleton staff and blanks its primary attack: empty animation name, zero eitr
        /// and health cost, and a null projectile. No adjustment helper runs on it.
        /// </summary>
        private static void SkeletonStaff(ObjectDB objectDB)
        {
            var summonStaff = objectDB.GetItemPrefab("StaffSkeleton").CloneItem("BRV_SkeletonStaff");
            ItemDrop newItem = summonStaff.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "SkeletonStaff";
            
            newItem.m_itemData.m_shared.m_attack.m_attackAnimation = "";
            newItem.m_itemData.m_shared.m_attack.m_attackEitr = 0f;
            newItem.m_itemData.m_shared.m_attack.m_attackHealth = 0f;
            newItem.m_itemData.m_shared.m_attack.m_attackProjectile = null;
            
            objectDB.AddClonedObject(summonStaff);
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(summonStaff);
            }
        }
        
        private static void AttackSummonSkeleton(ObjectDB objectDB)
        {
            // The clone is stored in a Plugin field and configured through that field.
            Plugin._attackSummonSkeleton = objectDB.GetItemPrefab("GoblinShaman_attack_protect").CloneItem("BRV_AttackSummon_Skeleton");
            ItemDrop newItem = Plugin._attackSummonSkeleton.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "$brv_attacksummon_skeleton";
            
            // Clearing the status effect and the trail start effect drops whatever the cloned
            // attack carried in those slots.
            newItem.m_itemData.m_shared.m_attackStatusEffect = null;
            newItem.m_itemData.m_shared.m_attack.m_attackAnimation = "staff_summon";
            // The projectile is Plugin._summonSkeletonSpawn, the object whose SpawnAbility
            // SetupSummons.SkeletonSpawn points at the summoned skeleton. If the field is null
            // when this runs, the attack gets a null projectile.
            newItem.m_itemData.m_shared.m_attack.m_attackProjectile = Plugin._summonSkeletonSpawn;
            // The AI values give a range of 8 to 15 and at most one use every 20 seconds.
            newItem.m_itemData.m_shared.m_aiAttackRange = 15;
            newItem.m_itemData.m_shared.m_aiAttackRangeMin = 8;
            newItem.m_itemData.m_shared.m_aiAttackInterval = 20;
            newItem.m_itemData.m_shared.m_trailStartEffect = null;
            
            objectDB.AddClonedObject(Plugin._attackSummonSkeleton);

            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(Plugin._attackSummonSkeleton);
                // The start effect needs fx_summon_skeleton from the scene, so it is set only when
                // a ZNetScene exists. Otherwise the clone keeps its existing start effects.
                Plugin._attackSummonSkeleton.GetComponent<ItemDrop>().m_itemData.m_shared.m_attack.m_startEffect.m_effectPrefabs = new[]
                {
                    new EffectList.EffectData
                    {
                        m_prefab = instance.GetPrefab("fx_summon_skeleton"),
                        m_enabled = true,
                        m_variant = 0
                    }
                };
            }
        }
        
        /// <summary>
        /// Built the same way as AttackSummonSkeleton from the same base prefab. Its projectile is
        /// the bat spawn object, and it reuses the fx_summon_skeleton start effect.
        /// </summary>
        private static void AttackSummonBats(ObjectDB objectDB)
        {
            Plugin._attackSummonBats = objectDB.GetItemPrefab("GoblinShaman_attack_protect").CloneItem("BRV_AttackSummon_Bats");
            ItemDrop newItem = Plugin._attackSummonBats.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "$brv_attacksummon_bats";
            
            newItem.m_itemData.m_shared.m_attackStatusEffect = null;
            newItem.m_itemData.m_shared.m_attack.m_attackAnimation = "staff_summon";
            newItem.m_itemData.m_shared.m_attack.m_attackProjectile = Plugin._summonBatsSpawn;
            newItem.m_itemData.m_shared.m_aiAttackRange = 15;
            newItem.m_itemData.m_shared.m_aiAttackRangeMin = 8;
            newItem.m_itemData.m_shared.m_aiAttackInterval = 20;
            newItem.m_itemData.m_shared.m_trailStartEffect = null;
            
            objectDB.AddClonedObject(Plugin._attackSummonBats);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(Plugin._attackSummonBats);
                Plugin._attackSummonBats.GetComponent<ItemDrop>().m_itemData.m_shared.m_attack.m_startEffect.m_effectPrefabs = new[]
                {
                    new EffectList.EffectData
                    {
                        m_prefab = instance.GetPrefab("fx_summon_skeleton"),
                        m_enabled = true,
                        m_variant = 0
                    }
                }; 
            }
        }
        
        /// <summary>
        /// Clones the dverger cluster-bomb attack and keeps its projectile and damage. It changes
        /// only the animation, a 45 degree AI aim cone and a 10 second interval, and unlike the
        /// summon attacks it sets no start effect.
        /// </summary>
        private static void AttackClusterBomb(ObjectDB objectDB)
        {
            Plugin._attackClusterBomb = objectDB.GetItemPrefab("DvergerStaffFire_clusterbomb").CloneItem("BRV_AttackCluster_Bomb");
            ItemDrop newItem = Plugin._attackClusterBomb.GetComponent<ItemDrop>();
            newItem.m_itemData.m_shared.m_name = "$brv_attackcluster_bomb";
            
            newItem.m_itemData.m_shared.m_attack.m_attackAnimation = "staff_summon";
            newItem.m_itemData.m_shared.m_aiAttackMaxAngle = 45f;
            newItem.m_itemData.m_shared.m_aiAttackInterval = 10;
            
            objectDB.AddClonedObject(Plugin._attackClusterBomb);
            
            ZNetScene instance = ZNetScene.instance;
            if (instance)
            {
                instance.AddClonedObject(Plugin._attackClusterBomb);
            }
        }
        
        /// <summary>
        /// Shared by all bow clones. It clears the ammo type and draw animation state, turns off
        /// m_bowDraw with zero draw stamina drain, and replaces the projectile with the scene's
        /// draugr_bow_projectile. Because it reads ZNetScene.instance directly, it needs a scene
        /// when called.
        /// </summary>
        private static void BowAdjustments(ItemDrop item)
        {
            item.m_itemData.m_shared.m_ammoType = "";
            item.m_itemData.m_shared.m_attack.m_speedFactor = 0f;
            item.m_itemData.m_shared.m_attack.m_speedFactorRotation = 0.5f;
            item.m_itemData.m_shared.m_attack.m_bowDraw = false;
            item.m_itemData.m_shared.m_attack.m_drawDurationMin = 2f;
            item.m_itemData.m_shared.m_attack.m_drawStaminaDrain = 0f;
            item.m_itemData.m_shared.m_attack.m_drawAnimationState = "";
            item.m_itemData.m_shared.m_attack.m_attackProjectile = ZNetScene.instance.GetPrefab("draugr_bow_projectile");
            item.m_itemData.m_shared.m_attack.m_projectileAccuracy = 1f;
            item.m_itemData.m_shared.m_attack.m_useCharacterFacingYAim = true;
            // AI values: range 25 with no minimum, one attack every 4 seconds, within a 15 degree
            // cone.
            item.m_itemData.m_shared.m_aiAttackRange = 25f;
            item.m_itemData.m_shared.m_aiAttackRangeMin = 0f;
            item.m_itemData.m_shared.m_aiAttackInterval = 4f;
            item.m_itemData.m_shared.m_aiAttackMaxAngle = 15f;
        }
        
        /// <summary>
        /// Shared by the crossbow clones and StaffLightning. Only pierce damage is overwritten,
        /// with 160, and the projectile comes from ZNetScene.instance, so a scene is needed when
        /// this runs.
        /// </summary>
        private static void CrossbowAdjustments(ItemDrop item)
        {
            item.m_itemData.m_shared.m_damages.m_pierce = 160f;
            item.m_itemData.m_shared.m_ammoType = "";
            // m_requiresReload is false, while the reload animation, 4 second time and 10 stamina
            // drain are still written.
            item.m_itemData.m_shared.m_attack.m_requiresReload = false;
            item.m_itemData.m_shared.m_attack.m_reloadAnimation = "reload_crossbow";
            item.m_itemData.m_shared.m_attack.m_reloadTime = 4f;
            item.m_itemData.m_shared.m_attack.m_reloadStaminaDrain = 10;
            item.m_itemData.m_shared.m_attack.m_attackProjectile = ZNetScene.instance.GetPrefab("DvergerArbalest_projectile");
            // Velocity and accuracy each get a value plus a minimum: 80 and 2 for velocity, 2 and
            // 20 for accuracy.
            item.m_itemData.m_shared.m_attack.m_projectileVel = 80f;
            item.m_itemData.m_shared.m_attack.m_projectileVelMin = 2f;
            item.m_itemData.m_shared.m_attack.m_projectileAccuracy = 2f;
            item.m_itemData.m_shared.m_attack.m_projectileAccuracyMin = 20f;
            item.m_itemData.m_shared.m_attack.m_useCharacterFacingYAim = true;
            item.m_itemData.m_shared.m_aiAttackRange = 15f;
            item.m_itemData.m_shared.m_aiAttackRangeMin = 1f;
            item.m_itemData.m_shared.m_aiAttackInterval = 2f;
            item.m_itemData.m_shared.m_aiAttackMaxAngle = 25f;
        }
        
        /// <summary>
        /// Moves the attack cost from eitr to 15 stamina by zeroing eitr. It sets noise to 10 at
        /// start and 40 on hit, a 0.30 ray width, and AI values of range 1 to 15, a 6 second
        /// interval and a 15 degree cone. The projectile is left as cloned.
        /// </summary>
        private static void FireStaffAdjustments(ItemDrop item)
        {
            item.m_itemData.m_shared.m_attack.m_useCharacterFacingYAim = true;
            item.m_itemData.m_shared.m_attack.m_attackStamina = 15f;
            item.m_itemData.m_shared.m_attack.m_attackEitr = 0f;
            item.m_itemData.m_shared.m_attack.m_attackStartNoise = 10f;
            item.m_itemData.m_shared.m_attack.m_attackHitNoise = 40f;
            item.m_itemData.m_shared.m_attack.m_attackRayWidth = 0.30f;
            item.m_itemData.m_shared.m_aiAttackRange = 15f;
            item.m_itemData.m_shared.m_aiAttackRangeMin = 1f;
            item.m_itemData.m_shared.m_aiAttackInterval = 6f;
            item.m_itemData.m_shared.m_aiAttackMaxAngle = 15f;
        }
        
        /// <summary>
        /// Same values as FireStaffAdjustments plus burst fire.
        /// </summary>
        private static void IceStaffAdjustments(ItemDrop item)
        {
            item.m_itemData.m_shared.m_attack.m_useCharacterFacingYAim = true;
            item.m_itemData.m_shared.m_attack.m_attackStamina = 15f;
            item.m_itemData.m_shared.m_attack.m_attackEitr = 0f;
            item.m_itemData.m_shared.m_attack.m_attackStartNoise = 10f;
            item.m_itemData.m_shared.m_attack.m_attackHitNoise = 40f;
            item.m_itemData.m_shared.m_attack.m_attackRayWidth = 0.30f;
            // Eight bursts 0.35 seconds apart leave seven gaps, about 2.45 seconds in total, which
            // is shorter than the 6 second AI interval.
            item.m_itemData.m_shared.m_attack.m_projectileBursts = 8;
            item.m_itemData.m_shared.m_attack.m_burstInterval = 0.35f;
            item.m_itemData.m_shared.m_aiAttackRange = 15f;
            item.m_itemData.m_shared.m_aiAttackRangeMin = 1f;
            item.m_itemData.m_shared.m_aiAttackInterval = 6f;
            item.m_itemData.m_shared.m_aiAttackMaxAngle = 15f;
            
        }
    }
}
