using UnityEngine;

namespace Selrolor.MinisRun
{
    public class FlyingElementStartingPoint : ElementToRemoveAfterSaving
    {
        /// <summary>
        /// Green sphere marks the start point in the Scene view only.
        /// </summary>
        void OnDrawGizmos()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(transform.position, 0.9f);

            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, 1f);
        }
    }
}
