using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// The free chest in the shop: while locked it counts down to its unlock time and offers a
    /// video to open it at once; once unlocked it opens for free. Either tap sends the same
    /// request, which the state of the chest decides.
    /// </summary>
    public class FreeChestView : BaseUI, IFreeChestStateListener
    {
        [SerializeField]
        private CountDownTimerView timerView;
        [SerializeField]
        private Button videoButton;
        [SerializeField]
        private Button openButton;

        private UIEntity listenerEntity;

        private void Start()
        {
            listenerEntity = Contexts.sharedInstance.uI.CreateEntity();
            listenerEntity.AddFreeChestStateListener(this);
            videoButton.onClick.AddListener(OnChestClicked);
            openButton.onClick.AddListener(OnChestClicked);
        }

        public override void SetData(UIEntity parameters)
        {
            FreeChestStateChanged(parameters.uIFreeChestResponse.FreeChest);
        }

        public void FreeChestStateChanged(FreeChestData chestData)
        {
            timerView.gameObject.SetActive(chestData.IsLocked);
            videoButton.gameObject.SetActive(chestData.IsLocked);
            openButton.gameObject.SetActive(!chestData.IsLocked);
            timerView.Setup(chestData.UnlockTime, null);
        }

        private void OnChestClicked()
        {
            UIEntity entity = Contexts.sharedInstance.uI.CreateEntity();
            entity.isShopScreen = true;
            entity.isUIFreeChestOpened = true;
        }

        private void OnDestroy()
        {
            if (listenerEntity != null)
            {
                listenerEntity.Destroy();
            }
        }
    }
}
