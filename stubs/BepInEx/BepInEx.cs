// Stand-in for the mod loader's API (BepInEx): the plug-in base class and its attribute, the
// config file with its entries, ranges and change events, logging, and the config folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BepInEx
{
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
			this.Name = Name;
			this.Version = new Version(Version);
		}

		public string GUID { get; }
		public string Name { get; }
		public Version Version { get; }
	}

	public static class Paths
	{
		/// <summary>The loader's config folder; the host sets it from its --config option.</summary>
		public static string ConfigPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config");
	}

	public abstract class BaseUnityPlugin : MonoBehaviour
	{
		protected BaseUnityPlugin()
		{
			BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>() ??
			                   throw new InvalidOperationException("A plug-in needs [BepInPlugin]");
			Info = info;
			Logger = BepInEx.Logging.Logger.CreateLogSource(info.Name);
			Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"), true, info);
		}

		public BepInPlugin Info { get; }
		public ConfigFile Config { get; }
		protected ManualLogSource Logger { get; }
	}
}

namespace BepInEx.Logging
{
	public enum LogLevel
	{
		Fatal,
		Error,
		Warning,
		Message,
		Info,
		Debug
	}

	public class LogEventArgs : EventArgs
	{
		public LogEventArgs(object data, LogLevel level, ManualLogSource source)
		{
			Data = data;
			Level = level;
			Source = source;
		}

		public object Data { get; }
		public LogLevel Level { get; }
		public ManualLogSource Source { get; }
	}

	public class ManualLogSource
	{
		public ManualLogSource(string sourceName)
		{
			SourceName = sourceName;
		}

		public string SourceName { get; }
		public event EventHandler<LogEventArgs> LogEvent;

		public void Log(LogLevel level, object data)
		{
			// This stub prints every message to standard output itself. In BepInEx a log source
			// only raises LogEvent, and the registered listeners decide where the text goes.
			Console.WriteLine($"[{level} :{SourceName}] {data}");
			LogEvent?.Invoke(this, new LogEventArgs(data, level, this));
		}

		public void LogFatal(object data) => Log(LogLevel.Fatal, data);
		public void LogError(object data) => Log(LogLevel.Error, data);
		public void LogWarning(object data) => Log(LogLevel.Warning, data);
		public void LogMessage(object data) => Log(LogLevel.Message, data);
		public void LogInfo(object data) => Log(LogLevel.Info, data);
		public void LogDebug(object data) => Log(LogLevel.Debug, data);
	}

	public static class Logger
	{
		public static ManualLogSource CreateLogSource(string sourceName) => new(sourceName);
	}
}

namespace BepInEx.Configuration
{
	public abstract class AcceptableValueBase
	{
		protected AcceptableValueBase(Type valueType)
		{
			ValueType = valueType;
		}

		public Type ValueType { get; }
		public abstract object Clamp(object value);
		public abstract string ToDescriptionString();
	}

	public class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable
	{
		/// <summary>
		/// There is no check here that the minimum is below the maximum. BepInEx's constructor
		/// throws an ArgumentException for such a range.
		/// </summary>
		public AcceptableValueRange(T minValue, T maxValue) : base(typeof(T))
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		public T MinValue { get; }
		public T MaxValue { get; }

		public override object Clamp(object value)
		{
			if (MinValue.CompareTo(value) > 0) return MinValue;
			if (MaxValue.CompareTo(value) < 0) return MaxValue;
			return value;
		}

		public override string ToDescriptionString() => $"# Acceptable value range: From {MinValue} to {MaxValue}";
	}

	public class ConfigDescription
	{
		public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
		{
			Description = description ?? "";
			AcceptableValues = acceptableValues;
			Tags = tags ?? Array.Empty<object>();
		}

		public string Description { get; }
		public AcceptableValueBase AcceptableValues { get; }
		public object[] Tags { get; }
	}

	public abstract class ConfigEntryBase
	{
		protected ConfigEntryBase(ConfigFile configFile, string section, string key, Type settingType, object defaultValue, ConfigDescription description)
		{
			ConfigFile = configFile;
			Section = section;
			Key = key;
			SettingType = settingType;
			DefaultValue = defaultValue;
			Description = description ?? new ConfigDescription("");
		}

		public ConfigFile ConfigFile { get; }
		public string Section { get; }
		public string Key { get; }
		public Type SettingType { get; }
		public object DefaultValue { get; }
		public ConfigDescription Description { get; }
		public abstract object BoxedValue { get; set; }

		public string GetSerializedValue() => TypeConverter.ToText(BoxedValue);

		/// <summary>A value that doesn't parse keeps the current one.</summary>
		public void SetSerializedValue(string value)
		{
			// A value that does not parse is dropped silently here, while BepInEx also logs a
			// warning naming the setting and the rejected text.
			if (TypeConverter.TryParse(value, SettingType, out object parsed)) BoxedValue = parsed;
		}
	}

	public sealed class ConfigEntry<T> : ConfigEntryBase
	{
		private T m_value;

		internal ConfigEntry(ConfigFile configFile, string section, string key, T defaultValue, ConfigDescription description)
			: base(configFile, section, key, typeof(T), defaultValue, description)
		{
			m_value = ClampValue(defaultValue);
		}

		public event EventHandler SettingChanged;

		public T Value
		{
			get => m_value;
			set
			{
				T clamped = ClampValue(value);
				if (Equals(m_value, clamped)) return;
				m_value = clamped;
				SettingChanged?.Invoke(this, EventArgs.Empty);
				ConfigFile.OnSettingChanged(this);
			}
		}

		public override object BoxedValue
		{
			get => Value;
			set => Value = (T)value;
		}

