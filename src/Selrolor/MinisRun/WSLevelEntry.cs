/*
 * Shows one level's number, stars and chest on its button and reports presses with the level's id
 * through the callback given to SetData. SetState sets the lock and selection at once, while
 * Unlock clears the lock and plays a bounce effect.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// A level's button on the saga map, with its number, stars, chest and lock and selection
    /// state.
    /// </summary>
    public class WSLevelEntry : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private TextMeshProUGUI levelNumberText;
        [SerializeField] private GameObject[] stars;
        [SerializeField] private GameObject chest;
        [SerializeField] private GameObject lockObject;
        [SerializeField] private GameObject selectedObject;
        [SerializeField] private BounceEffect unlockEffect;

        private Action<int> pressCallback;

        public int Id { get; private set; }

        public void SetData(WSLevelData data, bool hasChest, Action<int> onPressed)
        {
            Id = data.Id;
            pressCallback = onPressed;
            // Ids are zero-based, so id 0 shows as "1".
            levelNumberText.text = (data.Id + 1).ToString();
            for (int i = 0; i < stars.Length; i++)
            {
                // With 2 stars and 3 star objects, the first two are shown.
                stars[i].SetActive(i < data.Stars);
            }
            chest.SetActive(hasChest);

            // Clearing the listeners first keeps repeated SetData calls from adding OnPressed more
            // than once, which would fire the callback several times per click.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnPressed);
        }

        public void SetState(bool unlocked, bool selected)
        {
            button.interactable = unlocked;
            lockObject.SetActive(!unlocked);
            selectedObject.SetActive(selected);
        }

        public void Unlock()
        {
            button.interactable = true;
            lockObject.SetActive(false);
            unlockEffect.Show(Vector3.one * 0.2f, 0.5f);
        }

        private void OnPressed()
        {
            if (pressCallback != null)
            {
                pressCallback(Id);
            }
        }
    }
}
