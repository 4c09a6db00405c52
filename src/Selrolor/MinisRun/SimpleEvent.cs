/*
 * Fires a UnityEvent wired in the Inspector whenever Execute is called, and also once in Awake
 * when executeOnAwake is set.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
    public class SimpleEvent : MonoBehaviour
    {
        [SerializeField]
        private bool executeOnAwake;
        [SerializeField]
        private UnityEvent simpleEvent;

        private void Awake()
        {
            if (executeOnAwake)
            {
                simpleEvent.Invoke();
            }
        }

        public void Execute()
        {
            simpleEvent.Invoke();
        }
    }
}
