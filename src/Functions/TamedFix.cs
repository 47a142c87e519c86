using UnityEngine;

namespace RenegadeVikings.Functions;

/// <summary>
/// Added to every neutral viking. In the wild a neutral viking keeps the Dverger faction, which is
/// what keeps it neutral rather than hostile; once tamed it is the player's companion, so it is put
/// in the Players faction, which keeps it friendly to players and their tames (as the T7 melee tier
/// is from the start). It is checked on Awake, so a tamed viking loaded again keeps it, and on every
/// Update, so a viking tamed while it is live gets it at once.
/// </summary>
public class TamedFix : MonoBehaviour
{
	private Character m_character;

	private void Awake()
	{
		m_character = GetComponent<Character>();
		FixFaction();
	}

	private void Update()
	{
		FixFaction();
	}

	private void FixFaction()
	{
		if (m_character && m_character.IsTamed() && m_character.m_faction != Character.Faction.Players)
		{
			m_character.m_faction = Character.Faction.Players;
		}
	}
}
