// Stand-in for the game's characters and their parts (Character, Humanoid, Player, BaseAI,
// MonsterAI, Tameable, VisEquipment, CharacterDrop, NpcTalk, Trader, Ragdoll, ...). Only the plain
// behaviour the plug-in's jobs pass through: health, damage and death, taming and hunger, following,
// walking at walking speed, and item use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

public interface Hoverable
{
	string GetHoverText();
	string GetHoverName();
}

public class MessageHud
{
	public enum MessageType
	{
		TopLeft = 1,
		Center
	}
}

public class HitData
{
	public enum DamageModifier
	{
		Normal,
		Resistant,
		Weak,
		Immune,
		Ignore,
		VeryResistant,
		VeryWeak,
		SlightlyResistant,
		SlightlyWeak
	}

	[Serializable]
	public struct DamageModifiers
	{
		public DamageModifier m_blunt;
		public DamageModifier m_slash;
		public DamageModifier m_pierce;
		public DamageModifier m_chop;
		public DamageModifier m_pickaxe;
		public DamageModifier m_fire;
		public DamageModifier m_frost;
		public DamageModifier m_lightning;
		public DamageModifier m_poison;
		public DamageModifier m_spirit;
	}

	[Serializable]
	public struct DamageTypes
	{
		public float m_damage;
		public float m_blunt;
		public float m_slash;
		public float m_pierce;
		public float m_chop;
		public float m_pickaxe;
		public float m_fire;
		public float m_frost;
		public float m_lightning;
		public float m_poison;
		public float m_spirit;

		public float GetTotalDamage() => m_damage + m_blunt + m_slash + m_pierce + m_chop + m_pickaxe + m_fire + m_frost + m_lightning + m_poison + m_spirit;
	}

	public DamageTypes m_damage;
	public Vector3 m_point;

	/// <summary>The ZDO id of the attacker.</summary>
	public long m_attacker;

	public void SetAttacker(Character attacker) => m_attacker = attacker ? attacker.m_nview.GetZDO().m_uid : 0L;

	public Character GetAttacker() => Character.GetAllCharacters().FirstOrDefault(c => c.m_nview.IsValid() && c.m_nview.GetZDO().m_uid == m_attacker);

	public float GetTotalDamage() => m_damage.GetTotalDamage();
}

public class Character : MonoBehaviour, Hoverable
{
	public enum Faction
	{
		Players,
		AnimalsVeg,
		ForestMonsters,
		Undead,
		Demon,
		MountainMonsters,
		SeaMonsters,
		PlainsMonsters,
		Boss,
		MistlandsMonsters,
		Dverger,
		PlayerSpawned
	}

	public enum GroundTiltType
	{
		None,
		Pitch,
		Full,
		PitchRaycast,
		FullRaycast,
		Flying,
		Visual
	}

	private static readonly List<Character> s_characters = new();

