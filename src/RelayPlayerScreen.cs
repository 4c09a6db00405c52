/*
 * Shows a timed offer to continue the run with a new character. Each time it becomes visible it
 * resets a countdown, shows the character art and prices the accept button by relay type. Update
 * drains the countdown in unscaled time while the screen is clickable. When it reaches zero,
 * Update raises the end-screen request and closes the dialog, while OnRelayAccepted instead raises
 * a relay request and closes. The isClosed flag ties the two paths together so the timeout fires
 * once per showing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RelayPlayerScreen : Selrolor.MinisRun.BaseScreen {
    [Header("Relay Player Screen")]
    [SerializeField] private Image characterIcon;
    [SerializeField] private Image timer;
    [SerializeField] private TextMeshProUGUI cost;
    [SerializeField] private Sprite buttonOrangeBg;
    [SerializeField] private Sprite buttonGreenBg;
    [SerializeField] private Button relayButton;
    [SerializeField] private Image buttonBg;

    /// <summary>
    /// Holds the UI prefab instance that SetChar creates when the in-game prefab has no
    /// SpriteRenderer; it is kept so the next showing can destroy it before making another.
    /// </summary>
    private RectTransform spineController;

    private RestoreSettingsBalancingDataComponent balancingData {
        get { return Contexts.sharedInstance.state.balancingDataEntity.restoreSettingsBalancingData; }
    }

    private GameEntity player {
        get { return Contexts.sharedInstance.game.playerEntity; }
    }

    private float timeSeconds;

    /// <summary>
    /// Starts true so Update cannot time out before the first SetVisible(true); set back to true on
    /// timeout so the close path runs once even if more frames pass before the dialog is gone.
    /// </summary>
    private bool isClosed = true;

    public override ScreenId Id {
        get { return ScreenId.RelayPopup; }
    }

    public override void SetVisible(bool visible) {
        base.SetVisible(visible);

        // Timer and art are refreshed on every showing, and isClosed is cleared last, after the
        // countdown has been reset to the full decision time.
        if(visible) {
            SetTimer();
            SetChar();
            SetView();
            isClosed = false;
        }
    }

    private void Update() {
        if(IsClickable) {
            timeSeconds -= Selrolor.MinisRun.GameTime.UnscaledDeltaTime;
            // Fill is remaining time over total time; with a 10 second decision time and 4 seconds
            // elapsed, the bar shows 0.6.
            timer.fillAmount = timeSeconds / balancingData.Map[RestoreSettings.RelayDecisionTime][0];
            if(timeSeconds <= 0 && !isClosed) {
                isClosed = true;
                EndWaiting();
                UIExtensions.CloseDialog(uiContext, this);
            }
        }
    }

    private void EndWaiting() {
        // The request is a new UI entity flagged isEndScreenShow and isUIAction; this class does
        // not show the end screen itself.
        var uiEntity = uiContext.CreateEntity();
        uiEntity.isEndScreenShow = true;
        uiEntity.isUIAction = true;
    }

    public void OnRelayAccepted() {
        // Taps are ignored while the screen is not clickable, so taps during transitions raise no
        // relay request.
        if(IsClickable) {
            var uiEntity = uiContext.CreateEntity();
            uiEntity.isRelayPlayerScreen = true;
            UIExtensions.CloseDialog(uiContext, this);
        }
    }

    private void SetTimer() {
        timer.fillAmount = 1f;
        timeSeconds = balancingData.Map[RestoreSettings.RelayDecisionTime][0];
    }

    private void SetChar() {
        // Removes the UI instance from the previous showing so instances do not pile up beside the
        // icon.
        if(spineController != null) {
            spineController.gameObject.SetActive(false);
            Destroy(spineController.gameObject);
        }
        var newCharId = Contexts.sharedInstance.game.playerEntity.newCharId.Id;
        var assetName = "Characters/Ingame/" + SettingsService.SettingsSO.CharSettings[newCharId].IngameAssetName;
        var prefab = Resources.Load<GameObject>(assetName);
        // A SpriteRenderer anywhere under the in-game prefab means a static sprite is enough;
        // otherwise the UI prefab is instantiated next to the icon, given the icon's anchors,
        // position and size, and the icon is hidden.
        var spriteRenderer = prefab.GetComponentInChildren<SpriteRenderer>();
        if(spriteRenderer != null) {
            characterIcon.sprite = spriteRenderer.sprite;
            characterIcon.enabled = true;
        } else {
            assetName = "Characters/UI/" + SettingsService.SettingsSO.CharSettings[newCharId].UIAssetName;
            prefab = Resources.Load<GameObject>(assetName);
            spineController = Instantiate(prefab, characterIcon.transform.parent).GetComponent<RectTransform>();
            RectTransform sourceRT = characterIcon.GetComponent<RectTransform>();
            spineController.anchorMin = sourceRT.anchorMin;
            spineController.anchorMax = sourceRT.anchorMax;
            spineController.anchoredPosition3D = sourceRT.anchoredPosition3D;
            spineController.sizeDelta = sourceRT.sizeDelta;
            characterIcon.enabled = false;
        }
    }

    private void SetView() {
        // A player with no relay type to show falls back to None, which matches no case and leaves
        // the button sprite and cost text as they were.
        RelayType type = player.hasRelayTypeToShow ? player.relayTypeToShow.type : RelayType.None;
        switch(type) {
            case RelayType.HC:
                buttonBg.sprite = buttonOrangeBg;
                // Hard and soft currency costs share the orange background and differ only by
                // inline icon and balancing key; the number is formatted with spaces between digit
                // groups.
                cost.text = "<material=\"grobold_orange_button\"><sprite name=\"InlinedIcons_0\"> " + Selrolor.MinisRun.NumbersHelper.GetNumberSplitedBySpaces(balancingData.Map[RestoreSettings.RelayHCCost][0]);
                break;
            case RelayType.SC:
                buttonBg.sprite = buttonOrangeBg;
                cost.text = "<material=\"grobold_orange_button\"><sprite name=\"InlinedIcons_1\"> " + Selrolor.MinisRun.NumbersHelper.GetNumberSplitedBySpaces(balancingData.Map[RestoreSettings.RelaySCCost][0]);
                break;
            case RelayType.Video:
                buttonBg.sprite = buttonGreenBg;
                // A video relay costs nothing, so the green background shows the localized free
                // label instead of a price.
                cost.text = "<material=\"grobold_green_button\">" + I2.Loc.ScriptLocalization.shop_free;
                break;
        }
    }
}
