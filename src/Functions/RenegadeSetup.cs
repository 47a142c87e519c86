/*
 * Gives each spawned viking a randomized appearance, name and loadout when its object wakes,
 * choosing the gear by the humanoid's group string. Awake first adds the object's position to the
 * shared Helper.seed, then SetupVisuals writes model, hair, beard, colors and a name into the
 * networked ZDO, and one of the equipment methods fills the Humanoid's random item arrays and
 * updates the VisEquipment hand slots. The ZDO flag under "VikingEquipped" is set last, so
 * appearance is rolled only once per networked object. The group switch runs on every wake, so
 * weapons and armor are re-rolled each time.
 */
using System;
using HarmonyLib;
using UnityEngine;
using RenegadeVikings.Utilities;
using Random = UnityEngine.Random;

namespace RenegadeVikings.Functions;

/// <summary>
/// Expects ZNetView, VisEquipment and Humanoid components on the same GameObject. Awake
/// dereferences all three without null checks.
/// </summary>
public class RenegadeSetup : MonoBehaviour
{
	/// <summary>
	/// Its ZDO holds the persistent appearance, name and equipped flag.
	/// </summary>
	private ZNetView m_nview;
	private VisEquipment m_visEquipment;
	private Humanoid m_humanoid;

	/// <summary>
	/// Unity serializes public fields, so a value set on a prefab or in the inspector replaces
	/// these defaults. The same holds for every array below. Each entry is hashed with
	/// GetStableHashCode before it is stored or applied.
	/// </summary>
	public string[] m_beardItem =
	{
		"Beard2",
		"Beard3", "Beard4", 
		"Beard5",
		"Beard6", 
		"Beard7", 
		"Beard8", 
		"Beard9", 
		"Beard10",
		"Beard11",
		"Beard12",
		"Beard13",
		"Beard14",
		"Beard15",
		"Beard16",
		"Beard17",
		"Beard18",
		"Beard19",
		"Beard20",
		"Beard21"
	};

	/// <summary>
	/// Every model index draws from this pool. Both SetItem and SetHairItem draw from it in
	/// SetupVisuals.
	/// </summary>
	public string[] m_hairItem =
	{
		
		"Hair1", "Hair2", "Hair3", "Hair4", "Hair5", "Hair6",
		"Hair7", "Hair8", "Hair9", "Hair10", "Hair11", "Hair12", 
		"Hair13", "Hair14", "Hair15", "Hair16", "Hair17", "Hair18", 
		"Hair19", "Hair20", "Hair21", "Hair22", "Hair23", "Hair24","Hair25", "Hair26", "Hair27", 
		"Hair28", "Hair29", "Hair30", "Hair31"
	};
	
	/// <summary>
	/// Localization tokens, not literal names. One is stored under the VikingName key when the
	/// model index is 0.
	/// </summary>
	public string[] m_nameM =
	{
		"$blv_mname01",
		"$blv_mname02",
		"$blv_mname03",
		"$blv_mname04",
		"$blv_mname05",
		"$blv_mname06",
		"$blv_mname07",
		"$blv_mname08",
		"$blv_mname09",
		"$blv_mname10",
		"$blv_mname11",
		"$blv_mname12",
		"$blv_mname13",
		"$blv_mname14",
		"$blv_mname15",
		"$blv_mname16",
		"$blv_mname17",
		"$blv_mname18",
		"$blv_mname19",
		"$blv_mname20",
		"$blv_mname21",
		"$blv_mname22",
		"$blv_mname23",
		"$blv_mname24",
		"$blv_mname25",
		"$blv_mname26"
	};
	
