/*
 * Shop screen that activates and fills each shop group whenever its data is set. It then forces an
 * immediate layout rebuild and scrolls the content to the requested entry group. On first display
 * the content jumps straight there; on a refresh while already visible it tweens there over 0.7
 * seconds, ignoring time scale. The entry point is used up by resetting it to NotDefined. Closing
 * the screen and restoring purchases are both reported by creating flagged entities in the shared
 * contexts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
	public class ShopScreen : BaseScreen
	{
#pragma warning disable
		[Header("Shop Screen")] [Space(5)]
		[SerializeField] private ScrollRect scrollRect;

		[SerializeField] private RectTransform contentRectTransform;

		[SerializeField] private Button closeButton;

		[SerializeField] private ShopGroup[] shopGroups;

		[SerializeField] private GameObject restoreIAPButon;
#pragma warning restore
		public ShopGroupType ShopEntryPoint
		{
			private get;
			set;
		}

		private bool isNewDisplay;

		public override ScreenId Id
		{
			get { return ScreenId.ShopScreen; }
		}

		public override void SetVisible(bool visible)
		{
			// This is read before base.SetVisible changes the active state, so it is true only
			// when the screen was inactive beforehand.
			isNewDisplay = !gameObject.activeInHierarchy;
			base.SetVisible(visible);
			if (visible)
			{
				closeButton.onClick.AddListener(OnClosedClicked);
				restoreIAPButon.SetActive(false);
			}
			else
			{
				closeButton.onClick.RemoveListener(OnClosedClicked);
			}
		}

		public override void SetData(UIEntity parameters)
		{
			base.SetData(parameters);
			CurrencyAndExperienceHelper.OpenScreenForShopScreen();

			foreach (ShopGroup entry in shopGroups)
			{
				if (null == entry)
				{
					continue;
				}

				entry.gameObject.SetActive(true);
				entry.SetData(parameters);
				entry.AdjustBasedOnAspect(AspectRatioHelper.IsLowAspectRatio());
			}

			// The group heights read in PositionShop come from this rebuild; without it they could
			// be out of date.
			LayoutRebuilder.ForceRebuildLayoutImmediate(contentRectTransform);
			Canvas.ForceUpdateCanvases();

			PositionShop(!isNewDisplay);
			isNewDisplay = false;
		}

		private void PositionShop(bool scroolToPositon)
		{
			if (ShopGroupType.NotDefined == ShopEntryPoint)
			{
				return;
			}

			float scrollY = 0.0f;
			foreach (ShopGroup entry in shopGroups)
			{
				if (null == entry)
				{
					continue;
				}

				if (entry.GroupType == ShopEntryPoint)
				{
					break;
				}

				// The offset sums the heights of the groups listed before the entry group, so
				// heights of 300 and 200 give 500. If the entry group is not found, the heights of
				// all groups are summed.
				scrollY += ((RectTransform)entry.transform).rect.height;
			}

			Vector2 scrollPosition = new Vector2(contentRectTransform.localPosition.x, scrollY);
			if (scroolToPositon)
			{
				contentRectTransform.DOLocalMove(scrollPosition, 0.7f)
					.SetUpdate(isIndependentUpdate: true);
			}
			else
			{
				contentRectTransform.localPosition = scrollPosition;
			}

			ShopEntryPoint = ShopGroupType.NotDefined;
		}

		private void OnClosedClicked()
		{
			UIEntity e = Contexts.sharedInstance.uI.CreateEntity();
			e.isShopScreen = true;
			e.isUIShopScreenExit = true;
		}

		public void OnRestorePurchasesClicked()
		{
			StateEntity e = Contexts.sharedInstance.state.CreateEntity();
			e.isValvaTorIapRestoreRequest = true;
		}
	}
}
