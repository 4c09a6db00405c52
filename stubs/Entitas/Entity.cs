// Working replacement of the Entitas runtime (written from the callers in src/): entities, their components and the component pools.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntity {
        int creationIndex { get; }
        bool isEnabled { get; }
        bool HasComponent(int index);
        IComponent GetComponent(int index);
        void Destroy();
    }

    public interface IAERC {
    }

    /// <summary>
    /// Accepted because the generated contexts pass one; this runtime keeps no retain counts.
    /// </summary>
    public sealed class SafeAERC : IAERC {
        public readonly IEntity entity;

        public SafeAERC(IEntity entity) {
            this.entity = entity;
        }
    }

    internal interface IEntityOwner {
        void OnComponentChanged(Entity entity, int index, IComponent previous, IComponent current);
        void OnEntityDestroyed(Entity entity);
    }

    /// <summary>
    /// Raises none of the per-entity component or destroy events that Entitas entities expose, so
    /// changes reach only the owning context and its groups through the owner callbacks.
    /// </summary>
    public class Entity : IEntity {
        IEntityOwner _owner;
        ContextInfo _contextInfo;
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;

        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }
        public int totalComponents { get { return _components.Length; } }

        internal void Initialize(IEntityOwner owner, int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo) {
            _owner = owner;
            _contextInfo = contextInfo;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            this.creationIndex = creationIndex;
            isEnabled = true;
        }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        public IComponent GetComponent(int index) {
            if (_components[index] == null) {
                throw new EntityDoesNotHaveComponentException(this, index);
            }

            return _components[index];
        }

        public void AddComponent(int index, IComponent component) {
            EnsureEnabled();
            if (_components[index] != null) {
                throw new EntityAlreadyHasComponentException(this, index);
            }

            _components[index] = component;
            _owner.OnComponentChanged(this, index, null, component);
        }

        /// <summary>
        /// Adds the component when it is missing; otherwise swaps it in and returns the old one to the pool.
        /// </summary>
        public void ReplaceComponent(int index, IComponent component) {
            EnsureEnabled();
            var previous = _components[index];
            _components[index] = component;
            _owner.OnComponentChanged(this, index, previous, component);
            if (previous != null && previous != component) {
                GetComponentPool(index).Push(previous);
            }
        }

        public void RemoveComponent(int index) {
            EnsureEnabled();
            var previous = _components[index];
            if (previous == null) {
                throw new EntityDoesNotHaveComponentException(this, index);
            }

            _components[index] = null;
            _owner.OnComponentChanged(this, index, previous, null);
            GetComponentPool(index).Push(previous);
        }

        public Stack<IComponent> GetComponentPool(int index) {
            return _componentPools[index] ??= new Stack<IComponent>();
        }

        public IComponent CreateComponent(int index, Type type) {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public T CreateComponent<T>(int index) where T : new() {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        /// <summary>
        /// Removes every component (so the entity leaves its groups), then leaves the context for good.
        /// </summary>
        public void Destroy() {
            EnsureEnabled();
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) {
                    RemoveComponent(i);
                }
            }

            // The entity leaves the context at once and is never reused, whereas in Entitas it
            // stays until every owner releases it and then returns to the context's pool.
            isEnabled = false;
            _owner.OnEntityDestroyed(this);
        }

        internal string ComponentName(int index) {
            var names = _contextInfo == null ? null : _contextInfo.componentNames;
            return names != null && index < names.Length ? names[index] : index.ToString();
        }

        public override string ToString() {
            var names = new List<string>();
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) {
                    names.Add(ComponentName(i));
                }
            }

            return "Entity_" + creationIndex + "(" + string.Join(", ", names) + ")";
        }

        void EnsureEnabled() {
            if (!isEnabled) {
                throw new EntityIsNotEnabledException(this);
            }
        }
    }

    public class EntitasException : Exception {
        public EntitasException(string message) : base(message) {
        }
    }

    public class EntityAlreadyHasComponentException : EntitasException {
        public EntityAlreadyHasComponentException(Entity entity, int index)
            : base(entity + " already has a " + entity.ComponentName(index) + " component; use Replace instead of Add.") {
        }
    }

    public class EntityDoesNotHaveComponentException : EntitasException {
        public EntityDoesNotHaveComponentException(Entity entity, int index)
            : base(entity + " has no " + entity.ComponentName(index) + " component.") {
        }
    }

    public class EntityIsNotEnabledException : EntitasException {
        public EntityIsNotEnabledException(Entity entity)
            : base(entity + " was destroyed and can no longer be changed.") {
        }
    }
}