	/// <summary>
	/// Name tokens used for any model index other than 0.
	/// </summary>
	public string[] m_nameF =
	{
		"$blv_fname01",
		"$blv_fname02",
		"$blv_fname03",
		"$blv_fname04",
		"$blv_fname05",
		"$blv_fname06",
		"$blv_fname07",
		"$blv_fname08",
		"$blv_fname09",
		"$blv_fname10",
		"$blv_fname11",
		"$blv_fname12",
		"$blv_fname13",
		"$blv_fname14",
		"$blv_fname15",
		"$blv_fname16",
		"$blv_fname17",
		"$blv_fname18",
		"$blv_fname19",
		"$blv_fname20",
		"$blv_fname21",
		"$blv_fname22",
		"$blv_fname23",
		"$blv_fname24",
	};

	/// <summary>
	/// Helmet pool for SetupEquipment, shared by both models.
	/// </summary>
	public string[] m_helmetItem =
	{
		"HelmetFishingHat",
		"HelmetHat1",
		"HelmetHat2",
		"HelmetHat3",
		"HelmetHat4",
		"HelmetHat5",
		"HelmetHat6",
		"HelmetHat7", 
		"HelmetHat8", 
		"HelmetHat9", 
		"HelmetHat10", 
		"HelmetMidsummerCrown",
		"HelmetYule"

	};

	/// <summary>
	/// Chest pieces for model index 0 in SetupEquipment.
	/// </summary>
	public string[] m_chestItemM =
	{
		"ArmorTunic1",
		"ArmorTunic2",
		"ArmorTunic3", 
		"ArmorTunic4",
		"ArmorTunic5",
		"ArmorTunic6",
		"ArmorTunic7",
		"ArmorTunic8",
		"ArmorTunic9",
		"ArmorTunic10"
	};
	
	/// <summary>
	/// Chest pieces for model index 1 in SetupEquipment.
	/// </summary>
	public string[] m_chestItemF =
	{
		"ArmorDress1",
		"ArmorDress2",
		"ArmorDress3", 
		"ArmorDress4",
		"ArmorDress5",
		"ArmorDress6",
		"ArmorDress7",
		"ArmorDress8",
		"ArmorDress9",
		"ArmorDress10"
	};

	/// <summary>
	/// Leg pieces shared by both models in SetupEquipment.
	/// </summary>
	public string[] m_legItem =
	{
		"ArmorBronzeLegs",
		"ArmorCarapaceLegs",
		"ArmorFenringLegs",
		"ArmorIronLegs", 
		"ArmorLeatherLegs",
		"ArmorMageLegs", 
		"ArmorPaddedGreaves",
		"ArmorRagsLegs",
		"ArmorRootLegs",
		"ArmorTrollLeatherLegs"
	};
	
	/// <summary>
	/// Right-hand pool for the NeutralVikings melee branch, paired there with a pick from m_shield.
	/// </summary>
	public string[] m_weaponR =
	{
		"AtgeirBronze", "AtgeirIron", "AxeBronze", "AxeIron", "KnifeCopper",
		"KnifeChitin", "MaceBronze", "MaceIron", "SpearBronze", 
		"SpearChitin", "SwordBronze", "SwordIron", "Club"
	};
	/// <summary>
	/// Left-hand pool for the NeutralVikings bow branch. The right hand is cleared when one of
	/// these is chosen.
	/// </summary>
	public string[] m_weaponL =
	{
		"BLV_FineWoodBow", "BLV_HuntsmanBow"
	};
	
	/// <summary>
	/// Shield pool for the NeutralVikings melee branch.
	/// </summary>
	public string[] m_shield =
	{
		"ShieldBronzeBuckler", 
		"ShieldIronBuckler", 
		"ShieldIronTower", 
		"ShieldBoneTower"
	};
	
	//Tier 1
	public string[] m_weapon_Tier1 =
	{
		"AxeStone", 
		"AxeFlint",
		"KnifeFlint",
		"SpearFlint",
	};
	
	/// <summary>
	/// Paired with m_weapon_Tier1 in the one-hand-plus-shield branch of Tier1Equipment. Each tier
	/// keeps the same pairing of weapon and shield arrays.
	/// </summary>
	public string[] m_shield_Tier1 =
	{
		"ShieldWood",
		"ShieldWoodTower"
	};
	
