// Small working replacement of the ServerSync library: with one player there is no server to sync
// from, so a synced value is the local one, and every change raises ValueChanged.
using System;

namespace ServerSync
{
	public class ConfigSync
	{
		public readonly string Name;

		public ConfigSync(string name)
		{
			Name = name;
		}
	}

	public class CustomSyncedValue<T>
	{
		public readonly string Identifier;
		private T m_value;

		public CustomSyncedValue(ConfigSync configSync, string identifier, T value = default)
		{
			Identifier = identifier;
			m_value = value;
		}

		public event Action ValueChanged;

		public T Value
		{
			get => m_value;
			set
			{
				if (Equals(m_value, value)) return;
				m_value = value;
				ValueChanged?.Invoke();
			}
		}

		/// <summary>Sets the value this client holds; without a server it is the value in force.</summary>
		public void AssignLocalValue(T value) => Value = value;
	}
}
