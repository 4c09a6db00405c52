/*
 * Links a refresh request to SetupDialogSystem. This system gives the request entity a Setup
 * naming the screen and sets every request flag. The data provider systems triggered by Setup then
 * add their responses, and SetupDialogSystem passes the entity to the screen and destroys it.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Turns a refresh request into a setup of the current screen (the top dialog, else the HUD)
    /// that asks for every kind of data; the screen's SetData picks what it shows. It has to run
    /// before the data provider systems.
    /// </summary>
    public class RefreshScreenSystem : ReactiveSystem<UIEntity> {
        private readonly UIContext uiContext;

        public RefreshScreenSystem(Contexts contexts) : base(contexts.uI) {
            uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.RefreshScreen);
        }

        protected override bool Filter(UIEntity entity) {
            // An entity that already holds a setup has been handled, and adding Setup a second
            // time would throw.
            return entity.isRefreshScreen && !entity.hasSetup;
        }

        protected override void Execute(List<UIEntity> entities) {
            // Looked up once for the whole batch, so every pending refresh targets the same
            // screen.
            BaseDialog currentScreen = uiContext.FindCurrentScreen();
            foreach (UIEntity entity in entities) {
                // With no screen to fill, the request is destroyed rather than kept for later.
                if (currentScreen == null) {
                    entity.isDestroyed = true;
                    continue;
                }

                // The providers collect the entity when Setup is added but read the request flags
                // in their own Execute. Setting the flags after Setup therefore still reaches
                // them, as long as this system runs first.
                entity.AddSetup(currentScreen);
                entity.isUITotalStarsRequest = true;
                entity.isUITotalCoinsRequest = true;
                entity.isUITotalGemsRequest = true;
                entity.isUIHighScoreRequest = true;
                entity.isUICharListRequest = true;
                entity.isUICharSelectedRequest = true;
                entity.isUICompanionListRequest = true;
                entity.isUICompSelectedRequest = true;
                entity.isUIChestListRequest = true;
                entity.isUIFreeChestRequest = true;
                entity.isUIMissionListRequest = true;
                entity.isUIChapterListRequest = true;
                entity.isUILastSelectedMissionRequest = true;
                entity.isUIUnlockedMissionRequest = true;
                entity.isUINewMissionUnlockedRequest = true;
                entity.isUIShopIAPsListRequest = true;
                entity.isUIShopSoftCurrencyPacksRequest = true;
                entity.isUIPlayerProgressionStateRequest = true;
                entity.isUICurrentDailyMissionsRequest = true;
                entity.isUINewCharactersUnlockedRequest = true;
                entity.isUINewCompanionUnlockedRequest = true;
                entity.isUIIapUserDataRequest = true;
                entity.isUIWinScreenCharactersequest = true;
                entity.isUITropgyProgressionStateRequest = true;
                entity.isUITrophyProgressionListRequest = true;
                entity.isUISpecialOffersRequest = true;
            }
        }
    }
}