	//Tier 2
	public string[] m_weapon_Tier2 =
	{
		"AxeBronze",
		"MaceBronze", 
		"SpearBronze", 
		"SwordBronze", 

		"KnifeCopper",
		"KnifeChitin",
	};
	
	public string[] m_shield_Tier2 =
	{
		"ShieldBronzeBuckler",
		"ShieldBoneTower"
	};
	
	//Tier 3
	public string[] m_weapon_Tier3 =
	{
		"AxeIron", 
		"MaceIron", 
		"SwordIron",
		"SwordIronFire",
		"SpearElderbark"
	};
	/// <summary>
	/// Right-hand pool for the first branch of Tier3Equipment, which also empties the left hand.
	/// </summary>
	public string[] m_weapon2H_Tier3 =
	{
		"SledgeIron",
		"AtgeirIron",
		"Battleaxe"
	};
	public string[] m_shield_Tier3 =
	{
		"ShieldIronBuckler",
		"ShieldIronTower"
	};
	
	//Tier 4
	public string[] m_weapon_Tier4 =
	{
		"KnifeSilver",
		"MaceSilver",
		"SwordSilver",
		"SpearWolfFang"
	};
	
	public string[] m_shield_Tier4 =
	{
		"ShieldSilver",
		"ShieldSerpentscale"
	};
	
	/// <summary>
	/// Tier4Equipment's first-branch pool. The left hand is cleared alongside it, as for the other
	/// two-handed pools.
	/// </summary>
	public string[] m_weapon2H_Tier4 =
	{
		"FistFenrirClaw",
		"BattleaxeCrystal",
	};
	
	//Tier 5
	public string[] m_weapon_Tier5 =
	{
		"AxeBlackMetal",
		"KnifeBlackMetal",
		"SwordBlackmetal",
		"MaceNeedle",
	};
	
	public string[] m_shield_Tier5 =
	{
		"ShieldBlackmetal",
		"ShieldBlackmetalTower"
	};

	//Tier 6
	public string[] m_weapon2H_Tier6 =
	{
		"KnifeSkollAndHati",
		"THSwordKrom",
		"SledgeDemolisher",
		"AtgeirHimminAfl"
	};
	
	/// <summary>
	/// Tier6EquipmentMelee's fallback one-hand pool, paired with m_shield_Tier6.
	/// </summary>
	public string[] m_weapon_Tier6 =
	{
		"AxeJotunBane",
		"SwordMistwalker"
	};
	
	public string[] m_shield_Tier6 =
	{
		"ShieldCarapace",
		"ShieldCarapaceBuckler"
	};
	
	//Custom weapons
	
	//Tier7
	public string[] m_weapon2H_Tier7 =
	{
		"AxeBerzerkr",
		"AxeBerzerkrBlood",
		"AxeBerzerkrLightning",
		"AxeBerzerkrNature",
		"THSwordSlayer",
		"THSwordSlayerBlood",
		"THSwordSlayerLightning",
		"THSwordSlayerNature",
	};
	
	/// <summary>
	/// Left-hand bows for Tier7EquipmentMelee's second branch.
	/// </summary>
	public string[] m_weaponBow_Tier7 =
	{
		"BRV_BowAshlands", 
		"BRV_BowAshlandsBlood", 
		"BRV_BowAshlandsRoot", 
		"BRV_BowAshlandsStorm"
	};
	/// <summary>
	/// Left-hand crossbows for Tier7EquipmentMelee's third branch.
	/// </summary>
	public string[] m_weaponXbow_Tier7 =
	{
		"BRV_CrossbowRipper", 
		"BRV_CrossbowRipperBlood", 
		"BRV_CrossbowRipperLightning", 
		"BRV_CrossbowRipperNature"
	};
	