	public string m_name = "";
	public string m_group = "";
	public Faction m_faction = Faction.AnimalsVeg;
	public bool m_boss;
	public bool m_dontHideBossHud;
	public string m_bossEvent = "";
	public string m_defeatSetGlobalKey = "";
	public bool m_aiSkipTarget;
	public float m_crouchSpeed = 2f;
	public float m_walkSpeed = 1.6f;
	public float m_speed = 4f;
	public float m_turnSpeed = 300f;
	public float m_runSpeed = 7f;
	public float m_runTurnSpeed = 300f;
	public float m_acceleration = 1f;
	public float m_jumpForce = 10f;
	public float m_jumpForceForward;
	public float m_jumpForceTiredFactor = 0.7f;
	public bool m_canSwim = true;
	public float m_swimDepth = 2f;
	public float m_swimSpeed = 2f;
	public float m_swimTurnSpeed = 100f;
	public float m_swimAcceleration = 0.05f;
	public GroundTiltType m_groundTilt;
	public float m_groundTiltSpeed = 50f;
	public Transform m_eye;
	public EffectList m_hitEffects = new();
	public EffectList m_critHitEffects = new();
	public EffectList m_backstabHitEffects = new();
	public EffectList m_deathEffects = new();
	public bool m_tolerateWater = true;
	public bool m_tolerateFire;
	public bool m_tolerateSmoke = true;
	public float m_heatBuildupBase = 1.5f;
	public float m_heatCooldownBase = 1f;
	public float m_heatBuildupWater = 2f;
	public float m_heatWaterTouchMultiplier = 1f;
	public float m_heatLevelFirstDamageThreshold = 0.7f;
	public float m_lavaDamageTickInterval = 0.2f;
	public float m_lavaFirstDamage = 10f;
	public float m_lavaFullDamage = 100f;
	public float m_lavaAirDamageHeight = 3f;
	public float m_lavaSlowMax = 0.5f;
	public float m_lavaSlowHeight = 0.8f;
	public float m_dayHeatGainRunning = 0.2f;
	public float m_dayHeatGainStill = -0.05f;
	public float m_dayHeatEquipmentStop = 0.5f;
	public float m_health = 10f;
	public HitData.DamageModifiers m_damageModifiers;
	public bool m_staggerWhenBlocked = true;
	public float m_staggerDamageFactor;

	[NonSerialized] public ZNetView m_nview;
	[NonSerialized] public HitData m_lastHit;
	[NonSerialized] public bool m_dead;

	protected virtual void Awake()
	{
		m_nview = GetComponent<ZNetView>();
		s_characters.Add(this);
		if (m_nview.IsValid() && m_nview.GetZDO().GetFloat("health", -1f) < 0f) m_nview.GetZDO().Set("health", GetMaxHealth());
	}

	protected virtual void OnDestroy() => s_characters.Remove(this);

	public static List<Character> GetAllCharacters() => s_characters.Where(c => c).ToList();

	public static void GetCharactersInRange(Vector3 point, float radius, List<Character> characters) =>
		characters.AddRange(GetAllCharacters().Where(c => Vector3.Distance(c.transform.position, point) < radius));

	public virtual bool IsPlayer() => false;
	public bool IsDead() => m_dead;

	public float GetMaxHealth() => m_health;
	public float GetHealth() => m_nview.IsValid() ? m_nview.GetZDO().GetFloat("health", GetMaxHealth()) : 0f;
	public void SetHealth(float health) => m_nview.GetZDO().Set("health", Mathf.Min(health, GetMaxHealth()));
	/// <summary>
	/// showText is ignored in this stub; the game shows the healed amount as floating text.
	/// </summary>
	public void Heal(float hp, bool showText = true) => SetHealth(GetHealth() + hp);

	public bool IsTamed() => m_nview.IsValid() && m_nview.GetZDO().GetBool("tamed");

	public void SetTamed(bool tamed) => m_nview.GetZDO().Set("tamed", tamed);

	/// <summary>A hit lowers health; at zero the character dies and is removed.</summary>
	public void Damage(HitData hit)
	{
		if (m_dead || !m_nview.IsValid()) return;
		m_lastHit = hit;
		m_hitEffects.Create(transform.position, transform.rotation);
		// Every damage type is subtracted at full value here; the game first scales each type by
		// the character's m_damageModifiers.
		float health = GetHealth() - hit.GetTotalDamage();
		m_nview.GetZDO().Set("health", health);
		if (health > 0f) return;
		m_dead = true;
		OnDeath();
		ZNetScene.instance.Destroy(gameObject);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void OnDeath()
	{
		m_deathEffects.Create(transform.position, transform.rotation);
	}

	public virtual void Message(MessageHud.MessageType type, string msg, int amount = 0, Sprite icon = null)
	{
	}

	public virtual string GetHoverText() => GetHoverName();

	public virtual string GetHoverName()
	{
		Tameable tameable = GetComponent<Tameable>();
		return tameable != null && tameable.GetText() != "" ? tameable.GetText() : m_name;
	}
}

public class Humanoid : Character
{
	[Serializable]
	public class ItemSet
	{
		public string m_name = "";
		public GameObject[] m_items = Array.Empty<GameObject>();
	}

