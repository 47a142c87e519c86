// The host: does the loader's part (creates the plug-in) and the game's part (reads the console
// commands below from standard input and plays them on the game stand-in). See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BepInEx;
using BepInEx.Bootstrap;
using RenegadeVikings;
using RenegadeVikings.Functions;
using UnityEngine;
using Object = UnityEngine.Object;

// Invariant culture makes printed floats use a dot, so the output matches the invariant parsing in
// F on any machine locale.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
string configDir = Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config");
// The loop stops one before the end so that args[i + 1] always exists. A trailing "--config" with
// no value is ignored, and when the option is given twice the later folder wins.
for (int i = 0; i < args.Length - 1; i++)
{
	if (args[i] == "--config") configDir = Path.GetFullPath(args[i + 1]);
}
Directory.CreateDirectory(configDir);
Paths.ConfigPath = configDir;
Plugin plugin = Chainloader.LoadPlugin<Plugin>();
Console.WriteLine($"Plug-in started; settings in {plugin.Config.ConfigFilePath}");

string line;
// Runs until standard input ends or a quit/exit command arrives; each line is tokenized and handed
// to Run.
while ((line = Console.ReadLine()) != null)
{
	List<string> a = Tokens(line);
	// Blank lines and lines whose first token starts with # are skipped, so command scripts can
	// carry comments.
	if (a.Count == 0 || a[0].StartsWith("#")) continue;
	if (a[0] == "quit" || a[0] == "exit") break;
	// A missing argument raises ArgumentOutOfRangeException from the list indexer, which is an
	// ArgumentException, so "spawn" without a name prints an error and the loop goes on.
	// Exceptions of other kinds are not caught here and end the host.
	try
	{
		Run(a);
	}
	catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException || e is IndexOutOfRangeException || e is KeyNotFoundException)
	{
		Console.WriteLine("error: " + e.Message);
	}
}
return;