		private T ClampValue(T value) => Description.AcceptableValues == null ? value : (T)Description.AcceptableValues.Clamp(value);
	}

	internal static class TypeConverter
	{
		public static string ToText(object value) => value switch
		{
			bool b => b ? "true" : "false",
			float f => f.ToString(CultureInfo.InvariantCulture),
			double d => d.ToString(CultureInfo.InvariantCulture),
			null => "",
			_ => value.ToString()
		};

		public static bool TryParse(string text, Type type, out object value)
		{
			value = null;
			text = text.Trim();
			try
			{
				if (type == typeof(string)) value = text;
				else if (type.IsEnum) value = Enum.Parse(type, text, true);
				else if (type == typeof(bool)) value = bool.Parse(text);
				else value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
				return true;
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
			{
				return false;
			}
		}
	}

	/// <summary>A .cfg file: sections, descriptions and "Key = Value" lines.</summary>
	public class ConfigFile
	{
		private readonly BepInPlugin m_owner;
		private readonly List<ConfigEntryBase> m_entries = new();
		private readonly Dictionary<(string, string), string> m_fileValues = new();

		public ConfigFile(string configPath, bool saveOnInit, BepInPlugin ownerMetadata = null)
		{
			ConfigFilePath = configPath;
			m_owner = ownerMetadata;
			Reload();
			if (saveOnInit) Save();
		}

		public string ConfigFilePath { get; }
		public bool SaveOnConfigSet { get; set; } = true;
		public event EventHandler SettingChanged;

		public ConfigEntryBase this[string section, string key] =>
			m_entries.FirstOrDefault(e => e.Section == section && e.Key == key) ?? throw new KeyNotFoundException(section + " / " + key);

		public IEnumerable<ConfigEntryBase> Entries => m_entries;

		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) =>
			Bind(section, key, defaultValue, new ConfigDescription(description));

		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription = null)
		{
			// When the same section and key are bound again with another type, this stub adds a
			// second entry, whereas BepInEx throws.
			if (m_entries.FirstOrDefault(e => e.Section == section && e.Key == key) is ConfigEntry<T> existing) return existing;
			// Any setting type binds here. BepInEx throws an ArgumentException for a type its
			// converter cannot handle.
			ConfigEntry<T> entry = new(this, section, key, defaultValue, configDescription);
			if (m_fileValues.TryGetValue((section, key), out string text)) entry.SetSerializedValue(text);
			m_entries.Add(entry);
			if (SaveOnConfigSet) Save();
			return entry;
		}

		internal void OnSettingChanged(ConfigEntryBase entry)
		{
			SettingChanged?.Invoke(this, EventArgs.Empty);
			if (SaveOnConfigSet) Save();
		}

		public void Reload()
		{
			m_fileValues.Clear();
			if (!File.Exists(ConfigFilePath)) return;
			string section = "";
			foreach (string raw in File.ReadAllLines(ConfigFilePath))
			{
				string line = raw.Trim();
				if (line.StartsWith("#") || line.Length == 0) continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.Substring(1, line.Length - 2);
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq > 0) m_fileValues[(section, line.Substring(0, eq).Trim())] = line.Substring(eq + 1).Trim();
			}
			foreach (ConfigEntryBase entry in m_entries)
			{
				if (m_fileValues.TryGetValue((entry.Section, entry.Key), out string text)) entry.SetSerializedValue(text);
			}
		}

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ConfigFilePath)));
			StringBuilder sb = new();
			if (m_owner != null)
			{
				sb.AppendLine($"## Settings file was created by plugin {m_owner.Name} v{m_owner.Version}");
				sb.AppendLine($"## Plugin GUID: {m_owner.GUID}");
				sb.AppendLine();
			}
			foreach (IGrouping<string, ConfigEntryBase> group in m_entries.GroupBy(e => e.Section).OrderBy(g => g.Key, StringComparer.Ordinal))
			{
				sb.AppendLine($"[{group.Key}]").AppendLine();
				foreach (ConfigEntryBase entry in group)
				{
					foreach (string line in entry.Description.Description.Split('\n')) sb.AppendLine("## " + line);
					sb.AppendLine($"# Setting type: {entry.SettingType.Name}");
					sb.AppendLine($"# Default value: {TypeConverter.ToText(entry.DefaultValue)}");
					if (entry.Description.AcceptableValues != null) sb.AppendLine(entry.Description.AcceptableValues.ToDescriptionString());
					sb.AppendLine($"{entry.Key} = {entry.GetSerializedValue()}").AppendLine();
				}
			}
			foreach (IGrouping<string, KeyValuePair<(string, string), string>> orphans in m_fileValues
				         .Where(p => !m_entries.Any(e => e.Section == p.Key.Item1 && e.Key == p.Key.Item2)).GroupBy(p => p.Key.Item1))
			{
				sb.AppendLine($"[{orphans.Key}]").AppendLine();
				foreach (KeyValuePair<(string, string), string> orphan in orphans) sb.AppendLine($"{orphan.Key.Item2} = {orphan.Value}").AppendLine();
			}
			File.WriteAllText(ConfigFilePath, sb.ToString());
		}
	}
}

namespace BepInEx.Bootstrap
{
	/// <summary>The loader's start of a plug-in: one component on its kept manager object.</summary>
	public static class Chainloader
	{
		public static GameObject ManagerObject { get; private set; }

		public static T LoadPlugin<T>() where T : BaseUnityPlugin
		{
			if (!ManagerObject)
			{
				ManagerObject = new GameObject("BepInEx_Manager");
				Object.DontDestroyOnLoad(ManagerObject);
			}
			return ManagerObject.AddComponent<T>();
		}
	}
}
