using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Owner of a file: its type names the owner's folder in the depot.
    /// </summary>
    [Serializable]
    public class Entity
    {
        public Entity(string entityType, Guid id)
        {
            EntityType = entityType;
            Id = id;
        }

        public string EntityType { get; private set; }

        public Guid Id { get; private set; }
    }
}
