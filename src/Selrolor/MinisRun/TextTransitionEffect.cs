/*
 * Reveals TextMeshPro text letter by letter each time the object is enabled. Each visible
 * character's four vertex colours are set to opaque white, one character every animationSpeed
 * seconds of unscaled time. When isFadeOutAfterAnimation is set, a second pass turns them
 * transparent the same way, and then OnComplete fires.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class TextTransitionEffect : MonoBehaviour
    {
        [SerializeField]
        private bool isFadeOutAfterAnimation;
        [SerializeField]
        private float animationSpeed = 0.05f;
        private TMP_Text _text;

        public event System.Action OnComplete;
        private void Awake()
        {
            _text = GetComponent<TMP_Text>();
        }

        void Start()
        {
            // OnEnable runs before Start, but the reveal's initial delay lets this run first, so
            // letters stay hidden until the reveal reaches them.
            _text.color = new Color32(255, 255, 255, 0);
        }

        private void OnEnable()
        {
            StartCoroutine(StartAnimation());
        }

        private IEnumerator ShowTextTransition(bool shouldFadeIn = true, float delay = 0.05f)
        {
            yield return new WaitForSecondsRealtime(delay);

            TMP_TextInfo textInfo = _text.textInfo;

            // The colour is always white; only alpha changes, 255 to show and 0 to hide.
            byte alpha = (byte)(shouldFadeIn ? 255 : 0);
            Color32 newColor = new Color32(255, 255, 255, alpha);

            for (int i = 0; i < textInfo.characterCount; i++)
            {
                ShowLetterTransition(i, newColor);

                // Example: 20 characters at 0.05 s take about one second after the initial delay,
                // and realtime waits keep running when time scale is zero.
                yield return new WaitForSecondsRealtime(animationSpeed);
            }
        }

        private void ShowLetterTransition(int letterIndex, Color32 newColor)
        {
            TMP_TextInfo textInfo = _text.textInfo;

            int materialIndex = textInfo.characterInfo[letterIndex].materialReferenceIndex;

            Color32[] newVertexColors = textInfo.meshInfo[materialIndex].colors32;

            int index = textInfo.characterInfo[letterIndex].vertexIndex;

            // Invisible characters such as spaces still take a wait step but change no vertices.
            if (!textInfo.characterInfo[letterIndex].isVisible)
            {
                return;
            }

            // Each character quad has four vertices starting at vertexIndex in its material's
            // colour array.
            newVertexColors[index + 0] = newColor;
            newVertexColors[index + 1] = newColor;
            newVertexColors[index + 2] = newColor;
            newVertexColors[index + 3] = newColor;

            _text.UpdateVertexData(TMP_VertexDataUpdateFlags.All);
        }

        public IEnumerator StartAnimation()
        {
            // Waiting on the nested coroutine keeps the fade-out and OnComplete from starting
            // until every letter has been revealed.
            yield return StartCoroutine(ShowTextTransition(true, 0.05f));
            if (isFadeOutAfterAnimation)
            { 
                yield return StartCoroutine(ShowTextTransition(false, 0.05f));  
            }
            
            if (OnComplete != null)
            {
                OnComplete();
            }
        }
    }
}
