/*
 * Answers whether specific screens are currently on top of the UI. Each check requires the shared
 * UI context and its UI entity to exist. It then inspects the screen returned by
 * FindCurrentScreen, which is the top of the opened-screens stack or else the HUD.
 */
namespace Selrolor.MinisRun
{
    public static class WinScreenHelper
    {
        public static bool IsChestRevealVisible()
        {
            // Returns true only when the top screen is a ChestRevealScreen.
            if(Contexts.sharedInstance.uI != null && Contexts.sharedInstance.uI.uIEntity != null
               && Contexts.sharedInstance.uI.uIEntity != null
               && UIExtensions.FindCurrentScreen(Contexts.sharedInstance.uI) is ChestRevealScreen)
            {
                return true;
            }
            return false;
        }

        public static bool IsChestRevealDisappeared()
        {
            var currentScreen = UIExtensions.FindCurrentScreen(Contexts.sharedInstance.uI);
            // Returns true when a WinScreen or EndlessWinScreen is on top. Any other screen on
            // top, including a different popup, counts as not yet disappeared.
            if(Contexts.sharedInstance.uI != null && Contexts.sharedInstance.uI.uIEntity != null
               && Contexts.sharedInstance.uI.uIEntity != null
               && (currentScreen is WinScreen || currentScreen is EndlessWinScreen))
            {
                return true;
            }
            return false;
        }

        public static bool IsLandUnlockVisible()
        {
            if(Contexts.sharedInstance.uI != null && Contexts.sharedInstance.uI.uIEntity != null
               && Contexts.sharedInstance.uI.uIEntity != null
               && UIExtensions.FindCurrentScreen(Contexts.sharedInstance.uI) is LandUnlockedScreen)
            {
                return true;
            }
            return false;
        }

        public static bool IsLandUnlockDisappeared()
        {
            var currentScreen = UIExtensions.FindCurrentScreen(Contexts.sharedInstance.uI);
            // Uses the same test as IsChestRevealDisappeared: the land unlock counts as gone once
            // a win screen is back on top.
            if(Contexts.sharedInstance.uI != null && Contexts.sharedInstance.uI.uIEntity != null
               && Contexts.sharedInstance.uI.uIEntity != null
               && (currentScreen is WinScreen || currentScreen is EndlessWinScreen))
            {
                return true;
            }
            return false;
        }
    }
}
