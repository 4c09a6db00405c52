// Working replacement of the Entitas runtime (written from the callers in src/): matchers, which say which component indices an entity must have.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    /// <summary>
    /// Lacks the AnyOf and NoneOf chaining that Entitas gives all-of matchers, so this stub cannot
    /// mix all-of and any-of indices in one matcher and has no none-of indices at all.
    /// </summary>
    public interface IAllOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity {
    }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity {
    }

    /// <summary>
    /// Two matchers are equal when they ask for the same indices, so equal matchers share a group.
    /// </summary>
    public class Matcher<TEntity> : IAllOfMatcher<TEntity>, IAnyOfMatcher<TEntity> where TEntity : class, IEntity {
        int[] _allOfIndices = new int[0];
        int[] _anyOfIndices = new int[0];

        public int[] indices { get; private set; }
        public string[] componentNames { get; set; }

        Matcher() {
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            var matcher = new Matcher<TEntity>();
            matcher._allOfIndices = Distinct(indices);
            matcher.indices = matcher._allOfIndices;
            return matcher;
        }

        /// <summary>
        /// Merges every index of each given matcher, where Entitas throws when a given matcher
        /// holds more than one index.
        /// </summary>
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            var matcher = (Matcher<TEntity>)AllOf(matchers.SelectMany(m => m.indices).ToArray());
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            var matcher = new Matcher<TEntity>();
            matcher._anyOfIndices = Distinct(indices);
            matcher.indices = matcher._anyOfIndices;
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            var matcher = (Matcher<TEntity>)AnyOf(matchers.SelectMany(m => m.indices).ToArray());
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public bool Matches(TEntity entity) {
            foreach (var index in _allOfIndices) {
                if (!entity.HasComponent(index)) {
                    return false;
                }
            }

            if (_anyOfIndices.Length == 0) {
                return true;
            }

            foreach (var index in _anyOfIndices) {
                if (entity.HasComponent(index)) {
                    return true;
                }
            }

            return false;
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null
                && _allOfIndices.SequenceEqual(other._allOfIndices)
                && _anyOfIndices.SequenceEqual(other._anyOfIndices);
        }

        public override int GetHashCode() {
            var hash = new HashCode();
            foreach (var index in _allOfIndices) {
                hash.Add(index);
            }

            hash.Add(-1);
            foreach (var index in _anyOfIndices) {
                hash.Add(index);
            }

            return hash.ToHashCode();
        }

        public override string ToString() {
            return (_allOfIndices.Length > 0 ? "AllOf(" : "AnyOf(") + string.Join(", ", indices.Select(NameOf)) + ")";
        }

        string NameOf(int index) {
            return componentNames != null && index < componentNames.Length ? componentNames[index] : index.ToString();
        }

        static int[] Distinct(int[] indices) {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers) {
            return matchers.OfType<Matcher<TEntity>>().Select(m => m.componentNames).FirstOrDefault(names => names != null);
        }
    }
}
