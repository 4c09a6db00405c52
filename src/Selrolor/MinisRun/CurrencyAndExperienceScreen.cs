/*
 * Shows the coin and hard-currency counters in a bar that slides between a shown position and a
 * position offset from it, and plays fly-in token animations when currency is granted.
 * ShowCurrencyAnimation rewinds the granted counter to its pre-grant value and slides the bar in.
 * It then spawns flying tokens through a UI entity, either at once or after the bar arrives, and
 * gives both counters their state values as delayed targets. Later it clears its busy flag and
 * slides the bar back out if the bar was not at its shown position at the start. The show and hide
 * tweens kill each other, so only one moves the bar at a time, and a finished hide closes the
 * dialog.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
	public class CurrencyAndExperienceScreen : BaseScreen, ITutorialLevelPassedAvailibilityListener
	{
		public enum Type
		{
			Experience = 0,
			Coins = 1,
			Diamonds = 2,
			Lives = 3,
		}

		/// <summary>
		/// Sound ids that the two sound callbacks, handed to the flying-element effects, send
		/// through PlaySoundEffect state entities.
		/// </summary>
		private const string SOFT_GRANTED_SOUND_ID = "coins_received";

		private const string HARD_GRANTED_SOUND_ID = "diamonds_received";

		[Space(5f)]
		[Header("CurrencyUpdateScreen")]
		[SerializeField]
		private RectTransform _barHolder;

		[SerializeField]
		private CurrencyCounter _coinsCounter;

		[SerializeField]
		private CurrencyCounter _hcCounter;

		[Space(5f)]
		[Header("Prefabs")]
		[SerializeField]
		private GameObject _starPrefab;

		[SerializeField]
		private GameObject _coinPrefab;

		[SerializeField]
		private GameObject _diamondPrefab;

		[Space(5f)]
		[Header("Parameters")]
		[SerializeField]
		private float _showBarOffset;

		[SerializeField]
		private float _showBarDuration;

		[SerializeField]
		private float _flyingElementsDuration;

		[SerializeField]
		private int _flyingTokensAmount;

		/// <summary>
		/// Shown anchored position captured in Setup; the hidden position is this plus
		/// _showBarOffset on y, and ShowCurrencyAnimation compares against it to tell whether the
		/// bar was shown.
		/// </summary>
		private Vector2 _barOrigin;

		private Tweener _showBarTween;

		private Tweener _hideBarTween;

		private Vector2 _initialAnchorHardCurrencyCounter;

		private Tweener _showHardCurrencyCounterTween;

		/// <summary>
		/// These flags keep the last visibility request so LevelUnlocked can reapply it when
		/// tutorial levels unlock.
		/// </summary>
		private bool isShowingExperience;

		private bool isShowingCoins;

		private bool isShowingDiamonds;

		private bool isShowingLives;

		private bool isShowingBars;

		public override ScreenId Id => ScreenId.Undefined;

		public bool IsPlayingExperienceAnimations { get; private set; }

		public bool IsPlayingCurrencyAnimations { get; private set; }

		/// <summary>
		/// Registers this screen in a UI entity as the tutorial listener, which is how
		/// LevelUnlocked receives unlock lists.
		/// </summary>
		private void Start()
		{
			Contexts.sharedInstance.uI.CreateEntity().AddTutorialLevelPassedAvailability(this);
		}

		protected override void Setup()
		{
			base.Setup();
			// The origin must be read before the bar is pushed to its hidden offset; swapping
			// these lines would make the hidden position the origin and break every later fraction
			// computed from it.
			_barOrigin = _barHolder.anchoredPosition;
			_barHolder.anchoredPosition += new Vector2(0f, _showBarOffset);
		}

		public void SetData()
		{
			UpdateCurrencyCounters();
		}

		/// <summary>
		/// Only the coin and diamond counters are toggled here; the experience and lives flags are
		/// just stored, and the bar is placed at once with no tween.
		/// </summary>
		public void SetElementsVisibility(bool shouldShowExperience = true, bool shouldShowCoins = true, bool shouldShowDiamonds = true, bool shouldShowLives = true, bool barsAreShown = true)
		{
			isShowingCoins = shouldShowCoins;
			isShowingDiamonds = shouldShowDiamonds;
			isShowingLives = shouldShowLives;
			isShowingBars = barsAreShown;
			_coinsCounter.gameObject.SetActive(shouldShowCoins);
			_hcCounter.gameObject.SetActive(shouldShowDiamonds);
			_barHolder.anchoredPosition = _barOrigin + new Vector2(0f, (!barsAreShown) ? _showBarOffset : 0f);
		}

		public void TurnOnButtonMode(UnityAction onCoinsClickedAction, UnityAction onHCClickedAction)
		{
			// Counters become buttons only once the Shop tutorial level is unlocked; before that,
			// any earlier button mode is turned off.
			if (TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.Shop))
			{
				_coinsCounter.TurnOnButtonMode(onCoinsClickedAction);
				_hcCounter.TurnOnButtonMode(onHCClickedAction);
			}
			else
			{
				TurnOffButtonMode();
			}
		}

		public void TurnOffButtonMode()
		{
			_coinsCounter.TurnOffButtonMode();
			_hcCounter.TurnOffButtonMode();
		}

		public void ShowBarWithAnimation()
		{
			if (_hideBarTween != null)
			{
				_hideBarTween.Kill();
				_hideBarTween = null;
			}
			if (_showBarTween == null)
			{
				// Fraction of the offset the bar currently sits away from origin, e.g. offset 100
				// with the bar at origin+50 gives 0.5. The bar is then snapped fully hidden and
				// tweened to origin in 0.5 * _showBarDuration. Independent update makes the tween
				// run in unscaled time.
				float num = (_barHolder.anchoredPosition.y - _barOrigin.y) / _showBarOffset;
				_barHolder.anchoredPosition = _barOrigin + new Vector2(0f, _showBarOffset);
				_showBarTween = _barHolder.DOAnchorPosY(_barOrigin.y, num * _showBarDuration).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
				{
					_showBarTween = null;
				});
			}
		}

		public void HideBarWithAnimation()
		{
			if (_showBarTween != null)
			{
				_showBarTween.Kill();
				_showBarTween = null;
			}
			if (_hideBarTween == null)
			{
				// Fraction of the way the bar is still hidden; the hide takes the remaining (1 -
				// fraction) of _showBarDuration, so a fully shown bar (fraction 0) takes the whole
				// duration. When the tween finishes, this screen is closed as a dialog.
				float num = (_barHolder.anchoredPosition.y - _barOrigin.y) / _showBarOffset;
				_hideBarTween = _barHolder.DOAnchorPosY(_barOrigin.y + _showBarOffset, (1f - num) * _showBarDuration).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
				{
					uiContext.CloseDialog(this);
					_hideBarTween = null;
				});
			}
		}

		public void MoveBy(Vector3 displacement)
		{
			_barHolder.localPosition += displacement;
		}

		public void ShowCurrencyAnimation(Type type, int amount, RectTransform origin, bool updateTargetManually)
		{
			IsPlayingCurrencyAnimations = true;
			// True when the bar is away from origin (hidden or mid-tween); then tokens wait
			// _showBarDuration for the bar, and the bar is hidden again at the end.
			bool shouldShowBars = _barOrigin != _barHolder.anchoredPosition;
			if (type.Equals(Type.Coins))
			{
				_coinsCounter.gameObject.SetActive(value: true);
			}
			if (type.Equals(Type.Diamonds))
			{
				_hcCounter.gameObject.SetActive(value: true);
			}
			UpdateCurrencyBarsValues(type, amount, updateTargetManually);
			ShowBarWithAnimation();
			if (shouldShowBars)
			{
				DOVirtual.DelayedCall(_showBarDuration, delegate
				{
					SpawnAnimatedCurrency(type, origin);
				}, ignoreTimeScale: true);
			}
			else
			{
				SpawnAnimatedCurrency(type, origin);
			}
			// With _showBarDuration 0.3 and _flyingElementsDuration 0.8, the busy flag clears at
			// 1.9 s. The bar is hidden only if it was not shown at the start and no experience
			// animation is still running.
			DOVirtual.DelayedCall(_showBarDuration + 2f * _flyingElementsDuration, delegate
			{
				IsPlayingCurrencyAnimations = false;
				if (shouldShowBars && !IsPlayingExperienceAnimations)
				{
					HideBarWithAnimation();
				}
			}, ignoreTimeScale: true);
		}

		/// <summary>
		/// Snaps both counters to the current amounts held by the state entities named "Coins" and
		/// "HardCurrency".
		/// </summary>
		private void UpdateCurrencyCounters()
		{
			StateContext state = Contexts.sharedInstance.state;
			StateEntity stateEntity = state.GetEntitiesWithName("Coins").SingleEntity();
			StateEntity stateEntity2 = state.GetEntitiesWithName("HardCurrency").SingleEntity();
			_coinsCounter.CounterEffect.Reset(stateEntity.integer.Amount);
			_hcCounter.CounterEffect.Reset(stateEntity2.integer.Amount);
		}

		/// <summary>
		/// Assumes the state amount already includes the grant. For example, state 500 with a grant
		/// of 100 resets the counter to 400, and the delayed target of 500 set later makes it count
		/// up. With updateTargetManually the caller keeps control of the counter value.
		/// </summary>
		private void UpdateCurrencyBarsValues(Type type, int amount, bool updateTargetManually)
		{
			if (!updateTargetManually)
			{
				StateContext state = Contexts.sharedInstance.state;
				StateEntity stateEntity = state.GetEntitiesWithName("Coins").SingleEntity();
				StateEntity stateEntity2 = state.GetEntitiesWithName("HardCurrency").SingleEntity();
				if (type == Type.Coins)
				{
					_coinsCounter.CounterEffect.Reset(stateEntity.integer.Amount - amount);
				}
				else if (type == Type.Diamonds)
				{
					_hcCounter.CounterEffect.Reset(stateEntity2.integer.Amount - amount);
				}
			}
		}

		/// <summary>
		/// Tokens fly along a two-point path from the caller's origin to the matching counter icon.
		/// Experience and Lives spawn nothing and set no counter targets.
		/// </summary>
		private void SpawnAnimatedCurrency(Type type, RectTransform origin)
		{
			UIEntity uIEntity = Contexts.sharedInstance.uI.CreateEntity();
			List<RectTransform> path = new List<RectTransform>();
			path.Add(origin);
			switch (type)
			{
			case Type.Coins:
			{
				path.Add(_coinsCounter.Icon);
				uIEntity.AddFlyingElementEffect(_coinPrefab, path, _flyingTokensAmount, _flyingElementsDuration, SelroLorCurrencySound, null);
				UpdateCountersWithDelay(_flyingElementsDuration);
				break;
			}
			case Type.Diamonds:
			{
				path.Add(_hcCounter.Icon);
				uIEntity.AddFlyingElementEffect(_diamondPrefab, path, _flyingTokensAmount, _flyingElementsDuration, PlayHardCurrencySound, null);
				UpdateCountersWithDelay(_flyingElementsDuration);
				break;
			}
			}
		}

		/// <summary>
		/// Both counters receive targets, but only the granted one was rewound, so the other's
		/// target equals the value it already shows. The delay matches the flight time.
		/// </summary>
		private void UpdateCountersWithDelay(float delay)
		{
			StateContext state = Contexts.sharedInstance.state;
			StateEntity stateEntity = state.GetEntitiesWithName("Coins").SingleEntity();
			StateEntity stateEntity2 = state.GetEntitiesWithName("HardCurrency").SingleEntity();
			UpdateCounterWithDelay(_coinsCounter.CounterEffect, stateEntity.integer.Amount, delay);
			UpdateCounterWithDelay(_hcCounter.CounterEffect, stateEntity2.integer.Amount, delay);
		}

		private void UpdateCounterWithDelay(CounterEffect counter, int currentAmount, float delay = 0f)
		{
			counter.TargetCount = currentAmount;
			counter.SetDelay(delay);
		}

		private void SelroLorCurrencySound()
		{
			Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(SOFT_GRANTED_SOUND_ID);
		}

		private void PlayHardCurrencySound()
		{
			Contexts.sharedInstance.state.CreateEntity().AddPlaySoundEffect(HARD_GRANTED_SOUND_ID);
		}

		/// <summary>
		/// Lives stay visible only if they were requested before and DisplayEnergyBar is among the
		/// newly unlocked levels; the other flags are reapplied unchanged.
		/// </summary>
		public void LevelUnlocked(List<TutorialOutgameLevel> unlockedLevels)
		{
			SetElementsVisibility(isShowingExperience, isShowingCoins, isShowingDiamonds, isShowingLives && unlockedLevels.Contains(TutorialOutgameLevel.DisplayEnergyBar), isShowingBars);
		}
	}
}
