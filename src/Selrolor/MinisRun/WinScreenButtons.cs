using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	[Serializable]
	public class WinScreenButtons
	{
		#pragma warning disable
		[SerializeField]
		private Button replayButton;

		[SerializeField]
		private Button nextButton;
		#pragma warning restore

		private BaseDialog winScreen;
		private bool waitForChest;
		private bool waitForNewLand;

		private Action callback;

		public void Init(BaseDialog screen, bool chestWon, bool newLandUnlocked, int numberOfStars, Action onButtonsShow)
		{
			winScreen = screen;
			waitForChest = chestWon;
			waitForNewLand = newLandUnlocked;
			callback = onButtonsShow;

			AddButtonsListeners();

			replayButton.transform.localScale = Vector3.zero;
			nextButton.transform.localScale = Vector3.zero;

			if (!chestWon)
			{
				winScreen.StartCoroutine(ShowButtons(1f + numberOfStars * 0.3f));
			}
			else
			{
				winScreen.StartCoroutine(ShowButtonsAfterWaiting());
			}
		}

		private IEnumerator ShowButtonsAfterWaiting()
		{
			if (waitForChest)
			{
				yield return new WaitUntil(WinScreenHelper.IsChestRevealVisible);
				yield return new WaitUntil(WinScreenHelper.IsChestRevealDisappeared);
			}

			if (waitForNewLand)
			{
				yield return new WaitUntil(WinScreenHelper.IsLandUnlockVisible);
				yield return new WaitUntil(WinScreenHelper.IsLandUnlockDisappeared);
			}

			yield return winScreen.StartCoroutine(ShowButtons(0.5f));
		}

		private IEnumerator ShowButtons(float delay = 0)
		{
			yield return new WaitForSecondsRealtime(delay);

			GameEntity world = Contexts.sharedInstance.game.worldEntity;
			LevelTutorialSettings levelSettings = world.levelSettings.levelTutorialSettings;
			replayButton.gameObject.SetActive(levelSettings.ResultSettings.RestartButton);
			nextButton.gameObject.SetActive(true);

			callback.Invoke();

			DOVirtual.DelayedCall(0.5f, NotifyScreenDone, true).SetUpdate(isIndependentUpdate:true);

			replayButton.transform.DOScale(1f, 0.5f)
								   .SetEase(Ease.OutBack)
								   .SetUpdate(isIndependentUpdate:true);
			nextButton.transform.DOScale(1f, 0.5f)
								   .SetEase(Ease.OutBack)
								   .SetUpdate(isIndependentUpdate:true);
		}

		private void AddButtonsListeners()
		{
			replayButton.onClick.RemoveAllListeners();
			replayButton.onClick.AddListener(ReplayButtonPressed);
			nextButton.onClick.RemoveAllListeners();
			nextButton.onClick.AddListener(NextButtonPressed);
		}

		private void NextButtonPressed()
		{
			if (SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun)
			{
				Contexts.sharedInstance.game.worldEntity.isDead = true;
				Contexts.sharedInstance.game.worldEntity.isReplayLevel = true;
			}
			else
			{
				Contexts.sharedInstance.game.worldEntity.isDead = true;
				Contexts.sharedInstance.state.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.PlayAgain);
			}
		}

		private void ReplayButtonPressed()
		{
			if (SettingsService.SettingsSO.GameplayType == GameplayType.EndlessRun)
			{
				Contexts.sharedInstance.state.sessionEntity.isOutgameTutorialSeenThisRound = false;
				Contexts.sharedInstance.game.worldEntity.isDead = true;
				Contexts.sharedInstance.game.worldEntity.isReturnToHomeLevel = true;
				Contexts.sharedInstance.state.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.PlayAgain);
			}
			else
			{
				Contexts.sharedInstance.game.worldEntity.isDead = true;
				Contexts.sharedInstance.game.worldEntity.isReplayLevel = true;
			}
		}

		private void NotifyScreenDone()
		{
			#if ENDLESS_RUN_ENABLED
			if (!SettingsService.SettingsSO.GameplayType.Equals(GameplayType.EndlessRun))
				return;

			UIEntity e = Contexts.sharedInstance.uI.CreateEntity();
			e.isUIEndlessScreenDone = true;
			#endif
		}
	}
}
