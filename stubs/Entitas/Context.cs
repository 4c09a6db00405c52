// Working replacement of the Entitas runtime (written from the callers in src/): contexts, which create entities and keep their groups and entity indices.
using System;
using System.Collections.Generic;

namespace Entitas {

    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    public interface IContext {
        int totalComponents { get; }
        ContextInfo contextInfo { get; }
        int count { get; }
        void Reset();
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity {
        TEntity CreateEntity();
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface IContexts {
        IContext[] allContexts { get; }
    }

    public class Context<TEntity> : IContext<TEntity>, IEntityOwner where TEntity : Entity, new() {
        readonly int _startCreationIndex;
        int _creationIndex;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;
        readonly Stack<IComponent>[] _componentPools;
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();

        public int totalComponents { get; private set; }
        public ContextInfo contextInfo { get; private set; }
        public int count { get { return _entities.Count; } }

        /// <summary>
        /// The AERC factory is accepted for the generated contexts' sake; entities are not retained here.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory) {
            this.totalComponents = totalComponents;
            this.contextInfo = contextInfo;
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        /// <summary>
        /// Always builds a fresh entity and raises no creation event, whereas Entitas reuses
        /// destroyed entities from its pool once they are released and raises OnEntityCreated.
        /// </summary>
        public TEntity CreateEntity() {
            var entity = new TEntity();
            entity.Initialize(this, _creationIndex++, totalComponents, _componentPools, contextInfo);
            _entities.Add(entity);
            _entitiesCache = null;
            return entity;
        }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }

            return _entitiesCache;
        }

        /// <summary>
        /// Matchers with the same indices share one group, which follows every later component change.
        /// </summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            if (!_groups.TryGetValue(matcher, out var group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in _entities) {
                    group.HandleEntity(entity, -1, null, null);
                }

                _groups.Add(matcher, group);
                foreach (var index in matcher.indices) {
                    (_groupsForIndex[index] ??= new List<Group<TEntity>>()).Add(group);
                }
            }

            return group;
        }

        /// <summary>
        /// A duplicate name throws the dictionary's ArgumentException here, not the dedicated
        /// context exception Entitas throws.
        /// </summary>
        public void AddEntityIndex(IEntityIndex entityIndex) {
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException here, not the dedicated context exception
        /// Entitas throws.
        /// </summary>
        public IEntityIndex GetEntityIndex(string name) {
            return _entityIndices[name];
        }

        /// <summary>
        /// Destroys without first checking for retained entities, which Entitas refuses to do.
        /// </summary>
        public void Reset() {
            foreach (var entity in GetEntities()) {
                entity.Destroy();
            }

            _creationIndex = _startCreationIndex;
        }

        void IEntityOwner.OnComponentChanged(Entity entity, int index, IComponent previous, IComponent current) {
            var groups = _groupsForIndex[index];
            if (groups != null) {
                for (int i = 0; i < groups.Count; i++) {
                    groups[i].HandleEntity((TEntity)entity, index, previous, current);
                }
            }
        }

        void IEntityOwner.OnEntityDestroyed(Entity entity) {
            _entities.Remove((TEntity)entity);
            _entitiesCache = null;
        }
    }

    public static class ContextExtension {

        public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return context.GetGroup(matcher).GetEntities();
        }
    }
}
