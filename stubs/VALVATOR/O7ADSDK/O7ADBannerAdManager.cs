// Plain stand-in of the VALVATOR ads SDK (written from the callers in src/): the banner; it keeps which screen's banner shows and whether it is hidden or paused, and prints one line when that changes.
namespace VALVATOR.O7ADSDK
{
    public class O7ADBannerAdManager
    {
        // The screen id the game passes to take the banner away.
        const string NoScreen = "Undefined";

        string screenId = NoScreen;
        bool loaded;
        bool hidden;
        bool paused;
        bool autohideOnPause;

        public void LoadBannerAd()
        {
            loaded = true;
        }

        public void SwitchBanner(string screenId)
        {
            this.screenId = screenId;
            if (screenId != NoScreen)
                loaded = true;
            Report();
        }

        public void ShowBanner()
        {
            hidden = false;
            Report();
        }

        public void HideBanner()
        {
            hidden = true;
            Report();
        }

        public void PauseBanner()
        {
            paused = true;
            Report();
        }

        public void ResumeBanner()
        {
            paused = false;
            Report();
        }

        public void SetAutohideBannersOnPause(bool autohide)
        {
            autohideOnPause = autohide;
            Report();
        }

        void Report()
        {
            bool showing = loaded && screenId != NoScreen && !hidden && !(paused && autohideOnPause);
            VALVATORRunner.Print(showing ? "banner on " + screenId : "no banner");
        }
    }
}