void Run(List<string> a)
{
	// The player is read once at the start of each command. It is only set after a "world" command
	// has loaded the scene, so commands that use the player rely on that order.
	Player player = Player.m_localPlayer;
	switch (a[0])
	{
		case "world":
			StandInGame.LoadWorldScene();
			Console.WriteLine($"World 'main' loaded: {ZNetScene.instance.m_prefabs.Count} prefabs, {ObjectDB.instance.m_items.Count} items, local player {StandInGame.Id(Player.m_localPlayer)} at 0,0");
			break;
		case "spawns":
			StandInGame.SpawnSystem.UpdateSpawnList();
			foreach (SpawnSystem.SpawnData s in StandInGame.SpawnSystem.m_spawners)
			{
				Console.WriteLine($"{s.m_name}: enabled={s.m_enabled} prefab={(s.m_prefab ? s.m_prefab.name : "none")} biome={s.m_biome} area={s.m_biomeArea} max={s.m_maxSpawned} interval={s.m_spawnInterval} chance={s.m_spawnChance} distance={s.m_spawnDistance} key='{s.m_requiredGlobalKey}' levels={s.m_minLevel}-{s.m_maxLevel}");
			}
			Console.WriteLine($"{StandInGame.SpawnSystem.m_spawners.Count} entries");
			break;
		case "prefab":
			PrintPrefab(a[1]);
			break;
		case "spawn":
		{
			// Coordinates are used only when both are given: "spawn Boar 5" has three tokens and
			// still spawns at 0,0.
			GameObject go = StandInGame.Spawn(a[1], a.Count > 3 ? F(a[2]) : 0f, a.Count > 3 ? F(a[3]) : 0f);
			Character c = go.GetComponent<Character>();
			// Objects without a Character, such as items, print only their id and position.
			if (c == null)
			{
				Console.WriteLine($"{StandInGame.Id(go.transform)} {a[1]} at {go.transform.position}");
				break;
			}
			Humanoid h = c as Humanoid;
			Console.WriteLine($"{StandInGame.Id(c)} {a[1]} name={c.m_name} group={c.m_group} faction={c.m_faction} health={c.GetHealth():0.#}/{c.GetMaxHealth():0.#}");
			if (h != null)
			{
				Console.WriteLine("  weapon: " + Gear(h.m_randomWeapon));
				Console.WriteLine("  shield: " + Gear(h.m_randomShield));
				Console.WriteLine("  sets: " + string.Join(" | ", h.m_randomSets.Select(s => Gear(s.m_items))));
				if (h.m_defaultItems.Length > 0) Console.WriteLine("  default items: " + Gear(h.m_defaultItems));
			}
			break;
		}
		case "list":
			foreach (Character c in Character.GetAllCharacters())
			{
				MonsterAI ai = c.GetComponent<MonsterAI>();
				Tameable tame = c.GetComponent<Tameable>();
				GameObject follow = ai ? ai.GetFollowTarget() : null;
				Console.WriteLine($"{StandInGame.Id(c)} {PrefabName(c.gameObject)} name={c.m_name} at {c.transform.position} health={c.GetHealth():0.#}/{c.GetMaxHealth():0.#} faction={c.m_faction} tamed={c.IsTamed()}" +
				                  (tame ? $" hungry={tame.IsHungry()}" : "") + $" follow={(follow ? PrefabName(follow) + " " + StandInGame.Id(follow.transform) : "none")}");
			}
			break;
		case "give":
			// The count defaults to 1; a count that is not a number throws FormatException, which
			// the loop reports.
			StandInGame.Give(a[1], a.Count > 2 ? int.Parse(a[2]) : 1);
			PrintInventory(a[1]);
			break;
		case "hover":
			// Sets the object that the next "use" command acts on.
			player.m_hovering = Find(a[1]).gameObject;
			Console.WriteLine($"Looking at {a[1]} {PrefabName(player.m_hovering)}");
			break;
		case "use":
			// Cleared first so that only the messages produced by this use are printed.
			player.m_messages.Clear();
			StandInGame.Use(a[1]);
			foreach (string message in player.m_messages) Console.WriteLine("message: " + message);
			// After the use, the hovered character, if there is one, is printed again so its
			// health and hunger after the use can be seen.
			if (player.m_hovering && player.m_hovering.GetComponent<Character>() is Character hovered)
			{
				Console.WriteLine($"{StandInGame.Id(hovered)} health={hovered.GetHealth():0.#}/{hovered.GetMaxHealth():0.#}" +
				                  (hovered.GetComponent<Tameable>() is Tameable t ? $" hungry={t.IsHungry()}" : ""));
			}
			PrintInventory(a[1]);
			break;
		case "kill":
		{
			Character target = Find(a[1]);
			// A snapshot of the characters taken before the hit. Anything present afterwards but
			// not before, such as what the death left behind, is listed as "left".
			HashSet<Character> before = Character.GetAllCharacters().ToHashSet();
			// The damage is one more than the remaining health: a target at 40 health is hit for
			// 41.
			StandInGame.Hit(target, player, target.GetHealth() + 1f);
			Console.WriteLine($"{a[1]} {PrefabName(target.gameObject)} died");
			foreach (Character c in Character.GetAllCharacters().Where(c => !before.Contains(c)))
			{
				Console.WriteLine($"  left: {StandInGame.Id(c)} {PrefabName(c.gameObject)} at {c.transform.position} health={c.GetHealth():0.#}/{c.GetMaxHealth():0.#}");
			}
			break;
		}
		case "tame":
		{
			Character tame = Find(a[1]);
			tame.GetComponent<Tameable>().Tame();
			Console.WriteLine($"{a[1]} tamed={tame.IsTamed()}");
			break;
		}
		case "follow":
		{
			Character tame = Find(a[1]);
			StandInGame.Command(tame);
			Console.WriteLine($"{a[1]} follows {(tame.GetComponent<MonsterAI>().GetFollowTarget() ? "the player" : "nobody")}");
			break;
		}
		case "chest":
		{
			// The arguments are x, z, item name and count; a count that is not a number gives
			// FormatException.
			Container chest = StandInGame.PlaceChest(F(a[1]), F(a[2]), a[3], int.Parse(a[4]));
			Console.WriteLine($"chest {StandInGame.Id(chest)} at {chest.transform.position}: {Contents(chest)}");
			break;
		}
		case "chests":
			foreach (Container chest in Object.FindObjectsOfType<Container>())
			{
				Console.WriteLine($"chest {StandInGame.Id(chest)} at {chest.transform.position}: {Contents(chest)}");
			}
			break;
		case "wait":
			// Advances the given seconds in 0.05 s steps: "wait 1" runs 20 steps, and the small
			// margin in Engine.Run keeps float drift from adding a 21st.
			Engine.Run(F(a[1]));
			Console.WriteLine($"time {Time.time:0.00}");
			break;
		case "teleport":
			// Height is always 0 and the current rotation is kept.
			player.TeleportTo(new Vector3(F(a[1]), 0f, F(a[2])), player.transform.rotation, true);
			Console.WriteLine($"player at {player.transform.position}");
			break;
		case "pins":
			foreach (Minimap.PinData pin in Minimap.instance.m_pins) Console.WriteLine($"pin {pin.m_type} at {pin.m_pos} icon={(pin.m_icon ? pin.m_icon.name : "none")}");
			Console.WriteLine($"{Minimap.instance.m_pins.Count} pins");
			break;
		case "trade":
			foreach (Trader.TradeItem item in Find(a[1]).GetComponent<Trader>().m_items)
			{
				Console.WriteLine($"{item.m_prefab.name} stack={item.m_stack} price={item.m_price} key='{item.m_requiredGlobalKey}'");
			}
			break;
		case "set":
			// A value that does not parse leaves the setting unchanged, so the echoed value shows
			// whether it took. An unknown section or key throws KeyNotFoundException, which the
			// loop catches.
			plugin.Config[a[1], a[2]].SetSerializedValue(a[3]);
			Console.WriteLine($"[{a[1]}] {a[2]} = {plugin.Config[a[1], a[2]].GetSerializedValue()}");
			break;
		default:
			Console.WriteLine("unknown command: " + a[0]);
			break;
	}
}