	public GameObject[] m_defaultItems = Array.Empty<GameObject>();
	public GameObject[] m_randomWeapon = Array.Empty<GameObject>();
	public GameObject[] m_randomShield = Array.Empty<GameObject>();
	public ItemSet[] m_randomSets = Array.Empty<ItemSet>();
	public EffectList m_consumeItemEffects = new();

	[NonSerialized] public Inventory m_inventory = new("Inventory", 8, 4);

	public Inventory GetInventory() => m_inventory;

	public virtual GameObject GetHoverObject() => null;

	public void DoInteractAnimation(GameObject target)
	{
		GetComponentInChildren<Animator>()?.SetTrigger("interact");
	}

	/// <summary>The game's own item use: food is eaten, other items are for equipping.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UseItem(Inventory inventory, ItemDrop.ItemData item, bool fromInventoryGui)
	{
		inventory ??= m_inventory;
		if (!inventory.ContainsItem(item)) return;
		if (item.m_shared.m_itemType == ItemDrop.ItemData.ItemType.Consumable)
		{
			m_consumeItemEffects.Create(transform.position, Quaternion.identity);
			inventory.RemoveOneItem(item);
			Message(MessageHud.MessageType.Center, "You eat " + item.m_shared.m_name);
			return;
		}
		// Items that are not consumable are only refused with a message in this stub; the game
		// equips or unequips them instead.
		Message(MessageHud.MessageType.Center, "$msg_cantuseitem " + item.m_shared.m_name);
	}
}

public class Player : Humanoid
{
	public static Player m_localPlayer;

	[NonSerialized] public GameObject m_hovering;
	[NonSerialized] public readonly List<string> m_messages = new();

	public override bool IsPlayer() => true;

	public override GameObject GetHoverObject() => m_hovering;

	/// <summary>
	/// Messages are only appended to m_messages in this stub; the game shows them on the player's
	/// HUD.
	/// </summary>
	public override void Message(MessageHud.MessageType type, string msg, int amount = 0, Sprite icon = null) => m_messages.Add(msg);

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool TeleportTo(Vector3 pos, Quaternion rot, bool distantTeleport)
	{
		// The pose is set at once in this stub; the game's teleport fades the screen and, for
		// distant targets, waits for the area to load first.
		transform.position = pos;
		transform.rotation = rot;
		return true;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_localPlayer == this) m_localPlayer = null;
	}
}

public class PlayerController : MonoBehaviour
{
}

public class Talker : MonoBehaviour
{
}

public class Skills : MonoBehaviour
{
}

public class BaseAI : MonoBehaviour
{
	public float m_viewRange = 50f;
	public float m_viewAngle = 90f;
	public float m_hearRange = 9999f;
	public bool m_mistVision;
	public EffectList m_alertedEffects = new();
	public EffectList m_idleSound = new();
	public float m_idleSoundInterval = 5f;
	public float m_idleSoundChance = 0.5f;
	public Pathfinding.AgentType m_pathAgentType = Pathfinding.AgentType.Humanoid;
	public float m_moveMinAngle = 10f;
	public bool m_smoothMovement = true;
	public bool m_serpentMovement;
	public float m_jumpInterval;
	public float m_randomCircleInterval = 2f;
	public float m_randomMoveInterval = 5f;
	public float m_randomMoveRange = 4f;
	public bool m_avoidFire;
	public bool m_afraidOfFire;
	public bool m_avoidWater = true;
	public bool m_avoidLava = true;
	public bool m_aggravatable;

