namespace Selrolor.MinisRun
{
    /// <summary>
    /// Views of the game entities and the data and refreshes of the screens, so it belongs in
    /// every scene. The land variant of an asset is chosen before a view is taken from the pool;
    /// the low-performance check sees the reset flag before the reset clears it; a selection
    /// screen's refresh asks for its card before the providers answer; the views of
    /// destroyed entities are released last, before the entities themselves are destroyed.
    /// </summary>
    public class ViewSystems : Feature
    {
        public ViewSystems(Contexts contexts) : base("View Systems")
        {
            Add(new ReplaceLandAssetSystem(contexts));
            Add(new AddPoolableViewSystem(contexts));
            Add(new AddViewSystem(contexts));
            Add(new PoolOnSpawnSystem(contexts));
            Add(new PooledViewPerformanceOptimizationSystem(contexts));
            Add(new ResetPoolableViewSystem(contexts));
            Add(new SetViewPositionSystem(contexts));
            Add(new MovePositionSystem(contexts));
            Add(new ResetCharacterMaterialSystem(contexts));
            Add(new ClearPoolViewSystem(contexts));

            Add(new RefreshCharacterSelectionSystem(contexts));
            Add(new RefreshCompanionSelectionSystem(contexts));

            Add(new ChapterListDataProviderSystem(contexts));
            Add(new CharListDataProviderSystem(contexts));
            Add(new CharSelectedDataProviderSystem(contexts));
            Add(new CharSingleDataProviderSystem(contexts));
            Add(new CompListDataProviderSystem(contexts));
            Add(new CompSelectedDataProviderSystem(contexts));
            Add(new CompSingleDataProviderSystem(contexts));
            Add(new ChestListDataProviderSystem(contexts));
            Add(new ChestRewardDataProvider(contexts));
            Add(new FreeChestDataProviderSystem(contexts));
            Add(new ShopIAPsListDataProviderSystem(contexts));
            Add(new ShopSoftCurrencyPacksDataProviderSystem(contexts));
            Add(new DailyMissionsDataProviderSystem(contexts));
            Add(new HighScoreDataProviderSystem(contexts));
            Add(new SpecialOffersDataProviderSystem(contexts));
            Add(new TotalCurrencyDataProviderSystem(contexts));
            Add(new TrophyProgressionListDataProviderSystem(contexts));
            Add(new TrophyProgressionStateDataProviderSystem(contexts));
            Add(new WinScreenCharactersDataProviderSystem(contexts));

            Add(new DisplayAbilityDescriptionSystem(contexts));
            Add(new DisplayChestShopSystem(contexts));
            Add(new DisplayCurrencyUpdateAnimSystem(contexts));
            Add(new DisplayDailyMissionSystem(contexts));
            Add(new DisplayExplanationSystem(contexts));
            Add(new DisplayMissionDetailsSystem(contexts));
            Add(new DisplayTransactionConfirmationSystem(contexts));
            Add(new SpecialOffersActivateSystem(contexts));

            Add(new RefreshCoinsCounterSystem(contexts));
            Add(new RefreshHardCurrencyCounterSystem(contexts));
            Add(new RefreshFreeChestSystem(contexts));
            Add(new RefreshMusicComponentsSystem(contexts));
            Add(new RefreshSoundComponentsSystem(contexts));
            Add(new RefreshUDIDDisplaySystem(contexts));
            Add(new RefreshScoreSystem(contexts));
            Add(new RefreshCoinsSystem(contexts));
            Add(new ValvaTorAdTrackingRefreshSystem(contexts));
            Add(new FlyingElementEffectSystem(contexts));
            Add(new FlyingChestResultsSystem(contexts));

            Add(new RemovePooledViewSystem(contexts));
            Add(new RemoveViewSystem(contexts));
        }
    }
}
