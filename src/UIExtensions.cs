/*
 * Extends the UI context with dialog management and resource loading. Dialogs are cached per type
 * in the UI entity's screen map and are created from "UI/Screens/<TypeName>" on first use. An
 * opened-screens list serves as a stack with the topmost dialog at index 0, and OpenDialog and
 * CloseDialog keep the state context's active and previous screen ids in step with it.
 * FindCurrentScreen reads the top screen, falling back to the HUD. The asset helpers build
 * Resources paths from settings entries and either load synchronously or hand a load request and a
 * callback to a new UI entity.
 */
using System;
using System.Linq;
using Selrolor.MinisRun;
using UnityEngine;

public static class UIExtensions
{
    /// <summary>
    /// Opens a specified dialog and tracks it on the stack if required.
    /// </summary>
    public static BaseDialog OpenDialog<T>( this UIContext context, bool trackOnStack = true ) where T : BaseDialog
    {
        // The current screen is read before opening, because moving the new dialog to the top
        // would otherwise make it its own previous screen.
        BaseDialog previousScreen = FindCurrentScreen(context);

        BaseDialog result = OpenBaseDialog<T>(context);

        // Null means that neither a cached instance nor a prefab under UI/Screens was available.
        // In that case the stack and the screen ids are left untouched.
        if (null == result)
        {
            Debug.LogError($"Dialog {typeof(T)} was not possible to open");
            return null;
        }

        // The stack keeps the topmost dialog at index 0; reopening a dialog already on the stack
        // moves it to the top instead of adding a duplicate. Untracked dialogs are shown but never
        // become the active screen, so they do not change the previous or active screen ids.
        if (trackOnStack)
        {
            context.uIEntity.openedScreens.Dialogs.Remove(result);
            // Example: with stack [Shop, Home], reopening Home makes Remove drop it and Insert
            // give [Home, Shop].
            context.uIEntity.openedScreens.Dialogs.Insert(0, result);

            if (previousScreen != null)
            {
                // When nothing was on screen before, the previous screen id keeps its old value.
                Contexts.sharedInstance.state.ReplacePreviousScreen(previousScreen.Id);
            }

            Contexts.sharedInstance.state.ReplaceActiveScreen(result.Id);
        }

        // The transition information is replaced with 0 on every open, tracked or not.
        Contexts.sharedInstance.state.sessionEntity.ReplaceTransitionInformation(0.0f);
        return result;
    }