	/// <summary>
	/// One-hand pool for Tier7EquipmentMelee's final branch, paired with m_shield_Tier7.
	/// </summary>
	public string[] m_weapon_Tier7 =
	{
		"MaceEldner", 
		"MaceEldnerBlood",
		"MaceEldnerLightning",
		"MaceEldnerNature",
		"SpearSplitner",
		"SpearSplitner_Blood",
		"SpearSplitner_Lightning",
		"SpearSplitner_Nature",
		"SwordDyrnwyn",
		"SwordNiedhogg",
		"SwordNiedhoggBlood",
		"SwordNiedhoggLightning",
		"SwordNiedhoggNature"
	};
	
	public string[] m_shield_Tier7 =
	{
		"ShieldFlametal",
		"ShieldFlametalTower"
	};

	/// <summary>
	/// ZDO key for the flag that makes SetupVisuals return early. It is set at the end of Awake.
	/// </summary>
	private int m_vikingEquipped = "VikingEquipped".GetStableHashCode();
	/// <summary>
	/// ZDO key for the name token. SetupVisuals writes it, and Awake reads it back for
	/// NeutralVikings.
	/// </summary>
	private int m_vikingName = "VikingName".GetStableHashCode();

	/// <summary>
	/// Runs once per component instance. SetupVisuals must run before the group switch, because
	/// SetupEquipment and SetupNeutralWeapons depend on the model index and the name that
	/// SetupVisuals leaves behind.
	/// </summary>
	private void Awake()
	{
		m_nview = GetComponent<ZNetView>();
		m_visEquipment = GetComponent<VisEquipment>();
		m_humanoid = GetComponent<Humanoid>();
		Vector3 position = this.gameObject.transform.position;
		// Mixes the spawn position into the shared seed before any random draw in this instance.
		// The cast truncates toward zero. For example, x = 10.5 and y = 2.25 give (12.75 × 1000) =
		// 12750 added. Positions with the same x + y, such as (3, 5) and (5, 3), add the same
		// 8000.
		Helper.seed += (int)((position.x + position.y) * 1000f);
		SetupVisuals();
		// Refreshes the visuals once, after SetupVisuals. The equipment methods below still change
		// hand items after this call.
		m_visEquipment.UpdateEquipmentVisuals();

		// Any group not listed falls through without equipment changes, yet still gets the
		// equipped flag. Each Overlord group uses the next tier's method: OverlordVikingT1 uses
		// Tier2, and so on up to OverlordVikingT5, which uses Tier6 magic.
		switch (this.m_humanoid.m_group)
		{
			case "NeutralVikings":
				SetupEquipment();
				SetupNeutralWeapons();
				// Reads the token stored by SetupVisuals in this wake or an earlier one. Only
				// NeutralVikings copy it into the Humanoid's display name.
				m_humanoid.m_name = m_nview.GetZDO().GetString(m_vikingName);
				break;
			case "TraderVikings":
				// Traders get only the armor set and no weapon roll.
				SetupEquipment();
				break;
			case "T1Vikings":
			case "NeutralRenegadeVikingT1":
				Tier1Equipment();
				break;
			case "OverlordVikingT1":
				Tier2Equipment();
				break;
			case "T2Vikings":
			case "NeutralRenegadeVikingT2":
				Tier2Equipment();
				break;
			case "OverlordVikingT2":
				Tier3Equipment();
				break;
			case "T3Vikings":
			case "NeutralRenegadeVikingT3":
				Tier3Equipment();
				break;
			case "OverlordVikingT3":
				Tier4Equipment();
				break;
			case "T4Vikings":
			case "NeutralRenegadeVikingT4":
				Tier4Equipment();
				break;
			case "OverlordVikingT4":
				Tier5Equipment();
				break;
			case "T5Vikings":
			case "NeutralRenegadeVikingT5":
				Tier5Equipment();
				break;
				
			case "OverlordVikingT5":
				Tier6EquipmentMagic();
				break;
			case "T6VikingsMagic":
			case "NeutralRenegadeVikingT6Magic":
				Tier6EquipmentMagic();
				break;
			case "T6VikingsMelee":
			case "NeutralRenegadeVikingT6Melee":
				Tier6EquipmentMelee();
				break;
			case "OverlordVikingT6":
				Tier6EquipmentMelee();
				break;
			case "OverlordVikingT6Summoner":
				Tier6EquipmentSummoner();
				break;
			
			case "T7VikingsMelee":
			case "NeutralRenegadeVikingT7Melee":
				Tier7EquipmentMelee();
				break;
			case "T7VikingsMagic":
			case "NeutralRenegadeVikingT7Magic":
				Tier7EquipmentMagic();
				break;
		}

		// Marks the ZDO so later wakes of the same networked object skip SetupVisuals and keep the
		// stored appearance and name.
		m_nview.GetZDO().Set(m_vikingEquipped, true);
	}

