/*
 * Every timeToChange seconds of scaled time, sets the Animator's Direction bool to a random value.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class RotatingAnimatorController : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;
        [SerializeField]
        private float timeToChange;
        private float time = 0;

        void Update()
        {
            time += Time.deltaTime;
            if (time > timeToChange)
            {
                // Resetting to 0 instead of subtracting drops each interval's small overshoot.
                time = 0;
                animator.SetBool("Direction", GetRandomBoolean());
            }
        }

        bool GetRandomBoolean()
        {
            float randomFloat = UnityEngine.Random.Range(0f, 1f);

            return randomFloat > .5f;
        }
    }
}
