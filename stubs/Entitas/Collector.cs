// Working replacement of the Entitas runtime (written from the callers in src/): collectors, which gather the entities that entered, were replaced in or left groups.
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public enum GroupEvent {
        Added,
        Removed,
        AddedOrRemoved
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension {

        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }

        public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
        }
    }

    public interface ICollector<TEntity> where TEntity : class, IEntity {
        int count { get; }
        HashSet<TEntity> collectedEntities { get; }
        void ClearCollectedEntities();
    }

    /// <summary>
    /// Added collects an entity that enters a group or has one of the group's components replaced
    /// while in it; Removed collects an entity that leaves a group.
    /// </summary>
    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {
        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();

        public int count { get { return _collectedEntities.Count; } }
        public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }

        /// <summary>
        /// The collector subscribes once, here, and never unsubscribes. The Entitas collector can
        /// also be deactivated, which unsubscribes and clears it, and it retains each entity it
        /// collects, which this one does not.
        /// </summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
            for (int i = 0; i < groups.Length; i++) {
                var group = (Group<TEntity>)groups[i];
                if (groupEvents[i] != GroupEvent.Removed) {
                    group.OnEntityAdded += (entity, component) => _collectedEntities.Add(entity);
                    group.OnEntityReplaced += (entity, previous, current) => _collectedEntities.Add(entity);
                }

                if (groupEvents[i] != GroupEvent.Added) {
                    group.OnEntityRemoved += (entity, component) => _collectedEntities.Add(entity);
                }
            }
        }

        public void ClearCollectedEntities() {
            _collectedEntities.Clear();
        }
    }

    public static class CollectorContextExtension {

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return context.CreateCollector(matcher.Added());
        }

        /// <summary>
        /// Several matchers without a trigger: each counts as Added.
        /// </summary>
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params IMatcher<TEntity>[] matchers) where TEntity : class, IEntity {
            return context.CreateCollector(matchers.Select(m => m.Added()).ToArray());
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity {
            var groups = triggers.Select(t => context.GetGroup(t.matcher)).ToArray();
            var groupEvents = triggers.Select(t => t.groupEvent).ToArray();
            return new Collector<TEntity>(groups, groupEvents);
        }
    }
}
