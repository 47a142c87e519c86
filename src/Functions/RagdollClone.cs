/*
 * Copies the player ragdoll prefab as BLV_VikingRagdoll and registers the copy with the scene. The
 * copy lasts 15 seconds, floats, drops items and plays a single corpse destruction effect on
 * removal. Init needs a ZNetScene that already holds both source prefabs.
 */
using UnityEngine;
using RenegadeVikings.Utilities;

namespace RenegadeVikings.Functions;

public static class RagdollClone
{
  public static void Init(ZNetScene zNetScene)
  {
      GameObject original = zNetScene.GetPrefab("Player_ragdoll");
      GameObject gameObject = Helper.Clone(original, "BLV_VikingRagdoll");
      // Passing false keeps the clone's copied local transform under the container.
      gameObject.transform.SetParent(Plugin._PrefabContainer.transform, false);
      Ragdoll ragdoll = gameObject.GetComponent<Ragdoll>();
      ragdoll.m_ttl = 15f;
      ragdoll.m_removeEffect.m_effectPrefabs = new EffectList.EffectData[]
      {
        new EffectList.EffectData
        {
          m_prefab = zNetScene.GetPrefab("vfx_corpse_destruction_small"),
          m_enabled = true,
          m_variant = -1
        }
      };
      ragdoll.m_float = true;
      ragdoll.m_floatOffset = -0.3f;
      ragdoll.m_dropItems = true;
      Helper.AddClonedObject(zNetScene, gameObject, true);
  }
}