	[NonSerialized] public ZNetView m_nview;
	[NonSerialized] public Character m_character;
	[NonSerialized] public ZSyncAnimation m_animator;
	[NonSerialized] public float m_lastFindPathTime;
	[NonSerialized] public string m_aiStatus = "";

	protected virtual void Awake()
	{
		m_nview = GetComponent<ZNetView>();
		m_character = GetComponent<Character>();
		m_animator = GetComponent<ZSyncAnimation>();
	}

	/// <summary>The AI update, once an engine step, for the owner.</summary>
	private void Update()
	{
		if (m_nview.IsValid() && m_nview.IsOwner() && m_character && !m_character.IsDead()) UpdateAI(Time.deltaTime);
	}

	protected virtual void UpdateAI(float dt)
	{
	}

	/// <summary>Walks toward the point at walking speed; true once within the distance.</summary>
	public bool MoveTo(float dt, Vector3 point, float dist, bool run)
	{
		// The run flag is ignored and the character moves in a straight line in this stub; the
		// game's MoveTo runs when run is set and steers along a found path.
		Vector3 position = transform.position;
		float distance = Utils.DistanceXZ(position, point);
		if (distance <= dist) return true;
		Vector3 direction = new Vector3(point.x - position.x, 0f, point.z - position.z).normalized;
		float step = Mathf.Min(m_character.m_walkSpeed * dt, distance - dist);
		transform.position = position + direction * step;
		transform.rotation = Quaternion.LookRotation(direction);
		m_aiStatus = "Move to";
		return distance - step <= dist + 0.001f;
	}

	public void LookAt(Vector3 point)
	{
		Vector3 direction = point - transform.position;
		direction.y = 0f;
		if (direction.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(direction);
	}

	public bool IsLookingAt(Vector3 point, float minAngle)
	{
		Vector3 direction = point - transform.position;
		direction.y = 0f;
		return Vector3.Angle(direction, transform.forward) <= minAngle;
	}
}

public class MonsterAI : BaseAI
{
	public float m_alertRange = 9999f;
	public bool m_fleeIfHurtWhenTargetCantBeReached = true;
	public bool m_fleeIfNotAlerted;
	public float m_fleeIfLowHealth;
	public bool m_fleeInLava = true;
	public bool m_circulateWhileCharging;
	public bool m_circulateWhileChargingFlying;
	public bool m_enableHuntPlayer;
	public bool m_attackPlayerObjects = true;
	public int m_privateAreaTriggerTreshold = 4;
	public float m_interceptTimeMax;
	public float m_interceptTimeMin;
	public float m_maxChaseDistance;
	public float m_minAttackInterval;
	public float m_circleTargetInterval;
	public float m_circleTargetDuration = 5f;
	public float m_circleTargetDistance = 10f;
	public List<ItemDrop> m_consumeItems = new();
	public float m_consumeRange = 2f;
	public float m_consumeSearchRange = 5f;
	public float m_consumeSearchInterval = 10f;

	[NonSerialized] public Action<ItemDrop> m_onConsumedItem;
	[NonSerialized] public Tameable m_tamable;
	[NonSerialized] public GameObject m_follow;

	protected override void Awake()
	{
		base.Awake();
		m_tamable = GetComponent<Tameable>();
	}

	public GameObject GetFollowTarget() => m_follow;

	public void SetFollowTarget(GameObject go) => m_follow = go;

	public bool CanConsume(ItemDrop.ItemData item) => m_consumeItems.Any(c => c && c.m_itemData.m_shared.m_name == item.m_shared.m_name);

	protected override void UpdateAI(float dt)
	{
		if (UpdateConsumeItem(m_character as Humanoid, dt)) return;
		if (m_follow)
		{
			m_aiStatus = "Follow";
			MoveTo(dt, m_follow.transform.position, 3f, false);
		}
	}

