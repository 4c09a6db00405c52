/*
 * Win dialog that, each time it is shown, reads the player and world entities and works out
 * three-star status and chest eligibility. It then fires the result animator trigger and starts
 * the character, coin, stars-and-bar and button sections.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	public class WinScreen : BaseDialog
	{
		private const string ANIMATION_SHOW_RESULT_TRIGGER = "PlayResultScreenAnimation";

		#pragma warning disable
		[SerializeField]
		private WinScreenCharacter character;

		[SerializeField]
		private WinScreenStarsAndBar starsAndBar;

		[SerializeField]
		private WinScreenCoins coins;

		[SerializeField]
		private WinScreenChest chest;

		[SerializeField]
		private WinScreenButtons buttons;
		#pragma warning restore

		private Animator animator;

		private MissionsBalancingData missionData;

		private GameEntity player;
		private GameEntity world;

		private bool hasPlayerThreeStars;
		private int chestIndex;
		private LevelTutorialSettings levelSettings;

		public override ScreenId Id
		{
			get { return ScreenId.WinScreen; }
		}

		protected override void Setup()
		{
			base.Setup();
			animator = GetComponent<Animator>();
		}

		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);

			if (!visible)
				return;

			player = Contexts.sharedInstance.game.playerEntity;
			world = Contexts.sharedInstance.game.worldEntity;
			levelSettings = world.levelSettings.levelTutorialSettings;
			// Three stars require a mission result with at least 3 stars; without a mission result
			// this is false.
			hasPlayerThreeStars = player.hasMissionResult && (player.missionResult.Stars >= 3);
			chestIndex = ChestHelper.GetChestIdIfAvailable(hasPlayerThreeStars, levelSettings.ForceChestReward);

			AnimateEverything();
		}

		private void AnimateEverything()
		{
			animator.SetTrigger(ANIMATION_SHOW_RESULT_TRIGGER);
			bool isMissionDoable = levelSettings.ResultSettings.GoalBar;
			// A negative chest index means no chest was awarded.
			bool hasWonChest = chestIndex >= 0;

			character.Animate();
			coins.Init(this, isMissionDoable);
			starsAndBar.Init(this, isMissionDoable, hasWonChest, hasPlayerThreeStars);
			// The buttons wait for the chest reveal when a chest was won, never wait for a new
			// land here, and get an empty callback. Without a mission result the star count passed
			// is 0.
			buttons.Init(this, hasWonChest, false, player.hasMissionResult ? player.missionResult.Stars : 0, () => { });
		}
	}
}
