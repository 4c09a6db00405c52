using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Carousel of companion cards, the HUD of the companion selection scene. SelectedCompOrder is
	/// a page index into compCards and compDataList, which share one order; CurrentCompId is the
	/// id of the companion on that page.
	/// </summary>
	public class CompSelectScreen : BaseDialog, ISaveDataLoadedListener
	{
		public int CurrentCompId { get; private set; }
		public int SelectedCompOrder { get; private set; }
		public override ScreenId Id => ScreenId.CompSelectScreen;

		#region unity fields

		[SerializeField] private ScrollSnapRect scrollSnapRect;
		[SerializeField] private Transform compCardsContainer;
		[SerializeField] private CompCard compCardPrefab;

		[SerializeField] private Button selectButton;
		[SerializeField] private GameObject selectedLabel;
		[SerializeField] private Button upgradeButton;
		[SerializeField] private TextMeshProUGUI upgradeCostText;
		[SerializeField] private Button buyCompButton;
		[SerializeField] private Text buyCompText;

		[SerializeField] private HorizontalLayoutSpacer horizontalLayoutSpacer;

		[Space] [SerializeField] private float minScaleOther;

		#endregion

		#region fields

		private List<CompCard> compCards;
		private List<CSCompanionData> compDataList;
		/// <summary>
		/// -1 while no companion is selected.
		/// </summary>
		private int selectedCompId = -1;
		private List<int> newUnlockedCompanions = new List<int>();

		#endregion

		#region unity methods

		private void Start()
		{
			uiContext.CreateEntity().AddSaveDataLoadedListener(this);
			// Asks right away as well, so the screen fills even if the save was already loaded.
			OnDataLoaded();
		}

		private void Update()
		{
			if (!IsClickable)
				return;

			if (compDataList != null && compDataList.Count > 0)
			{
				UpdateSelection(scrollSnapRect.GetNearestPage());
				scrollSnapRect.ScaleOthers(1f, minScaleOther);
			}
		}

		#endregion

		#region click handlers

		public void SelectCompanion()
		{
			if (!IsClickable)
				return;

			var request = uiContext.CreateEntity();
			request.isCompanionSelectScreen = true;
			request.AddUICompanionSelected(CurrentCompId);

			NotifyNewCompanionSeen(CurrentCompId);
		}

		public void UpgradeCompanion()
		{
			if (!IsClickable)
				return;

			var request = uiContext.CreateEntity();
			request.isCompanionSelectScreen = true;
			request.AddUICompanionUpgraded(CurrentCompId);
		}

		private void BuyCompanion()
		{
			var selectedCompData = compDataList[SelectedCompOrder];
			Contexts.sharedInstance.state.CreateEntity().AddValvaTorIapBuyRequest(selectedCompData.IapData.IapProductId, null);
		}

		#endregion

		#region UI methods

		public void OnDataLoaded()
		{
			// One entity carries all the request flags so the responses come back together
			// through SetData.
			var request = uiContext.CreateEntity();
			request.AddSetup(this);

			request.isUITotalCoinsRequest = true;
			request.isUICompanionListRequest = true;
			request.isUICompSelectedRequest = true;
			request.isUINewCompanionUnlockedRequest = true;
		}

		/// <summary>
		/// May run several times with partial responses; each block handles only the part that is
		/// present.
		/// </summary>
		public override void SetData(UIEntity parameters)
		{
			base.SetData(parameters);
			if (parameters == null)
				return;

			CurrencyAndExperienceHelper.CloseScreen();

			if (parameters.hasUICompSelectedResponse)
			{
				var response = parameters.uICompSelectedResponse;
				selectedCompId = response.IsSelected ? response.SelectedCompId : -1;
			}

			if (parameters.hasUINewCompanionsUnlockedResponse)
			{
				var unlocks = parameters.uINewCompanionsUnlockedResponse.Unlocks.UnlockedIds;
				if (unlocks != null)
				{
					newUnlockedCompanions = unlocks;
				}
			}

			if (parameters.hasUICompanionListResponse)
			{
				bool firstList = compCards == null;
				compDataList = parameters.uICompanionListResponse.CompDataList;
				AddCompCardsIfNeeded();
				SetCompCards();

				scrollSnapRect.Init();
				// The first list opens on the selected companion, or the first one; later lists
				// stay on the current page.
				if (firstList)
				{
					SelectedCompOrder = Mathf.Max(0, GetCompCardOrderById(selectedCompId));
				}
				scrollSnapRect.SetPage(SelectedCompOrder);
			}

			if (parameters.hasUICompSingleResponse && compDataList != null)
			{
				UpdateCompView(parameters.uICompSingleResponse.CompData);
			}

			if (compDataList == null || compDataList.Count == 0)
				return;

			// Listeners are replaced, not added, because SetData runs repeatedly.
			AddListenerToButton(selectButton, SelectCompanion);
			AddListenerToButton(upgradeButton, UpgradeCompanion);
			AddListenerToButton(buyCompButton, BuyCompanion);
			RefreshOverlay();
		}

		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);
			if (visible)
			{
				scrollSnapRect.Init();
			}
		}

		private void RefreshOverlay()
		{
			CurrentCompId = compCards[SelectedCompOrder].CompanionId;
			var compData = compDataList[SelectedCompOrder];

			if (newUnlockedCompanions.Contains(CurrentCompId))
			{
				NotifyNewCompanionSeen(CurrentCompId);
			}

			selectButton.gameObject.SetActive(compData.Unlocked && CurrentCompId != selectedCompId);
			selectedLabel.SetActive(compData.Unlocked && CurrentCompId == selectedCompId);

			bool canUpgrade = compData.Unlocked && compData.IsNextUpgradeAvailable();
			upgradeButton.gameObject.SetActive(canUpgrade);
			if (canUpgrade)
			{
				upgradeCostText.text = NumbersHelper.GetNumberSplitedBySpaces(compData.GetNextUpgradeCostSC());
			}

			bool forSale = !compData.Unlocked && compData.IapData.IsIap;
			buyCompButton.gameObject.SetActive(forSale);
			if (forSale)
			{
				buyCompText.text = compData.IapData.IapProductPrice;
			}

			UpdateCompCardsButtonListeners();
		}

		#endregion

		#region companion cards methods

		private void AddCompCardsIfNeeded()
		{
			if (compCards != null)
				return;

			horizontalLayoutSpacer.AdjustSpacing();
			compCards = new List<CompCard>();
			for (var i = 0; i < compDataList.Count; i++)
			{
				var compCard = Instantiate(compCardPrefab);
				compCard.transform.SetParent(compCardsContainer, false);
				compCards.Add(compCard);
			}
		}

		private void SetCompCards()
		{
			// Cards are made on the first list only, so later lists are assumed to have the same
			// count.
			for (int i = 0; i < compCards.Count && i < compDataList.Count; i++)
			{
				compCards[i].SetData(compDataList[i], compDataList[i].Id == selectedCompId);
			}
		}

		private void UpdateCompView(CSCompanionData newCompData)
		{
			int order = GetCompCardOrderById(newCompData.Id);
			if (order < 0)
				return;

			compDataList[order] = newCompData;
			compCards[order].SetData(newCompData, newCompData.Id == selectedCompId);
		}

		private void UpdateSelection(int closest)
		{
			if (SelectedCompOrder == closest)
				return;

			SelectedCompOrder = closest;
			RefreshOverlay();
		}

		private void UpdateCompCardsButtonListeners()
		{
			for (int i = 0; i < compCards.Count; i++)
			{
				var card = compCards[i];
				if (i == SelectedCompOrder)
				{
					card.ChangeButtonListener(null);
				}
				else
				{
					// Tapping another card scrolls to it.
					card.ChangeButtonListener(() => scrollSnapRect.LerpToPage(GetCompCardOrderById(card.CompanionId)));
				}
			}
		}

		#endregion

		#region common methods

		private void NotifyNewCompanionSeen(int compId)
		{
			if (!newUnlockedCompanions.Remove(compId))
				return;

			var request = uiContext.CreateEntity();
			request.isCompanionSelectScreen = true;
			request.AddUINewUnlockedCompanionDisplayed(compId);
		}

		private void AddListenerToButton(Button button, UnityEngine.Events.UnityAction action)
		{
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(action);
		}

		/// <summary>
		/// -1 when no card has the id.
		/// </summary>
		public int GetCompCardOrderById(int id)
		{
			for (int i = 0; i < compCards.Count; i++)
			{
				if (compCards[i].CompanionId == id)
					return i;
			}
			return -1;
		}

		#endregion
	}
}