	/// <summary>
	/// A hungry tame walks to food lying within its search range and eats it; false when there is
	/// none.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool UpdateConsumeItem(Humanoid humanoid, float dt)
	{
		if (m_consumeItems == null || m_consumeItems.Count == 0 || m_tamable == null || !m_tamable.IsHungry()) return false;
		// The search for food runs on every update here, ignoring m_consumeSearchInterval; the
		// game searches only once that interval has passed.
		ItemDrop food = Object.FindObjectsOfType<ItemDrop>()
			.Where(item => CanConsume(item.m_itemData) && Vector3.Distance(item.transform.position, transform.position) < m_consumeSearchRange)
			.OrderBy(item => Vector3.Distance(item.transform.position, transform.position)).FirstOrDefault();
		if (food == null) return false;
		if (MoveTo(dt, food.transform.position, m_consumeRange, false))
		{
			m_aiStatus = "Consume item";
			m_onConsumedItem?.Invoke(food);
			humanoid.m_consumeItemEffects.Create(transform.position, Quaternion.identity);
			Object.Destroy(food.gameObject);
		}
		return true;
	}
}

public class Tameable : MonoBehaviour
{
	public float m_fedDuration = 30f;
	public float m_tamingTime = 1800f;
	public EffectList m_tamedEffect = new();
	public EffectList m_sootheEffect = new();
	public EffectList m_petEffect = new();
	public bool m_commandable;
	public float m_unsummonDistance;
	public float m_unsummonOnOwnerLogoutSeconds;

	[NonSerialized] public ZNetView m_nview;
	[NonSerialized] public Character m_character;
	[NonSerialized] public MonsterAI m_monsterAI;

	private void Awake()
	{
		m_nview = GetComponent<ZNetView>();
		m_character = GetComponent<Character>();
		m_monsterAI = GetComponent<MonsterAI>();
		if (m_monsterAI != null) m_monsterAI.m_onConsumedItem += OnConsumedItem;
	}

	/// <summary>Never fed is hungry; fed, it is hungry again after its fed time.</summary>
	public bool IsHungry()
	{
		if (!m_nview.IsValid()) return false;
		float fed = m_nview.GetZDO().GetFloat("TameLastFeeding", float.NaN);
		return float.IsNaN(fed) || Time.time - fed > m_fedDuration;
	}

	private void OnConsumedItem(ItemDrop item)
	{
		if (!IsHungry()) return;
		m_nview.GetZDO().Set("TameLastFeeding", Time.time);
		m_sootheEffect.Create(transform.position, transform.rotation);
	}

	public string GetText() => m_nview.IsValid() ? m_nview.GetZDO().GetString("TamedName") : "";

	public void Tame()
	{
		if (m_character.IsTamed()) return;
		m_character.SetTamed(true);
		m_tamedEffect.Create(transform.position, transform.rotation);
	}

	/// <summary>The command to a tame: follow the user, or stay when it already does.</summary>
	public void Command(Humanoid user)
	{
		if (!m_commandable || !m_character.IsTamed()) return;
		m_monsterAI.SetFollowTarget(m_monsterAI.GetFollowTarget() == user.gameObject ? null : user.gameObject);
	}
}

public class VisEquipment : MonoBehaviour
{
	[NonSerialized] public ZNetView m_nview;
	[NonSerialized] public int m_modelIndex;
	[NonSerialized] public GameObject m_rightItemInstance;
	[NonSerialized] public GameObject m_leftItemInstance;

	private void Awake() => m_nview = GetComponent<ZNetView>();

	private void Write(string key, int value)
	{
		if (m_nview != null && m_nview.IsValid()) m_nview.GetZDO().Set(key, value);
	}

	public void SetModel(int index)
	{
		m_modelIndex = index;
		Write("ModelIndex", index);
	}

