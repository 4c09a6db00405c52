// Plain stand-in of the VALVATOR services SDK (written from the callers in src/): the kept object on whose coroutines the stand-in's answers arrive, on the Unity stand-in's clock.
using System;
using System.Collections;
using UnityEngine;

namespace VALVATOR
{
    // The native SDK answers later, on the main thread; here an answer runs from a coroutine of a
    // kept object, so it lands in the frame loop. PlayerLoop.Reset() destroys the object and the
    // next call makes another.
    internal sealed class VALVATORRunner : MonoBehaviour
    {
        // Unscaled seconds a shown ad plays before it ends.
        internal const float AdDuration = 1f;

        // The only ad source here: the stand-in itself.
        internal const string AdProviderId = "O7ADSDK";
        internal const string AdProviderName = "O7ADSDK stand-in";

        static VALVATORRunner s_Runner;

        // Runs answer on the next frame, or once seconds of unscaled time have passed.
        internal static void After(float seconds, Action answer)
        {
            if (s_Runner == null)
            {
                var go = new GameObject("VALVATOR");
                DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<VALVATORRunner>();
            }
            s_Runner.StartCoroutine(Answer(seconds, answer));
        }

        internal static void Print(string line)
        {
            Debug.Log("[VALVATOR] " + line);
        }

        static IEnumerator Answer(float seconds, Action answer)
        {
            if (seconds > 0)
                yield return new WaitForSecondsRealtime(seconds);
            else
                yield return null;
            answer();
        }
    }
}
