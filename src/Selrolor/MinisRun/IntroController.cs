using System;
using System.Collections;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Plays the first-launch intro after the gates and reports when it has finished, at which
    /// point the initial start scene is unloaded.
    /// </summary>
    public class IntroController : MonoBehaviour
    {
        [SerializeField]
        private GameObject introRoot;
        /// <summary>
        /// Length of the intro in seconds of real time.
        /// </summary>
        [SerializeField]
        private float introDuration = 1f;

        private bool isPlaying;

        public event Action OnIntroDone;

        public void PlayIntro()
        {
            if (isPlaying)
                return;

            isPlaying = true;
            gameObject.SetActive(true);
            introRoot.SetActive(true);
            StartCoroutine(WaitForIntroEnd());
        }

        public void IntroFinished()
        {
            if (!isPlaying)
                return;

            isPlaying = false;
            StopAllCoroutines();
            if (OnIntroDone != null)
            {
                OnIntroDone();
            }
        }

        private IEnumerator WaitForIntroEnd()
        {
            yield return new WaitForSecondsRealtime(introDuration);
            IntroFinished();
        }
    }
}
