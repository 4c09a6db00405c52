// Working replacement of the Entitas runtime (written from the callers in src/): the system interfaces, reactive systems and the Systems list that runs them.
using System.Collections.Generic;

namespace Entitas {

    public interface ISystem {
    }

    public interface IInitializeSystem : ISystem {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem {
        void Execute();
    }

    public interface ICleanupSystem : ISystem {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem {
        void TearDown();
    }

    /// <summary>
    /// Runs Execute(entities) on what its trigger collected since the last run, keeping only the
    /// entities that still pass Filter; nothing is called when none is left.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity {
        readonly ICollector<TEntity> _collector;

        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        public void Execute() {
            if (_collector.count == 0) {
                return;
            }

            var entities = new List<TEntity>();
            foreach (var entity in _collector.collectedEntities) {
                if (Filter(entity)) {
                    entities.Add(entity);
                }
            }

            _collector.ClearCollectedEntities();
            if (entities.Count > 0) {
                Execute(entities);
            }
        }
    }

    /// <summary>
    /// A system is filed under every system interface it implements, so one added system may run
    /// in several phases.
    /// </summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {
        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems Add(ISystem system) {
            if (system is IInitializeSystem initializeSystem) {
                _initializeSystems.Add(initializeSystem);
            }

            if (system is IExecuteSystem executeSystem) {
                _executeSystems.Add(executeSystem);
            }

            if (system is ICleanupSystem cleanupSystem) {
                _cleanupSystems.Add(cleanupSystem);
            }

            if (system is ITearDownSystem tearDownSystem) {
                _tearDownSystems.Add(tearDownSystem);
            }

            return this;
        }

        public void Initialize() {
            for (int i = 0; i < _initializeSystems.Count; i++) {
                _initializeSystems[i].Initialize();
            }
        }

        public void Execute() {
            for (int i = 0; i < _executeSystems.Count; i++) {
                _executeSystems[i].Execute();
            }
        }

        public void Cleanup() {
            for (int i = 0; i < _cleanupSystems.Count; i++) {
                _cleanupSystems[i].Cleanup();
            }
        }

        public void TearDown() {
            for (int i = 0; i < _tearDownSystems.Count; i++) {
                _tearDownSystems[i].TearDown();
            }
        }
    }
}