	public void SetHairItem(int hash) => Write("HairItem", hash);
	public void SetBeardItem(int hash) => Write("BeardItem", hash);
	public void SetRightItem(int hash) => Write("RightItem", hash);
	public void SetLeftItem(int hash) => Write("LeftItem", hash);
	public void SetRightHandEquipped(int hash) => Write("RightHandEquipped", hash);
	public void SetLeftHandEquipped(int hash) => Write("LeftHandEquipped", hash);
	public void SetHairColor(Vector3 color) => m_nview?.GetZDO()?.Set("HairColor", color);
	public void SetSkinColor(Vector3 color) => m_nview?.GetZDO()?.Set("SkinColor", color);

	/// <summary>Takes the look kept in the ZDO.</summary>
	public void UpdateEquipmentVisuals()
	{
		if (m_nview != null && m_nview.IsValid()) m_modelIndex = m_nview.GetZDO().GetInt("ModelIndex");
	}
}

public class CharacterDrop : MonoBehaviour
{
	[Serializable]
	public class Drop
	{
		public GameObject m_prefab;
		public int m_amountMin = 1;
		public int m_amountMax = 1;
		public float m_chance = 1f;
		public bool m_onePerPlayer;
		public bool m_levelMultiplier = true;
		public bool m_dontScale;
	}

	public List<Drop> m_drops = new();
}

public class NpcTalk : MonoBehaviour
{
	public string m_name = "";
	public float m_maxRange = 15f;
	public float m_greetRange = 10f;
	public float m_byeRange = 15f;
	public float m_offset = 2f;
	public float m_minTalkInterval = 1.5f;
	public float m_hideDialogDelay = 5f;
	public float m_randomTalkInterval = 10f;
	public float m_randomTalkChance = 1f;
	public List<string> m_randomTalk = new();
}

public class Trader : MonoBehaviour
{
	[Serializable]
	public class TradeItem
	{
		public ItemDrop m_prefab;
		public int m_stack = 1;
		public int m_price = 100;
		public string m_requiredGlobalKey = "";
	}

	public string m_name = "";
	public float m_standRange = 15f;
	public float m_greetRange = 5f;
	public float m_byeRange = 5f;
	public List<TradeItem> m_items = new();
	public float m_hideDialogDelay = 5f;
	public float m_randomTalkInterval = 30f;
	public List<string> m_randomTalk = new();
	public List<string> m_randomGreets = new();
	public List<string> m_randomGoodbye = new();
	public List<string> m_randomStartTrade = new();
	public List<string> m_randomBuy = new();
	public List<string> m_randomSell = new();
	public EffectList m_randomGreetFX = new();
	public EffectList m_randomStartTradeFX = new();
	public EffectList m_randomBuyFX = new();
	public EffectList m_randomSellFX = new();
}

public class RandomAnimation : MonoBehaviour
{
	[Serializable]
	public class RandomValue
	{
		public string m_name = "";
		public int m_values;
		public float m_interval;
		public bool m_floatValue;
		public float m_floatTransition = 1f;
	}

	public List<RandomValue> m_values = new();
}

public class LookAt : MonoBehaviour
{
	public float m_bodyWeight = 0.5f;
	public float m_headWeight = 1f;
	public float m_eyesWeight;
	public float m_smoothTime = 0.2f;
}

public class Ragdoll : MonoBehaviour
{
	public float m_ttl;
	public EffectList m_removeEffect = new();
	public bool m_float;
	public float m_floatOffset = -0.1f;
	public bool m_dropItems = true;
	private float m_start;

	private void Awake() => m_start = Time.time;

	/// <summary>The body is removed after its time to live, with its remove effect.</summary>
	private void Update()
	{
		if (m_ttl <= 0f || Time.time - m_start < m_ttl) return;
		m_removeEffect.Create(transform.position, Quaternion.identity);
		ZNetScene.instance.Destroy(gameObject);
	}
}

public class SpawnAbility : MonoBehaviour
{
	public GameObject[] m_spawnPrefab = Array.Empty<GameObject>();
	public float m_spawnRadius = 3f;
	public float m_preSpawnDelay;
	public EffectList m_preSpawnEffects = new();
}