	/// <summary>
	/// Stores the stable hash of one random element of the array under the slot string as a ZDO
	/// key. The null-conditional skips the write when m_nview is null, but GetZDO's own result is
	/// not checked.
	/// </summary>
	private void SetItem(string slot, string[] name)
	{
		m_nview?.GetZDO().Set(slot, Helper.GetRandomElement(name).GetStableHashCode());
	}

	private void SetupVisuals()
	{
		// Returns when the flag from a previous Awake is present, so the model, colors and name
		// already in the ZDO are kept.
		if (m_nview.GetZDO().GetBool(m_vikingEquipped)) return;

		// Points VisEquipment at this component's ZNetView, so both work through the same
		// networked view.
		m_visEquipment.m_nview = m_nview;
		
		// Sets the grey level to 0.2 plus a draw scaled by 0.8 and applies it equally to r, g and
		// b below. A draw of 0.5, for example, gives shade 0.7, stored as (0.7, 0.7, 0.7).
		float skinShade = 0.2f + Helper.RandomValue(0.8f);
		// Keeps the hue in a narrow band that starts at 0.13 of the color wheel (about 47°) and
		// widens by a draw scaled by 0.03. Saturation and value are drawn separately. The result
		// is converted to RGB for SetHairColor.
		Color hairColor = Color.HSVToRGB(0.13f + Helper.RandomValue(0.03f), Helper.RandomValue(1f), Helper.RandomValue(1f));

		// The draw decides the branch below. Index 0 takes the beard and male-name path, and every
		// other index takes the female-name path.
		m_visEquipment.SetModel(Helper.RandomValue(2));

		SetItem("HairItem", m_hairItem);
		m_visEquipment?.SetHairItem(0);
		// SetHairItem receives 0 and then the hash of a name from its own GetRandomElement call.
		// That call is separate from the draw SetItem wrote to the ZDO just above.
		m_visEquipment?.SetHairItem(Helper.GetRandomElement(m_hairItem).GetStableHashCode());

		// Branches on the model index left after the SetModel call. Only index 0 gets a beard.
		if (m_visEquipment?.m_modelIndex == 0)
		{
			SetItem("BeardItem", m_beardItem);
			m_visEquipment?.SetHairColor(new Vector3(hairColor.r, hairColor.g, hairColor.b));
			m_visEquipment?.SetSkinColor(new Vector3(skinShade, skinShade, skinShade));
			m_visEquipment?.SetBeardItem(0);
			m_visEquipment?.SetBeardItem(Helper.GetRandomElement(m_beardItem).GetStableHashCode());
			// Stores a token, not a display name. Awake copies it into m_name only for
			// NeutralVikings.
			m_nview.GetZDO().Set(m_vikingName, Helper.GetRandomElement(m_nameM));
		}
		else
		{
			m_visEquipment?.SetHairColor(new Vector3(hairColor.r, hairColor.g, hairColor.b));
			m_visEquipment?.SetSkinColor(new Vector3(skinShade, skinShade, skinShade));
			// No beard is set on this path, so whatever beard the prefab carries is left as it
			// was.
			m_nview.GetZDO().Set(m_vikingName,Helper.GetRandomElement(m_nameF));
		}


	}
	
