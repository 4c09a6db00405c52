// Working replacement of the Entitas runtime (written from the callers in src/): groups, the live sets of entities a matcher selects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Entitas {

    public interface IGroup {
        int count { get; }
    }

    public interface IGroup<TEntity> : IGroup, IEnumerable<TEntity> where TEntity : class, IEntity {
        IMatcher<TEntity> matcher { get; }
        bool ContainsEntity(TEntity entity);
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        internal event Action<TEntity, IComponent> OnEntityAdded;
        internal event Action<TEntity, IComponent> OnEntityRemoved;
        internal event Action<TEntity, IComponent, IComponent> OnEntityReplaced;

        public IMatcher<TEntity> matcher { get; private set; }
        public int count { get { return _entities.Count; } }

        public Group(IMatcher<TEntity> matcher) {
            this.matcher = matcher;
        }

        /// <summary>
        /// Called by the context after a component at index changed from previous to current
        /// (null for absent). Replacing a component of an entity that stays in the group counts as an update.
        /// </summary>
        internal void HandleEntity(TEntity entity, int index, IComponent previous, IComponent current) {
            if (matcher.Matches(entity)) {
                if (_entities.Add(entity)) {
                    _entitiesCache = null;
                    OnEntityAdded?.Invoke(entity, current);
                } else if (previous != null && current != null) {
                    OnEntityReplaced?.Invoke(entity, previous, current);
                }
            } else if (_entities.Remove(entity)) {
                _entitiesCache = null;
                OnEntityRemoved?.Invoke(entity, previous ?? current);
            }
        }

        public bool ContainsEntity(TEntity entity) {
            return _entities.Contains(entity);
        }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }

            return _entitiesCache;
        }

        /// <summary>
        /// Null when the group is empty; throws when it holds more than one entity.
        /// </summary>
        public TEntity GetSingleEntity() {
            if (_entities.Count > 1) {
                throw new EntitasException("Expected at most one entity in group " + matcher + " but found " + _entities.Count + ".");
            }

            return _entities.Count == 1 ? GetEntities()[0] : null;
        }

        public IEnumerator<TEntity> GetEnumerator() {
            return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public override string ToString() {
            return "Group(" + matcher + ")";
        }
    }
}
