/*
 * Describes one trader item entry read from YAML, mapping each property to a fixed key.
 */
namespace RenegadeVikings.Utilities;

public struct TraderYaml
{
	[YamlDotNet.Serialization.YamlMember(Alias = "Prefab", ApplyNamingConventions = false)]
	public string m_prefab { get; set; }

	[YamlDotNet.Serialization.YamlMember(Alias = "Stack", ApplyNamingConventions = false)]
	public int m_stack { get; set; }

	[YamlDotNet.Serialization.YamlMember(Alias = "Price", ApplyNamingConventions = false)]
	public int m_price { get; set; }

	/// <summary>
	/// Turning off naming conventions keeps each alias literal, so YAML must use the exact key
	/// "Required Global Key", spaces included.
	/// </summary>
	[YamlDotNet.Serialization.YamlMember(Alias = "Required Global Key", ApplyNamingConventions = false)]
	public string m_requiredGlobalKey { get; set; }
}