	/// <summary>
	/// Replaces m_randomSets with a single set of helmet, chest and legs. Index 0 draws from
	/// m_chestItemM and index 1 from m_chestItemF. Any other index leaves m_randomSets untouched.
	/// Each piece is fetched by name through ObjectDB.instance.
	/// </summary>
	private void SetupEquipment()
	{
		int modelIndex = m_visEquipment.m_modelIndex;
		if (modelIndex != 0)
		{
			if (modelIndex == 1)
			{
				// A one-element array, so every draw of a random set yields this same combination.
				m_humanoid.m_randomSets = new Humanoid.ItemSet[]
				{
					new Humanoid.ItemSet
					{
						m_items = new []
						{
							ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_helmetItem)),
							ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_chestItemF)),
							ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_legItem))
						}
					}
				};
			}
		}
		else
		{
			m_humanoid.m_randomSets = new Humanoid.ItemSet[]
			{
				new Humanoid.ItemSet
				{
					m_items = new []
					{
						ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_helmetItem)),
						ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_chestItemM)),
						ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_legItem))
					}
				}
			};
		}
		
	}
	
	/// <summary>
	/// One draw chooses between two loadouts. The first is a right-hand weapon with a shield, and
	/// the second is a left-hand bow with the right hand emptied. Each picked prefab's name is
	/// hashed and written to both the item and the hand-equipped slot of VisEquipment.
	/// </summary>
	private void SetupNeutralWeapons()
	{
		if (Helper.RandomValue(2) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weaponR)),
			};
			// Loops over the single prefab just assigned, hashing its GameObject name for the
			// visual slots.
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weaponL)),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			// Clears the right slot and destroys its current instance, so no right-hand model
			// stays visible beside the bow. Nulling the field drops the reference to the destroyed
			// object.
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
	}
	
	//Neutral Renegade Vikings
	private void Tier1Equipment()
	{
		// Each condition draws its own value, so the else-if branch is reached only when the first
		// draw is not 0 and a fresh draw then equals 1. The final branch takes every remaining
		// case.
		if (Helper.RandomValue(3) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("SledgeStagbreaker"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			// The left slot is cleared and its instance destroyed, so no shield model remains from
			// the prefab or an earlier pick.
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else if (Helper.RandomValue(3) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_Bow"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier1))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier1))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}
	
	/// <summary>
	/// Same three-way pattern as Tier1Equipment, using a fixed bronze atgeir, a fixed fine wood
	/// bow, or the tier 2 weapon and shield pools.
	/// </summary>
	private void Tier2Equipment()
	{
		if (Helper.RandomValue(3) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("AtgeirBronze"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else if (Helper.RandomValue(3) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_FineWoodBow"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier2))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier2))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}

	/// <summary>
	/// Same pattern, but the two-handed branch draws from m_weapon2H_Tier3 instead of using a fixed
	/// item.
	/// </summary>
	private void Tier3Equipment()
	{
		if (Helper.RandomValue(3) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon2H_Tier3))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else if (Helper.RandomValue(3) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_HuntsmanBow"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier3))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier3))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}

	/// <summary>
	/// Same pattern. The bow branch always uses the same fixed bow, which Tier5Equipment also uses.
	/// </summary>
	private void Tier4Equipment()
	{
		if (Helper.RandomValue(3) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon2H_Tier4)),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else if (Helper.RandomValue(3) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_DraugrFangBow"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier4))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier4))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}

	/// <summary>
	/// Same three-way pattern, with a fixed blackmetal atgeir, the same fixed bow as tier 4, or the
	/// tier 5 weapon and shield pools.
	/// </summary>
	private void Tier5Equipment()
	{
		if (Helper.RandomValue(3) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("AtgeirBlackmetal"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else if (Helper.RandomValue(3) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_DraugrFangBow"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier5))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier5))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}

	/// <summary>
	/// Four outcomes, tested with fresh draws in order: a two-hander from the pool, a fixed bow, a
	/// fixed crossbow, or a one-hand weapon with a shield. The last branch is reached whenever none
	/// of the first three draws matches.
	/// </summary>
	private void Tier6EquipmentMelee()
	{
		if (Helper.RandomValue(4) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon2H_Tier6)),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
			
		}
		else if (Helper.RandomValue(4) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_SpineSnap"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else if (Helper.RandomValue(4) == 2)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_Crossbow"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier6))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier6))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}
	
	/// <summary>
	/// Picks one of two fixed staves for the right hand. The left slot is not touched here, unlike
	/// the other tier methods.
	/// </summary>
	private void Tier6EquipmentMagic()
	{
		if (Helper.RandomValue(2) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_FireStaff"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BLV_IceStaff"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}

	/// <summary>
	/// Sets m_defaultItems to four fixed prefabs instead of using the random arrays. It makes no
	/// VisEquipment calls, so the visuals refreshed in Awake are left as they are.
	/// </summary>
	private void Tier6EquipmentSummoner()
	{
		m_humanoid.m_defaultItems = new[]
		{
			ObjectDB.instance.GetItemPrefab("BRV_SkeletonStaff"),
			ObjectDB.instance.GetItemPrefab("BRV_AttackSummon_Skeleton"), 
			ObjectDB.instance.GetItemPrefab("BRV_AttackSummon_Bats"),
			ObjectDB.instance.GetItemPrefab("BRV_AttackCluster_Bomb")
		};
	}

	/// <summary>
	/// Same four-way shape as Tier6EquipmentMelee, but every branch draws from a tier 7 pool,
	/// including separate bow and crossbow pools.
	/// </summary>
	private void Tier7EquipmentMelee()
	{
		if (Helper.RandomValue(4) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon2H_Tier7)),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else if (Helper.RandomValue(4) == 1)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weaponBow_Tier7))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else if (Helper.RandomValue(4) == 2)
		{
			
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weaponXbow_Tier7))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_weapon_Tier7))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}

			m_humanoid.m_randomShield = new[]
			{
				ObjectDB.instance.GetItemPrefab(Helper.GetRandomElement(m_shield_Tier7))
			};
			foreach (GameObject gameObject in m_humanoid.m_randomShield)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
		}
	}

	/// <summary>
	/// Chooses between two fixed staves. The first goes in the right hand with the left emptied.
	/// The second goes in the left hand with the right emptied, using the same slot handling as the
	/// bow branches.
	/// </summary>
	private void Tier7EquipmentMagic()
	{
		if (Helper.RandomValue(2) == 0)
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BRV_StaffClusterbomb"),
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetRightItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetRightHandEquipped(gameObject.name.GetStableHashCode());
			}
			this.m_visEquipment.SetLeftItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_leftItemInstance);
			this.m_visEquipment.m_leftItemInstance = null;
		}
		else
		{
			m_humanoid.m_randomWeapon = new[]
			{
				ObjectDB.instance.GetItemPrefab("BRV_StaffLightning")
			};
			foreach (GameObject gameObject in m_humanoid.m_randomWeapon)
			{
				m_visEquipment.SetLeftItem(gameObject.name.GetStableHashCode());
				m_visEquipment.SetLeftHandEquipped(gameObject.name.GetStableHashCode());
			}
			m_visEquipment.SetRightItem(0);
			UnityEngine.Object.Destroy(this.m_visEquipment.m_rightItemInstance);
			this.m_visEquipment.m_rightItemInstance = null;
		}
	}
}
