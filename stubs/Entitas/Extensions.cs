// Working replacement of the Entitas runtime (written from the callers in src/): collection helpers.
using System.Collections.Generic;

namespace Entitas {

    public static class CollectionExtensions {

        /// <summary>
        /// The only element; throws unless the collection holds exactly one.
        /// </summary>
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection) {
            if (collection.Count != 1) {
                throw new EntitasException("Expected exactly one entity but found " + collection.Count + ".");
            }

            foreach (var entity in collection) {
                return entity;
            }

            return default;
        }
    }
}
