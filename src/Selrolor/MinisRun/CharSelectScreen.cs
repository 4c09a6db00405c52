/*
 * Runs the character selection carousel. It asks for its data by creating a UI entity with request
 * flags, at start and after every save-data load. SetData takes the responses: it builds the cards
 * once, fills them, picks the page to show and tracks newly unlocked characters. Each frame,
 * Update follows the page nearest the scroll position. A page change reloads the models around it
 * and rebuilds the overlay: select button, selected label, level hint or buy button.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using I2.Loc;
using Mideno.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class CharSelectScreen : BaseDialog, ISaveDataLoadedListener
	{
		public int CurrentCharId { get; private set; }
		public int SelectedCharOrder { get; private set; }
		public override ScreenId Id => ScreenId.CharSelectScreen;

		#region config fields

		/// <summary>
		/// Models are kept for the focused page and this many pages on each side: with the page at
		/// 3, cards 2, 3 and 4 stay active and all others are removed.
		/// </summary>
		private const int CHARACTERS_ON_THE_SIDES = 1;

		#endregion

		#region unity fields

		[SerializeField] private ScrollSnapRect scrollSnapRect;
		[SerializeField] private Transform charCardsContainer;
		[SerializeField] private CSMusicChanger musicChanger;

		[SerializeField] private CharCard charCardPrefab;
		[SerializeField] private CharCard ADSCardPrefab;

		[SerializeField] private Button selectButton;
		[SerializeField] private GameObject selectedLabel;
		[SerializeField] private TMPro.TextMeshProUGUI availableFromLevelLabel;
		[SerializeField] private Button buyCharButton;
		[SerializeField] private Text buyCharText;

		[SerializeField] private CSPremiumEffects premiumEffects;
		[SerializeField] private HorizontalLayoutSpacer horizontalLayoutSpacer;

		[Space] [SerializeField] private float minScaleOther;

		#endregion

		#region fields

		private bool isIn;

		private List<CharCard> charCards;
		/// <summary>
		/// This is the character actually chosen, from the selected-character response, while
		/// CurrentCharId is the one on the focused page.
		/// </summary>
		private int selectedCharacterId;
		private int playerLevel;
		private List<CSCharacterData> charDataList;
		/// <summary>
		/// Ids reported as newly unlocked and not yet focused; when its page gets focus, an id
		/// moves to the list below.
		/// </summary>
		private List<int> newUnlockedCharacters = new List<int>();
		/// <summary>
		/// Focused new characters waiting to be reported as displayed, once the user scrolls away
		/// or selects.
		/// </summary>
		private List<int> newCharactersToNotifyAsSeen = new List<int>();

		#endregion

		#region unity methods

		private void Start()
		{
			ADSbase.adEnable = true;
			isIn = true;
			// Registers for later save-data loads and requests the data at once for the first
			// fill.
			uiContext.CreateEntity().AddSaveDataLoadedListener(this);

			OnDataLoaded();
		}

		private void Update()
		{
			if (!IsClickable)
				return;

			// The scroll can only be followed once the character list has arrived.
			if (charDataList != null && charDataList.Count > 0)
			{
				UpdateSelection(scrollSnapRect.GetNearestPage());
				scrollSnapRect.ScaleOthers(1f, minScaleOther);
			}
		}

		#endregion

		#region click handlers

		public void SelectCharacter()
		{
			if (!IsClickable)
				return;

			var request = uiContext.CreateEntity();
			request.isCharacterSelectScreen = true;

			// The focused character is sent first; the second id is for the page after
			// SelectedCharOrder, wrapping to 0 past the last one; with 5 characters, order 4 sends
			// the id at order 0.
			var secondCharOrder = (SelectedCharOrder + 1) % charDataList.Count;
			var secondCharId = GetCharCardIdByOrder(secondCharOrder);
			request.AddUICharacterSelected(CurrentCharId, secondCharId);

			NotifyCurrentCharacterSeen();
		}

		private void BuyCharacter()
		{
			var selectedCharData = charDataList[SelectedCharOrder];
			var stateContext = Contexts.sharedInstance.state;
			stateContext.CreateEntity().AddValvaTorIapBuyRequest(selectedCharData.IapData.IapProductId, null);
		}

		#endregion

		#region UI methods

		public void OnDataLoaded()
		{
			var request = uiContext.CreateEntity();
			request.AddSetup(this);

			// One entity carries this screen as its Setup target and a flag for each kind of data
			// wanted.
			request.isUITotalCoinsRequest = true;
			request.isUICharListRequest = true;
			request.isUICharSelectedRequest = true;
			request.isUINewCharactersUnlockedRequest = true;
		}

		public override void SetData(UIEntity parameters)
		{
			base.SetData(parameters);
			if (parameters == null)
				return;

			CurrencyAndExperienceHelper.CloseScreen();

			// This local value is the page to scroll to and load models around; SelectedCharOrder
			// is the focus state the overlay reads.
			var selectedCharOrder = 0;
			if (parameters.hasUICharSelectedResponse)
			{
				selectedCharacterId = parameters.uICharSelectedResponse.FirstCharId;
			}

			if (parameters.hasUICharListResponse)
			{
				charDataList = parameters.uICharListResponse.CharDataList;

				AddCharCardsIfNeeded();
				SetCharCards();

				SelectedCharOrder = GetCharCardOrderById(selectedCharacterId);
				scrollSnapRect.Init();

				// With a chosen-character response the page goes to that character; otherwise it
				// stays on the one focused so far.
				selectedCharOrder = parameters.hasUICharSelectedResponse
					? SelectedCharOrder
					: GetCharCardOrderById(CurrentCharId);
				// A pending focus request from the session overrides both and is then removed, so
				// it applies only once.
				if (Contexts.sharedInstance.state.sessionEntity.hasCharacterToFocusInSelection)
				{
					var charId = Contexts.sharedInstance.state.sessionEntity.characterToFocusInSelection.CharacterId;
					selectedCharOrder = GetCharCardOrderById(charId);
					Contexts.sharedInstance.state.sessionEntity.RemoveCharacterToFocusInSelection();
					SelectedCharOrder = GetCharCardOrderById(charId);
				}

				scrollSnapRect.SetPage(selectedCharOrder);
				// The extra page is considered only on the first entry, after the tutorial, when
				// not entered from a special offer and on two specific channels; setADSPage clears
				// isIn.
				if (isIn && TTCR_Tutorial.isTutorialOver && !MidenoUIGlobal.IsSpecialOfferEnter)
				{
					if (ChannelInfo.INSTANCE.MChannel == MC.M_oppo || ChannelInfo.INSTANCE.MChannel == MC.M_vivo)
					{
						setADSPage(selectedCharOrder);
					}
				}
				
				// This resets on every list response, so a special-offer entry skips the check
				// only once.
				MidenoUIGlobal.IsSpecialOfferEnter = false;
			}

			if (parameters.hasUICharSingleResponse)
			{
				var charData = parameters.uICharSingleResponse.CharData;
				// Replaces the focused character's data and redraws its card; the page does not
				// move.
				UpdateCharView(charData);
				selectedCharOrder = SelectedCharOrder;
			}

			if (parameters.hasUINewCharactersUnlockedResponse)
			{
				var unlocks = parameters.uINewCharactersUnlockedResponse.Unlocks.UnlockedIds;
				if (unlocks != null)
				{
					newUnlockedCharacters = unlocks;
				}
			}

			// Listeners are cleared and re-added on each call, so repeated responses never stack
			// them.
			AddListenerToButton(selectButton, SelectCharacter);
			AddListenerToButton(buyCharButton, BuyCharacter);
			UpdateCharacterImages(selectedCharOrder);
			RefreshOverlay();
		}

		public void setADSPage(int pageToScrollTo)
		{
			isIn = false;

			// Only the minute of the hour is stored (0 by default) and compared. Stored 10 and now
			// 13 gives 3, so the normal page. Stored 58 and now 3 gives -55, which also leads to
			// the extra page.
			int oldMinutes = JKSaveUserPrefs.Instance.GetInt("oldMinutes", System.DateTime.MinValue.Minute);
			int minOffSet = 5;
			int showMinOffset = System.DateTime.UtcNow.Minute - oldMinutes;
			// The extra card sits after all character cards, at page charCards.Count, and exists
			// only if the container holds more children than there are cards.
			if ((showMinOffset >= minOffSet || showMinOffset < 0) && charCardsContainer.childCount > charCards.Count)
			{
				scrollSnapRect.SetPage(charCards.Count);
				JKSaveUserPrefs.Instance.SetInt("oldMinutes", System.DateTime.UtcNow.Minute);
			}
			else
			{
				scrollSnapRect.SetPage(pageToScrollTo);
			}
		}

		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);
			if (visible)
			{
				// Re-initialises the scroll each time the screen is shown.
				scrollSnapRect.Init();
			}
		}

		private void RefreshOverlay()
		{
			// Any page past the last character, such as the extra card, hides every button and
			// label.
			if (charDataList.Count <= SelectedCharOrder)
			{
				availableFromLevelLabel.gameObject.SetActive(false);
				buyCharButton.gameObject.SetActive(false);
				selectButton.gameObject.SetActive(false);
				selectedLabel.SetActive(false);
				return;
			}

			CurrentCharId = GetCharCardIdByOrder(SelectedCharOrder);
			// CurrentCharId must be set before the seen lists are updated against it.
			NotifyAllCharactersFromListAsSeenExceptCurrent();
			SetCurrentCharacterAsToNotifyAsSeen();

			HideAllButtonsAndLabels();
			var selectedCharData = charDataList[SelectedCharOrder];
			musicChanger.SetNewCharacter(selectedCharData);

			premiumEffects.Hide();

			// Unlocked comes first; otherwise a locked character is either purchasable or gated by
			// level.
			if (selectedCharData.Unlocked)
			{
				SetCharacterUnlocked();
			}
			else if (selectedCharData.IapData.IsIap)
			{
				SetCharacterIapLocked();
			}
			else
			{
				SetCharacterLocked();
			}

			UpdateCharCardsButtonListeners();
		}

		#endregion

		#region character images methods

		private void UpdateCharacterImages(int currentPage)
		{
			for (var i = 0; i < charCards.Count; i++)
			{
				if (Mathf.Abs(currentPage - i) <= CHARACTERS_ON_THE_SIDES)
				{
					charCards[i].container.SetActive(true);
					charCards[i].CreateCharacter();
				}
				else
				{
					charCards[i].container.SetActive(false);
					charCards[i].RemoveCharacter();
				}
			}
		}

		#endregion

		#region overlay methods

		private void HideAllButtonsAndLabels()
		{
			selectButton.gameObject.SetActive(false);
			selectedLabel.SetActive(false);
			availableFromLevelLabel.gameObject.SetActive(false);
			buyCharButton.gameObject.SetActive(false);
		}

		#endregion

		#region character cards mehtods

		private void AddCharCardsIfNeeded()
		{
			// Cards are built only once, one per character in the first list, and later lists
			// reuse them.
			if (charCards == null)
			{
				horizontalLayoutSpacer.AdjustSpacing();
				charCards = new List<CharCard>();

				for (var i = 0; i < charDataList.Count; i++)
				{
					var charCard = Instantiate(charCardPrefab);
					charCard.transform.SetParent(charCardsContainer, false);
					charCards.Add(charCard);
				}

				// The extra card is not added to charCards, so order and id lookups never reach
				// it; it is added only when ad data for its key is ready and the network is
				// reachable.
				if (ChannelInfo.INSTANCE.MChannel == MC.M_oppo || ChannelInfo.INSTANCE.MChannel == MC.M_vivo)
				{
					if (ADSbase.getAdDataReady("1001") && Application.internetReachability != NetworkReachability.NotReachable)
					{
						var charADSCard = Instantiate(ADSCardPrefab);
						charADSCard.transform.SetParent(charCardsContainer, false);
					}
				}

				// Lays the container out at once rather than at the next layout pass.
				LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)charCardsContainer);
			}


		}

		private void SetCharacterUnlocked()
		{
			availableFromLevelLabel.gameObject.SetActive(false);
			buyCharButton.gameObject.SetActive(false);
			RefreshUnlockedPart();
		}

		private void SetCharacterLocked()
		{
			var charData = charDataList[SelectedCharOrder];

			buyCharButton.gameObject.SetActive(false);
			var levelEntity =
				Contexts.sharedInstance.state.GetEntitiesWithName("UnlockedLevel").SingleEntity();
			// A locked character whose minimum level is already reached shows no hint.
			if (levelEntity.integer.Amount >= charData.MinLevel)
			{
				availableFromLevelLabel.gameObject.SetActive(false);
			}
			else
			{
				availableFromLevelLabel.gameObject.SetActive(true);
				availableFromLevelLabel.text = string.Format(ScriptLocalization.available_from_level, charData.MinLevel);
			}
		}

		private void SetCharacterIapLocked()
		{
			premiumEffects.Show();

			var charData = charDataList[SelectedCharOrder];
			availableFromLevelLabel.gameObject.SetActive(false);
			buyCharButton.gameObject.SetActive(true);
			buyCharText.text = charData.IapData.IapProductPrice;
		}

		#endregion

		#region new character methods

		private void NotifyAllCharactersFromListAsSeenExceptCurrent()
		{
			// For example, queue [4, 6] with current 6 reports 4 as displayed and leaves [6].
			newCharactersToNotifyAsSeen.Where(x => x != CurrentCharId).ToList()
			                           .ForEach(NotifyNewCharacterSeen);
			newCharactersToNotifyAsSeen.RemoveAll(x => x != CurrentCharId);
		}

		private void SetCurrentCharacterAsToNotifyAsSeen()
		{
			// The focused new character is reported only later, when the user scrolls away or
			// selects it.
			if (newUnlockedCharacters.Contains(CurrentCharId))
			{
				newUnlockedCharacters.Remove(CurrentCharId);
				newCharactersToNotifyAsSeen.Add(CurrentCharId);
			}
		}

		private void NotifyCurrentCharacterSeen()
		{
			NotifyNewCharacterSeen(CurrentCharId);
			newCharactersToNotifyAsSeen.Remove(CurrentCharId);
			newUnlockedCharacters.Remove(CurrentCharId);
		}

		private void NotifyNewCharacterSeen(int charId)
		{
			var request = uiContext.CreateEntity();
			request.isCharacterSelectScreen = true;
			request.AddUINewUnlockedCharacterDisplayed(charId);
		}

		#endregion

		#region refreshing the view

		private void RefreshUnlockedPart()
		{
			var id = GetCharCardIdByOrder(SelectedCharOrder);
			// Exactly one of the two shows: the select button for any other character, the label
			// for the chosen one.
			selectButton.gameObject.SetActive(id != selectedCharacterId);
			selectedLabel.SetActive(id == selectedCharacterId);
		}

		#endregion

		#region common methods

		private void AddListenerToButton(Button button, UnityEngine.Events.UnityAction action)
		{
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(action);
		}

		private void SetCharCards()
		{
			for (int i = 0; i < charCards.Count; i++)
			{
				// Card and data are paired by index, which works because the cards were built from
				// this list's first version.
				charCards[i].SetData(charDataList[i], charDataList[i].Id == selectedCharacterId, false);
			}
		}

		private void UpdateSelection(int closest)
		{
			// Runs every frame, but does work only when the nearest page changes.
			if (SelectedCharOrder == closest)
				return;

			SelectedCharOrder = closest;
			UpdateCharacterImages(SelectedCharOrder);
			RefreshOverlay();
		}

		private void UpdateCharView(CSCharacterData newCharData)
		{
			charDataList[SelectedCharOrder] = newCharData;
			// The true flag sends the card down its upgrade-animation path.
			charCards[SelectedCharOrder].SetData(newCharData, newCharData.Id == selectedCharacterId, true);
		}

		#endregion

		#region utils

		private void SortElements()
		{
			SortCharacterDataList();
			SortCharCards();
			SortCharCardsInHierarchy();
		}

		private void SortCharacterDataList()
		{
			// Orders unlocked characters first, then by minimum level ascending, then by id.
			charDataList = charDataList
			               .OrderByDescending(x => x.Unlocked)
			               .ThenBy(x => x.MinLevel)
			               .ThenBy(x => x.Id)
			               .ToList();
		}

		private void SortCharCards()
		{
			var sortedList = new List<CharCard>();
			for (int i = 0; i < charDataList.Count; i++)
			{
				// Rebuilds the card list in the sorted data order by looking up each card by id.
				var card = GetCharCardById(charDataList[i].Id);
				sortedList.Add(card);
			}

			charCards = sortedList;
		}

		private void SortCharCardsInHierarchy()
		{
			foreach (var charCard in charCards)
			{
				// Moving each card to the end in list order makes the sibling order match the
				// list.
				charCard.transform.SetAsLastSibling();
			}
		}

		private CharCard GetCharCardById(int id)
		{
			foreach (var card in charCards)
			{
				if (card.CharacterId == id)
				{
					return card;
				}
			}

			return null;
		}

		public int GetCharCardOrderById(int id)
		{
			for (int i = 0; i < charCards.Count; i++)
			{
				if (charCards[i].CharacterId == id)
					return i;
			}

			// Returns -1 when no card has the id.
			return -1;
		}

		public int GetCharCardIdByOrder(int order)
		{
			// Clamps into range: with 5 cards, order 7 gives card 4 and -2 gives card 0.
			var safeOrder = System.Math.Min(System.Math.Max(0, order), charCards.Count - 1);
			return charCards[safeOrder].CharacterId;
		}

		private void UpdateCharCardsButtonListeners()
		{
			var selectedCard = charCards[SelectedCharOrder];

			for (int i = 0; i < charCards.Count; i++)
			{
				var card = charCards[i];
				if (card != selectedCard)
				{
					// Each closure captures its own card and looks up its page at click time; the
					// focused card keeps its existing listener.
					card.ChangeButtonListener(() => { scrollSnapRect.LerpToPage(GetCharCardOrderById(card.CharacterId)); });
				}
			}
		}

		#endregion
	}
}
