/*
 * Keeps a minimap pin on this object for as long as it exists. Awake looks up an icon sprite by
 * name among all loaded sprites, the first Update adds a pin with that icon, each later Update
 * moves the pin to the current position, and OnDestroy removes it.
 */
using System.Linq;
using Splatform;
using UnityEngine;
namespace RenegadeVikings.Functions;

public class BossPin : MonoBehaviour
{
	private Minimap.PinData m_pinData;

	private Sprite m_icon;

	private Humanoid m_humanoid;

	private void Awake()
	{
		m_humanoid = GetComponent<Humanoid>();
		m_icon = Resources.FindObjectsOfTypeAll<Sprite>().FirstOrDefault((Sprite x) => x.name == "TrophySkeletonHildir");
	}

	private void Update()
	{
		if (m_pinData == null)
		{
			m_pinData = Minimap.instance.AddPin(transform.position, Minimap.PinType.None, "", false, false, 0L, default(PlatformUserID));
			m_pinData.m_icon = m_icon;
			m_pinData.m_worldSize = 0f;
		}
		if (m_pinData != null)
		{
			m_pinData.m_pos = transform.position;
		}
	}

	private void OnDestroy()
	{
		if (m_pinData == null)
		{
			return;
		}
		try
		{
			// Any exception thrown while removing the pin is swallowed, so destroying the object
			// does not fail because of it.
			Minimap.instance.RemovePin(m_pinData);
			m_pinData = null;
		}
		catch
		{
		}
	}
}
