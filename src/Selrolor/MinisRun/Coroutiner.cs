/*
 * Runs a coroutine on its own GameObject that survives scene loads, then destroys that object when
 * the coroutine ends.
 */
using UnityEngine;
using System.Collections;

namespace Selrolor.MinisRun
{
    public class Coroutiner : MonoBehaviour
    {
        public static void StartAsyncOperation(System.Func<IEnumerator> action)
        {
            var go = new GameObject("Coroutiner");
            DontDestroyOnLoad(go);
            var coroutiner = go.AddComponent<Coroutiner>();
            coroutiner.SetAction(action);
        }

        public void SetAction(System.Func<IEnumerator> action)
        {
            StartCoroutine(PerformAction(action));
        }

        private IEnumerator PerformAction(System.Func<IEnumerator> action)
        {
            // The factory is called on the first coroutine step, and waiting on its enumerator
            // holds back the Destroy until it finishes.
            yield return action();
            Destroy(gameObject);
        }
    }
}