void PrintPrefab(string name)
{
	// Scene prefabs are searched before item prefabs. The ?. lets this run before "world"; then
	// both lookups give null and the ArgumentException is thrown.
	GameObject go = ZNetScene.instance?.GetPrefab(name) ?? ObjectDB.instance?.GetItemPrefab(name) ?? throw new ArgumentException("No prefab " + name);
	// Transform is left out because every GameObject has one.
	Console.WriteLine($"{go.name}: {string.Join(", ", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name))}");
	if (go.GetComponent<Character>() is Character c)
	{
		Console.WriteLine($"  name={c.m_name} group={c.m_group} faction={c.m_faction} health={c.m_health} boss={c.m_boss}");
	}
	if (go.GetComponent<CharacterDrop>() is CharacterDrop drop)
	{
		foreach (CharacterDrop.Drop d in drop.m_drops)
		{
			Console.WriteLine($"  drop {d.m_prefab.name} {d.m_amountMin}-{d.m_amountMax} chance={d.m_chance} onePerPlayer={d.m_onePerPlayer} levelMultiplier={d.m_levelMultiplier} dontScale={d.m_dontScale}");
		}
	}
	if (go.GetComponent<MonsterAI>() is MonsterAI ai && ai.m_consumeItems.Count > 0)
	{
		Console.WriteLine("  consumes: " + string.Join(", ", ai.m_consumeItems.Select(i => i.name)));
	}
	if (go.GetComponent<Trader>() is Trader trader)
	{
		Console.WriteLine("  stock: " + string.Join(", ", trader.m_items.Select(i => $"{i.m_prefab.name} x{i.m_stack} for {i.m_price}")));
	}
	if (go.GetComponent<FixedDespawn>() is FixedDespawn despawn)
	{
		Console.WriteLine($"  unsummon distance={despawn.m_unsummonDistance} effect={string.Join(",", despawn.m_unsummonEffect.m_effectPrefabs.Select(e => e.m_prefab ? e.m_prefab.name : "none"))}");
	}
	if (go.GetComponent<ItemDrop>() is ItemDrop item)
	{
		ItemDrop.ItemData.SharedData s = item.m_itemData.m_shared;
		Console.WriteLine($"  item name={s.m_name} type={s.m_itemType} quality={item.m_itemData.m_quality} ammo='{s.m_ammoType}' projectile={(s.m_attack.m_attackProjectile ? s.m_attack.m_attackProjectile.name : "none")} pierce={s.m_damages.m_pierce}");
		Console.WriteLine($"  ai range={s.m_aiAttackRangeMin}-{s.m_aiAttackRange} interval={s.m_aiAttackInterval} maxAngle={s.m_aiAttackMaxAngle} animation='{s.m_attack.m_attackAnimation}' bowDraw={s.m_attack.m_bowDraw} reload={s.m_attack.m_requiresReload}");
		Recipe recipe = ObjectDB.instance?.GetRecipe(item.m_itemData);
		if (recipe != null)
		{
			Console.WriteLine($"  recipe {recipe.name}: station={(recipe.m_craftingStation ? recipe.m_craftingStation.name : "none")} enabled={recipe.m_enabled} materials=" +
			                  string.Join(", ", recipe.m_resources.Select(r => $"{r.m_resItem.name}:{r.m_amount}:{r.m_amountPerLevel}")));
		}
	}
}

