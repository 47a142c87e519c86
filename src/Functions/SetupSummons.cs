/*
 * Creates the summoned creatures and wires them into the spawn objects that the summon attacks
 * fire. Init first clones the bat and friendly skeleton prefabs into Demon-faction copies stored
 * in Plugin fields. Each copy is parented under Plugin._PrefabContainer, given a FixedDespawn with
 * an unsummon effect, and registered with the scene. Only then do BatSpawn and SkeletonSpawn place
 * those copies into the SpawnAbility of the Plugin spawn objects, so this call order must stay.
 */
using RenegadeVikings.Utilities;
using UnityEngine;

namespace RenegadeVikings.Functions
{
    public static class SetupSummons
    {
        public static void Init(ZNetScene zNetScene)
        {
            SummonedBats(zNetScene);
            SummonedSkeleton(zNetScene);
            BatSpawn(zNetScene);
            SkeletonSpawn(zNetScene);
        }
        private static void SummonedSkeleton(ZNetScene zNetScene)
        {
            Plugin._summonedSkeleton = zNetScene.GetPrefab("Skeleton_Friendly").Clone("BRV_SkeletonEnemy");
            // Passing false keeps the clone's local transform values instead of preserving its
            // world position under the new parent.
            Plugin._summonedSkeleton.transform.SetParent(Plugin._PrefabContainer.transform, false);
            
            Character newSkeletonPrefab = Plugin._summonedSkeleton.GetComponent<Humanoid>();
            newSkeletonPrefab.m_name = "$brv_summoned_skeleton";
            newSkeletonPrefab.m_faction = Character.Faction.Demon;
            
            // Removing Tameable from the clone drops the friendly skeleton's taming component.
            Plugin._summonedSkeleton.RemoveComponent(typeof(Tameable));
            AddFixedDespawn(Plugin._summonedSkeleton);
            
            // AddFixedDespawn just above ensures the component exists, so this GetComponent call
            // finds it.
            Plugin._summonedSkeleton.GetComponent<FixedDespawn>().m_unsummonEffect.m_effectPrefabs = new[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("vfx_skeleton_death"),
                    m_enabled = true,
                    m_variant = 0
                }
            };

            zNetScene.AddClonedObject(Plugin._summonedSkeleton);
        }
        
        private static void SummonedBats(ZNetScene zNetScene)
        {
            Plugin._summonedBats = zNetScene.GetPrefab("Bat").Clone("BRV_BatEnemy");
            Plugin._summonedBats.transform.SetParent(Plugin._PrefabContainer.transform, false);

            // This assumes the bat prefab has a Humanoid. If it does not, the next line throws a
            // NullReferenceException.
            Character newBatsPrefab = Plugin._summonedBats.GetComponent<Humanoid>();
            newBatsPrefab.m_name = "$brv_summoned_bat";
            newBatsPrefab.m_faction = Character.Faction.Demon;
            // The global key is cleared and health is set to 50 on the bat copy.
            newBatsPrefab.m_defeatSetGlobalKey = string.Empty;
            newBatsPrefab.m_health = 50f;
            
            // CharacterDrop is removed, so the copy carries no drop component.
            Plugin._summonedBats.RemoveComponent(typeof(CharacterDrop));
            AddFixedDespawn(Plugin._summonedBats);
            
            Plugin._summonedBats.GetComponent<FixedDespawn>().m_unsummonEffect.m_effectPrefabs = new[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("vfx_ghost_death"),
                    m_enabled = true,
                    m_variant = -1
                }
            };

            zNetScene.AddClonedObject(Plugin._summonedBats);
        }
        
        private static void SkeletonSpawn(ZNetScene zNetScene)
        {
            zNetScene.AddClonedObject(Plugin._summonSkeletonSpawn);
            SpawnAbility spawn = Plugin._summonSkeletonSpawn.GetComponent<SpawnAbility>();
            // This reads Plugin._summonedSkeleton, which SummonedSkeleton must set first.
            spawn.m_spawnPrefab = new GameObject[] { Plugin._summonedSkeleton };
            // Creatures spawn within 6 units, one second after the pre-spawn effect.
            spawn.m_spawnRadius = 6.0f;
            spawn.m_preSpawnDelay = 1f;
            spawn.m_preSpawnEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("fx_summon_skeleton_spawn"),
                    m_enabled = true,
                    m_variant = 0
                }
            };
        }
        private static void BatSpawn(ZNetScene zNetScene)
        {
            zNetScene.AddClonedObject(Plugin._summonBatsSpawn);
            SpawnAbility spawn = Plugin._summonBatsSpawn.GetComponent<SpawnAbility>();
            // This reads Plugin._summonedBats, which is set by SummonedBats earlier in Init.
            spawn.m_spawnPrefab = new GameObject[] { Plugin._summonedBats };
            spawn.m_spawnRadius = 6.0f;
            spawn.m_preSpawnDelay = 1f;
            spawn.m_preSpawnEffects.m_effectPrefabs = new[]
            {
                new EffectList.EffectData
                {
                    m_prefab = zNetScene.GetPrefab("fx_summon_skeleton_spawn"),
                    m_enabled = true,
                    m_variant = 0
                }
            };
        }
        
        private static void AddFixedDespawn(GameObject summon)
        {
            // The component is added only when missing, so calling this twice never adds a
            // duplicate.
            if(!summon.GetComponent<FixedDespawn>()) summon.AddComponent<FixedDespawn>();
        }
    }
}
