// Replacement of the PathologicalGames PoolManager library (not the real thing): the registry of pools.
using System.Collections.Generic;

namespace PathologicalGames
{
    /// <summary>
    /// Holds every live SpawnPool under its pool name.
    /// </summary>
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }
}