// Ids are the numbers StandInGame.Id prints. Text that is not a number throws FormatException, and
// an unknown id throws ArgumentException.
Character Find(string id) => StandInGame.FindCharacter(long.Parse(id)) ?? throw new ArgumentException("No character " + id);

// Strips the suffix that cloning appends, so "Boar(Clone)" prints as "Boar".
string PrefabName(GameObject go) => go.name.Replace("(Clone)", "");

// An empty array prints "none" and a null or destroyed entry prints "missing". Quality is left
// blank for an object without ItemDrop.
string Gear(GameObject[] items) => items.Length == 0
	? "none"
	: string.Join(", ", items.Select(i => i ? $"{i.name} q{i.GetComponent<ItemDrop>()?.m_itemData.m_quality}" : "missing"));

string Contents(Container chest) => string.Join(", ", chest.GetInventory().GetAllItems().Select(i => $"{i.m_dropPrefab.name} x{i.m_stack}"));

void PrintInventory(string item)
{
	// Adds the stacks of every slot that holds the item, so stacks of 50 and 20 print as x70.
	int count = Player.m_localPlayer.GetInventory().GetAllItems().Where(i => i.m_dropPrefab.name == item).Sum(i => i.m_stack);
	Console.WriteLine($"inventory: {item} x{count}");
}

float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

// Splits on whitespace outside double quotes; quotes only group words and are dropped. So `set
// General "Some key" 5` gives set, General, Some key, 5. An unclosed quote runs to the end of the
// line, and "" yields no token.
List<string> Tokens(string text)
{
	List<string> tokens = new();
	StringBuilder current = new();
	bool quoted = false;
	foreach (char ch in text.Trim())
	{
		if (ch == '"') quoted = !quoted;
		else if (char.IsWhiteSpace(ch) && !quoted)
		{
			// Runs of whitespace produce no empty tokens, because only a non-empty buffer is
			// added.
			if (current.Length > 0) tokens.Add(current.ToString());
			current.Clear();
		}
		else current.Append(ch);
	}
	// Flushes the last token, which has no whitespace after it because the text was trimmed.
	if (current.Length > 0) tokens.Add(current.ToString());
	return tokens;
}
