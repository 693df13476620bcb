// Stand-in for the PoolManager plug-in (not PoolManager): a pool registers under its name; Spawn
// reuses a despawned instance of the prefab or instantiates a new one, and Despawn deactivates it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public List<GameObject> prefabs = new List<GameObject>();
        Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();
        List<Transform> despawned = new List<Transform>();

        void Awake() { PoolManager.Pools[poolName] = this; }

        void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out SpawnPool p) && ReferenceEquals(p, this)) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(string prefabName)
        {
            Transform t = despawned.Find(d => d && spawned[d] == prefabName);
            if (t != null) despawned.Remove(t);
            else
            {
                GameObject prefab = prefabs.Find(p => p.name == prefabName);
                if (prefab == null) { Debug.LogWarning("pool " + poolName + " has no prefab " + prefabName); return null; }
                t = ((GameObject)Instantiate(prefab)).transform;
                t.parent = transform;
                spawned[t] = prefabName;
            }
            t.gameObject.SetActive(true);
            return t;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            if (spawned.ContainsKey(instance) && !despawned.Contains(instance)) despawned.Add(instance);
        }
    }
}
