/*
 * Rocks this object around its z axis in bursts. Play starts a coroutine that runs loopsAmount
 * bursts, or repeats forever when loopsAmount is −1. Each burst is vibrationsAmount single swings
 * of rising or falling strength, followed by a pause of offset seconds. Stop ends every coroutine
 * on this behaviour and can reset the rotation to zero.
 */
using System.Collections;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ShakeEffect : MonoBehaviour
    {
        [SerializeField] private bool useRealTime;
        [SerializeField] private int loopsAmount;
        [SerializeField] private float duration;
        [SerializeField] private float offset;
        [SerializeField] private float maxAngle;
        [SerializeField] private int vibrationsAmount;
        [SerializeField] private bool isStrengthAscending;

        public void Play()
        {
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(Shake());
            }
        }

        public void Stop(bool shouldResetRotation = false)
        {
            StopAllCoroutines();

            if (shouldResetRotation)
            {
                // Without this reset, stopping mid-swing leaves the object tilted.
                transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }

        private IEnumerator Shake()
        {
            if (loopsAmount == -1)
            {
                while (true)
                {
                    yield return StartCoroutine(VibratingShake());
                }
            }
            else
            {
                for (int i = 0; i < loopsAmount; i++)
                {
                    yield return StartCoroutine(VibratingShake());
                }
            }
        }

        private IEnumerator VibratingShake()
        {
            for (int i = 0; i < vibrationsAmount; i++)
            {
                // Strength changes linearly. With 4 vibrations, ascending gives 0.25, 0.5, 0.75, 1
                // and descending gives 1, 0.75, 0.5, 0.25.
                float vibrationStrength = isStrengthAscending ? i + 1 : vibrationsAmount - i;
                vibrationStrength /= vibrationsAmount;

                yield return StartCoroutine(SingleShake(vibrationStrength));
            }

            if (useRealTime)
            {
                yield return new WaitForSecondsRealtime(offset);
            }
            else
            {
                yield return new WaitForSeconds(offset);
            }
        }

        private IEnumerator SingleShake(float shakeStrength)
        {
            float timer = 0;
            while (timer < duration)
            {
                timer += useRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
                // One full sine wave per swing: the angle goes 0, +maxAngle·strength, 0,
                // −maxAngle·strength, and back to 0. Clamping at 1 makes the last frame land at
                // about 0.
                float normalizedAngle = Mathf.Min(timer / duration, 1) * 2 * Mathf.PI;
                Vector3 rotation = maxAngle * shakeStrength * Mathf.Sin(normalizedAngle) * Vector3.forward;
                transform.rotation = Quaternion.Euler(rotation);
                yield return null;
            }
        }
    }
}