    /// <summary>
    /// Gets the dialog.
    /// </summary>
    public static T GetDialog<T>( this UIContext context ) where T : BaseDialog
    {
        // Returns null when the UI entity or its screen map is missing, or when no instance has
        // been created for T yet.
        if (context != null && context.uIEntity != null)
        {
            if (context.uIEntity.hasScreenMap && context.uIEntity.screenMap.ScreenMap != null)
            {
                var screenMap = context.uIEntity.screenMap.ScreenMap;
                var screenObj = screenMap.ContainsKey(typeof(T)) ? screenMap[typeof(T)] : null;
                if (screenObj != null)
                {
                    // The map stores GameObjects, so the component of the requested type is
                    // fetched from the stored object.
                    return screenObj.GetComponent<T>();
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Hides the dialog, pops it from the stack and moves the active screen id to whatever is now
    /// on top. Example: with stack [Popup, Home], closing Popup records Popup as the previous
    /// screen and makes Home active. With an empty stack, the HUD becomes active if one is present.
    /// </summary>
    public static void CloseDialog(this UIContext context, BaseDialog dialog)
    {
        dialog.SetVisible(false);

        if (context.uIEntity != null && context.uIEntity.hasOpenedScreens && context.uIEntity.openedScreens.Dialogs != null)
        {
            // The previous screen id only changes when the dialog really was on the stack. Closing
            // an untracked dialog just hides it.
            if (context.uIEntity.openedScreens.Dialogs.Remove(dialog))
            {
                Contexts.sharedInstance.state.ReplacePreviousScreen(dialog.Id);
            }
        }

        BaseDialog currentScreen = FindCurrentScreen(context);
        
        // If neither a stack entry nor a HUD exists, the active screen id keeps its last value.
        if (currentScreen != null)
        {
            if (!Contexts.sharedInstance.state.activeScreen.ScreenId.Equals(currentScreen.Id))
            {
                Contexts.sharedInstance.state.ReplaceActiveScreen(currentScreen.Id);
            }
        }
    }

    public static void CloseDialog(this UIContext context, ScreenId screenId)
    {
        // Only dialogs on the stack are found by id, so an untracked dialog with this id is not
        // closed here.
        var dialogToClose = context.uIEntity.openedScreens.Dialogs.FirstOrDefault(x => x.Id == screenId);
        if (dialogToClose != null)
        {
            CloseDialog(context, dialogToClose);
        }
    }

    /// <summary>
    /// Any non-empty stack wins over the HUD. The HUD is returned only when the stack is empty or
    /// missing, and null is returned when neither exists.
    /// </summary>
    public static BaseDialog FindCurrentScreen(this UIContext context)
    {
        BaseDialog screen = null;
        if (context.uIEntity != null && context.uIEntity.hasHUD && context.uIEntity.hUD.hud != null)
        {
            screen = context.uIEntity.hUD.hud;
        }

        if (context.uIEntity != null && context.uIEntity.hasOpenedScreens && context.uIEntity.openedScreens.Dialogs != null && context.uIEntity.openedScreens.Dialogs.Count > 0)
        {
            screen = context.uIEntity.openedScreens.Dialogs[0];
        }


        return screen;
    }
    
    public static void RefreshScreen(this UIContext context)
    {
        // Only a flag entity is created here; the refresh itself is not performed by this method.
        UIEntity entity = context.CreateEntity();
        entity.isRefreshScreen = true;
    }


    /// <summary>
    /// The async loaders share one pattern: start Resources.LoadAsync, then store the request with
    /// a callback on a new UI entity. The callback receives the loaded asset cast to RectTransform,
    /// which is null when nothing loaded at that path or the asset is not a RectTransform.
    /// </summary>
    public static void GetRacoonUIAssetAsync(this UIContext context, Action<RectTransform> callback)
    {
        string resources = "Characters/UI/UIRaccoon";
        var loadRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(loadRequest, ()=>{ callback(loadRequest.asset as RectTransform); });
    }

    public static RectTransform GetCharacterUIAsset(this UIContext context, int charId)
    {
        // The synchronous loaders return null when no RectTransform exists at the built path. The
        // charId indexes CharSettings directly.
        string resources = "Characters/UI/"+SettingsService.SettingsSO.CharSettings[charId].UIAssetName;
        RectTransform result = Resources.Load<RectTransform>(resources);
        return result;
    }


    public static void GetCharacterUIAssetAsync(this UIContext context, int charId, Action<RectTransform> callback)
    {
        string resources = "Characters/UI/"+SettingsService.SettingsSO.CharSettings[charId].UIAssetName;
        var loadRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(loadRequest, ()=>{ callback(loadRequest.asset as RectTransform); });
    }

    public static RectTransform GetCharacterCardUIAsset(this UIContext context, int charId)
    {
        // Card assets live under a Cards subfolder and use the separate card asset name.
        string resources = "Characters/UI/Cards/"+SettingsService.SettingsSO.CharSettings[charId].UICardAssetName;
        RectTransform result = Resources.Load<RectTransform>(resources);
        return result;
    }

    public static void GetCharacterPremiumUIAssetAsync(this UIContext context, int charId, Action<RectTransform> callback)
    {
        // Premium paths use the asset name nested under the character's Premium setting.
        string resources = "Characters/UI/Premiums/"+SettingsService.SettingsSO.CharSettings[charId].Premium.AssetName;
        var loadRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(loadRequest, ()=>{ callback(loadRequest.asset as RectTransform); });
    }

    public static void GetCompanionPremiumUIAssetAsync(this UIContext context, int compId, Action<RectTransform> callback)
    {
        string resources = "Companions/UI/Premiums/"+SettingsService.SettingsSO.CompanionSettings[compId].UIPremiumAssetName;
        var loadRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(loadRequest, ()=>{ callback(loadRequest.asset as RectTransform); });
    }
    
    public static void GetSpecialOfferUIAssetAsync(this UIContext context, string assetName, Action<RectTransform> callback)
    {
        // The given name is used as the full Resources path, with no folder prefix.
        string resources = assetName;
        var loadRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(loadRequest, ()=>{ callback(loadRequest.asset as RectTransform); });
    }
    
    public static RectTransform GetCompanionUIAsset(this UIContext context, int compId)
    {
        string resources = "Companions/UI/"+SettingsService.SettingsSO.CompanionSettings[compId].UIAssetName;
        RectTransform result = Resources.Load<RectTransform>(resources);
        return result;
    }

    public static void GetCompanionUIAssetAsync(this UIContext context, int compId, Action<RectTransform> callback)
    {
        string resources = "Companions/UI/"+SettingsService.SettingsSO.CompanionSettings[compId].UIAssetName;
        var loadRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(loadRequest, ()=>{ callback(loadRequest.asset as RectTransform); });
    }

    public static void GetCompanionUIAssetAsync(this UIContext context, int compId, Action<RectTransform, UnityEngine.Events.UnityAction> callback, UnityEngine.Events.UnityAction action)
    {
        string resources = "Companions/UI/"+SettingsService.SettingsSO.CompanionSettings[compId].UIAssetName;
        var assetRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        // This overload creates its entity on the shared UI context instead of the passed-in one.
        // It passes the extra action through to the callback unchanged.
        var entity = Contexts.sharedInstance.uI.CreateEntity();
        entity.AddAsyncRequest(assetRequest, ()=>{ callback(assetRequest.asset as RectTransform, action); });
    }

    public static RectTransform GetCompanionCardUIAsset(this UIContext context, int compId)
    {
        string resources = "Companions/UI/Cards/"+SettingsService.SettingsSO.CompanionSettings[compId].UICardAssetName;
        RectTransform result = Resources.Load<RectTransform>(resources);
        return result;
    }
    
    public static void GetLandPreviewUIAssetAsync(this UIContext context, Land land, Action<RectTransform> callback)
    {
        // The land indexes the lands settings to pick the preview prefab name under LandsPreviews.
        string resources = "LandsPreviews/" + SettingsService.GetSetting<Selrolor.MinisRun.LandsSettingsSO>().Settings[land].previewPrefabName;
        var assetRequest = (ResourceRequest)Resources.LoadAsync<RectTransform>(resources);
        var entity = context.CreateEntity();
        entity.AddAsyncRequest(assetRequest, ()=>{ callback(assetRequest.asset as RectTransform); });
    }

    ///<summary>
    /// Opens a dialog GameObject, creating it from resources if it does not exist yet.
    ///</summary>
    private static BaseDialog OpenBaseDialog<T>( this UIContext context ) where T : BaseDialog
    {
        // Reuses the cached instance for T when one exists, so a dialog is instantiated only the
        // first time it is opened.
        BaseDialog screen = (BaseDialog) GetDialog<T>(context);

        if (screen == null)
        {
            screen = CreateDialogFromResources<T>(context);
            if (screen == null)
            {
                Debug.LogError("No Dialog found " + typeof(T));
                return null;
            }
        }

        
        // Visibility is turned on before reordering. SetAsLastSibling then draws the dialog above
        // its siblings under the screen root.
        screen.SetVisible(true);
        screen.transform.SetAsLastSibling();



        return screen;
    }

    private static BaseDialog CreateDialogFromResources<T>( this UIContext context ) where T : BaseDialog
    {
        // The prefab is loaded from UI/Screens by the type name, so the asset name must match the
        // class name. The loaded object is the component of type T.
        var resource = Resources.Load("UI/Screens/" + typeof(T).Name, typeof(T)) as T;
        // The prefab, the screen map, its root and its dictionary must all exist. Otherwise null
        // is returned, and OpenBaseDialog logs the error.
        if (resource != null && context.uIEntity != null && context.uIEntity.hasScreenMap && context.uIEntity.screenMap.Root != null && context.uIEntity.screenMap.ScreenMap != null)
        {
            T newScreen = UnityEngine.Object.Instantiate(resource, context.uIEntity.screenMap.Root.transform);
            if (null != newScreen)
            {
                RectTransform rectT = newScreen.GetComponent<RectTransform>();
                // The instance is registered in the map before layout, so later GetDialog calls
                // find this same instance.
                context.uIEntity.screenMap.ScreenMap.Add(typeof(T), newScreen.GetGameObject());
                rectT.localScale = Vector3.one;
                // Anchors from 0 to 1, with zero size delta and zero position, stretch the dialog
                // to fill the root exactly.
                rectT.anchorMin  = Vector2.zero;
                rectT.anchorMax  = Vector2.one;
                rectT.anchoredPosition3D = Vector3.zero;
                rectT.sizeDelta = Vector2.zero;
                // The dialog is left inactive here; OpenBaseDialog makes it visible right after
                // creation.
                newScreen.GetGameObject().SetActive(false);
            }

            return newScreen;
        }

        return null;
    }

    /// <summary>
    /// Maps a screen id to its dialog type and delegates to the generic OpenDialog with the same
    /// tracking flag. Some ids and types differ in name: for example, PausePopup opens PauseScreen
    /// and RestorePlayerPopup opens RestorePlayerScreen.
    /// </summary>
    public static BaseDialog OpenDialog(this UIContext context, ScreenId screenId, bool trackOnStack = true)
    {
        BaseDialog result = null;
        switch ( screenId )
        {
            case ScreenId.HomeScreen:
                result = context.OpenDialog<HomeScreen>(trackOnStack);
                break;

            case ScreenId.ShopScreen:
                result = context.OpenDialog<ShopScreen>(trackOnStack);
                break;

            case ScreenId.CharSelectScreen:
                result = context.OpenDialog<CharSelectScreen>(trackOnStack);
                break;
            case ScreenId.CompSelectScreen:
                result = context.OpenDialog<CompSelectScreen>(trackOnStack);
                break;
            case ScreenId.WinScreen:
                result = context.OpenDialog<WinScreen>(trackOnStack);
                break;
            
            case ScreenId.FailScreen:
                result = context.OpenDialog<FailScreen>(trackOnStack);
                break;
            
            case ScreenId.RestorePlayerPopup:
                result = context.OpenDialog<RestorePlayerScreen>(trackOnStack);
                break;

                case ScreenId.ExplanationPopup:
                result = context.OpenDialog<ExplanationPopup>(trackOnStack);
                break;

                case ScreenId.ChestRevealScreen:
                result = context.OpenDialog<ChestRevealScreen>(trackOnStack);
                break;

                case ScreenId.AbilityPopup:
                result = context.OpenDialog<AbilityPopup>(trackOnStack);
                break;

                case ScreenId.SplashScreen:
                result = context.OpenDialog<SplashScreen>(trackOnStack);
                break;

                case ScreenId.SettingsScreen:
                result = context.OpenDialog<SettingsScreen>(trackOnStack);
                break;

                case ScreenId.MissionDetailsPopup:
                result = context.OpenDialog<MissionDetailsPopup>(trackOnStack);
                break;
                
            case ScreenId.DailyMissionScreen:
                result = context.OpenDialog<DailyMissionsScreen>(trackOnStack);
                break;
                
            case ScreenId.IngameHUD:
                result = context.OpenDialog<IngameHUD>(trackOnStack);
                break;
                
            case ScreenId.PausePopup:
                result = context.OpenDialog<PauseScreen>(trackOnStack);
                break;
            
            case ScreenId.PrivacyAndLegacyPopup:
                result = context.OpenDialog<PrivacyAndLegalPopup>(trackOnStack);
                break;
            
            case ScreenId.EPrivacyPopup:
                result = context.OpenDialog<EPrivacyPopup>(trackOnStack);
                break;
            
            case ScreenId.RateMePopup:
                result = context.OpenDialog<RateMePopup>(trackOnStack);
                break;
            
            case ScreenId.AgeGateScreen:
                result = context.OpenDialog<AgeGateScreen>(trackOnStack);
                break;
            
            case ScreenId.GenderGateScreen:
                result = context.OpenDialog<GenderGateScreen>(trackOnStack);
                break;

            case ScreenId.CountryCodesPopup:
                result = context.OpenDialog<CountryCodesPopup>(trackOnStack);
                break;
            
            case ScreenId.RestoreScreen:
                result = context.OpenDialog<RestoreScreen>(trackOnStack);
                break;
            
            case ScreenId.LoadingSpinnerPopup:
                result = context.OpenDialog<LoadingSpinnerPopup>(trackOnStack);
                break;

            case ScreenId.GiveUpConfirmationPopup:
                result = context.OpenDialog<GiveUpConfirmationPopup>(trackOnStack);
                break;
            
            case ScreenId.GDPRSelectionScreen:
                result = context.OpenDialog<GDPRSelectionScreen>(trackOnStack);
                break;

            case ScreenId.GDPRProvidersSelectionScreen:
                result = context.OpenDialog<GDPRProvidersSelectionScreen>(trackOnStack);
                break;
            
            case ScreenId.EndlessWinScreen:
                result = context.OpenDialog<EndlessWinScreen>(trackOnStack);
                break;
            
            case ScreenId.QuitPopup:
                result = context.OpenDialog<QuitPopup>(trackOnStack);
                break;
            
            case ScreenId.StartGameImmediatellyScreen:
                result = context.OpenDialog<StartGameImmediatellyScreen>(trackOnStack);
                break;
            case ScreenId.HomeImmediatellyScreen:
                result = context.OpenDialog<HomeImmediatellyScreen>(trackOnStack);
                break;

            default:
                // Ids without a case here throw instead of returning null.
                throw new System.ArgumentOutOfRangeException(nameof(screenId), screenId, null);
            
        }

        return result;
    }
}
