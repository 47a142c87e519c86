/*
 * Ties a spawned creature to a nearby summoner and removes it across the network when that link
 * breaks. Awake registers the unsummon RPC and looks for the master once. Each Update then checks
 * distance and master presence, and a failed check sends the RPC to every peer: each peer plays
 * the effect, and only the owner destroys the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenegadeVikings.Utilities;

namespace RenegadeVikings.Functions;

public class FixedDespawn : MonoBehaviour
{
    public float m_unsummonDistance = 40f;
    public EffectList m_unsummonEffect = new EffectList();
    public MonsterAI m_monsterAI;
    public ZNetView m_nview;
    public GameObject m_master;

    public void Awake()
    {
        m_nview = GetComponent<ZNetView>();
        m_monsterAI = GetComponent<MonsterAI>();
        if(!m_nview.IsValid()) return;
        m_nview.Register("RPC_UnSummon", new Action<long>(RPC_UnSummon));
        GetMaster();
    }

    public void Update()
    {
        UpdateSummon();
        UpdateMaster();
    }

    /// <summary>
    /// Called only from Awake, so a summoner that arrives later is never picked up. With several
    /// matches the last one in the list wins; with none, m_master stays null.
    /// </summary>
    private void GetMaster()
    {
        List<Character> characters = new List<Character>();
        Character.GetCharactersInRange(transform.position, 30f, characters);
        foreach (Character master in characters.Where(master => master.m_name.EndsWith("_overlordsummoner")))
        {
            m_master = master.gameObject;
        }
    }

    public void UpdateMaster()
    {
        // A null master and a destroyed master both test false, so a creature spawned with no
        // summoner within 30 units is unsummoned by its owner on the first Update.
        if(!m_master && m_nview.IsOwner())
        {
            UnSummon();
        }
    }

    public void UpdateSummon()
    {
        // A distance of zero or less turns this check off. For example, a master 50 units away
        // exceeds the default 40 and triggers UnSummon.
        if(!m_nview.IsValid() || !m_nview.IsOwner() || m_unsummonDistance <= 0f || !m_monsterAI) return;
        if(m_master && Vector3.Distance(m_master.transform.position, gameObject.transform.position) > m_unsummonDistance)
        {
            UnSummon();
        }
    }

    public void UnSummon()
    {
        if(!m_nview.IsValid()) return;
        m_nview.InvokeRPC(ZNetView.Everybody, "RPC_UnSummon");
    }

    public void RPC_UnSummon(long sender)
    {
        m_unsummonEffect.Create(gameObject.transform.position, gameObject.transform.rotation, null, 1f);
        if(m_nview.IsValid() && m_nview.IsOwner())
        {
            ZNetScene.instance.Destroy(gameObject);
        }
    }
}
