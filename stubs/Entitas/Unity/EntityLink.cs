// Working replacement of the Entitas runtime (written from the callers in src/): EntityLink, which ties a GameObject to its entity, and the GameObject helpers that set it.
using UnityEngine;

namespace Entitas.Unity {

    public class EntityLink : MonoBehaviour {
        IEntity _entity;

        public IEntity entity { get { return _entity; } }

        /// <summary>
        /// Throws when the object is already linked; unlink it first.
        /// </summary>
        public void Link(IEntity entity) {
            if (_entity != null) {
                throw new EntitasException("EntityLink is already linked to " + _entity + ".");
            }

            _entity = entity;
        }

        /// <summary>
        /// Throws when the object is not linked.
        /// </summary>
        public void Unlink() {
            if (_entity == null) {
                throw new EntitasException("EntityLink is not linked to an entity.");
            }

            _entity = null;
        }
    }

    public static class EntityLinkExtension {

        public static EntityLink GetEntityLink(this GameObject gameObject) {
            return gameObject.GetComponent<EntityLink>();
        }

        public static EntityLink Link(this GameObject gameObject, IEntity entity, IContext context) {
            var link = gameObject.GetEntityLink();
            if (link == null) {
                link = gameObject.AddComponent<EntityLink>();
            }

            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject) {
            gameObject.GetEntityLink().Unlink();
        }
    }
}

namespace Entitas.Unity.VisualDebugging {

    /// <summary>
    /// Only so that the namespace exists for a <c>using</c> in src/; visual debugging has no stand-in.
    /// </summary>
    internal static class VisualDebuggingPlaceholder {
    }
}
