// Working replacement of the Entitas runtime (written from the callers in src/): entity indices, which find a group's entities by a key taken from a component.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntityIndex {
        string name { get; }
    }

    /// <summary>
    /// Follows its group: entities are filed under getKey(entity, component) when the component is
    /// added, moved when it is replaced and dropped when it is removed.
    /// </summary>
    public class EntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {
        readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();
        readonly Func<TEntity, IComponent, TKey> _getKey;

        public string name { get; private set; }

        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            this.name = name;
            _getKey = getKey;
            foreach (var entity in group.GetEntities()) {
                Add(entity, entity.GetComponent(group.matcher.indices[0]));
            }

            var liveGroup = (Group<TEntity>)group;
            liveGroup.OnEntityAdded += Add;
            liveGroup.OnEntityRemoved += Remove;
            liveGroup.OnEntityReplaced += (entity, previous, current) => {
                Remove(entity, previous);
                Add(entity, current);
            };
        }

        /// <summary>
        /// Never null: an unknown key gets an empty set.
        /// </summary>
        public HashSet<TEntity> GetEntities(TKey key) {
            if (!_index.TryGetValue(key, out var entities)) {
                entities = new HashSet<TEntity>();
                _index.Add(key, entities);
            }

            return entities;
        }

        void Add(TEntity entity, IComponent component) {
            GetEntities(_getKey(entity, component)).Add(entity);
        }

        void Remove(TEntity entity, IComponent component) {
            GetEntities(_getKey(entity, component)).Remove(entity);
        }
    }
}
