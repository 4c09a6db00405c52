using UnityEngine;
using UnityEngine.Events;

namespace Selrolor.MinisRun
{
	/// <summary>
	/// Opens the currency bar overlay with the elements each screen shows, and plays the currency
	/// flights into it.
	/// </summary>
	public static class CurrencyAndExperienceHelper
	{
		/// <summary>
		/// On the home and world select screens the counters open the shop once it is unlocked.
		/// </summary>
		public static void OpenScreenForHomeScreen(UnityAction onCoinsClicked, UnityAction onHardCurrencyClicked)
		{
			CurrencyAndExperienceScreen screen = OpenScreen();
			screen.SetElementsVisibility(false, true, true, false, true);
			screen.TurnOnButtonMode(onCoinsClicked, onHardCurrencyClicked);
		}

		public static void OpenScreenForWorldSelectScreen(UnityAction onCoinsClicked, UnityAction onHardCurrencyClicked)
		{
			OpenScreenForHomeScreen(onCoinsClicked, onHardCurrencyClicked);
		}

		public static void OpenScreenForShopScreen()
		{
			CurrencyAndExperienceScreen screen = OpenScreen();
			screen.SetElementsVisibility(false, true, true, false, true);
			screen.TurnOffButtonMode();
		}

		public static void OpenScreenForDailyMissionsScreen()
		{
			OpenScreenForShopScreen();
		}

		/// <summary>
		/// The bar starts hidden and comes in with the coins collected in the run.
		/// </summary>
		public static void OpenScreenForResultScreen(int softCurrencyAmount, RectTransform origin)
		{
			CurrencyAndExperienceScreen screen = OpenScreen();
			screen.SetElementsVisibility(false, true, true, false, false);
			screen.TurnOffButtonMode();
			screen.ShowCurrencyAnimation(CurrencyAndExperienceScreen.Type.Coins, softCurrencyAmount, origin, false);
		}

		/// <summary>
		/// itemIndex is a TransactionValueType: soft currency flies to the coins, hard currency to
		/// the diamonds.
		/// </summary>
		public static void OpenScreenForCurrencyUpdate(int itemIndex, int amount, RectTransform origin, bool updateTargetManually)
		{
			CurrencyAndExperienceScreen.Type type = itemIndex == (int) TransactionValueType.Hard
				? CurrencyAndExperienceScreen.Type.Diamonds
				: CurrencyAndExperienceScreen.Type.Coins;

			GetOrOpenScreen().ShowCurrencyAnimation(type, amount, origin, updateTargetManually);
		}

		public static void CloseScreen()
		{
			UIContext uiContext = Contexts.sharedInstance.uI;
			CurrencyAndExperienceScreen screen = uiContext.GetDialog<CurrencyAndExperienceScreen>();

			if (screen != null)
			{
				uiContext.CloseDialog(screen);
			}
		}

		/// <summary>
		/// The bar is an overlay, so it is not put on the dialog stack.
		/// </summary>
		private static CurrencyAndExperienceScreen OpenScreen()
		{
			var screen = (CurrencyAndExperienceScreen) Contexts.sharedInstance.uI.OpenDialog<CurrencyAndExperienceScreen>(false);
			screen.SetData();
			return screen;
		}

		private static CurrencyAndExperienceScreen GetOrOpenScreen()
		{
			CurrencyAndExperienceScreen screen = Contexts.sharedInstance.uI.GetDialog<CurrencyAndExperienceScreen>();
			return screen != null && screen.gameObject.activeSelf ? screen : OpenScreen();
		}
	}
}
