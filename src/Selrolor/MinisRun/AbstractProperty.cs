/*
 * Base for level-element properties. Each one holds an enabled flag and writes its data onto a
 * GameEntity, and it has optional editor setup and gizmo hooks that do nothing by default.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public abstract class AbstractProperty
    {
        public bool IsEnabled;

        public abstract void AddToEntity(GameEntity entity);

        public virtual void InitInEditor(GameObject parent)
        {
        }

        public virtual void OnDrawGizmosCallback(GameObject parent)
        {
        }

        public virtual void OnDrawGizmosSelectedCallback(GameObject parent)
        {
        }
    }
}
