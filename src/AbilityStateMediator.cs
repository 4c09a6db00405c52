/*
 * Keeps an ability widget in step with the game: an ability change puts the ability's sprite on
 * both the state and filling images, and a charge change sets the filling image's fill. Setup
 * finds both images by name, then registers this object as both listeners on a new game entity.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using logicetc.Entitas.Unity.EntityViewGeneration.Components;
using Selrolor.MinisRun;

public class AbilityStateMediator : BaseUI, IAbilityChangedListener, IAbilityStateChangedListener
{
    private Image _stateImage;
    private Image _fillingImage;

    protected override void Setup()
    {
        _stateImage = this.GetUIComponent<Image>("StateImage");
        _fillingImage = this.GetUIComponent<Image>("FillingImage");

        var entity = Contexts.sharedInstance.game.CreateEntity();
        entity.AddAbilityChangedListener(this);
        entity.AddAbilityStateChangedListener(this);
    }

    public void OnAbilityChanged(string abilityAssetName)
    {
        var sprite = SettingsService.GetSetting<AbilityAssetsSettings>().GetSprite(abilityAssetName);
        _stateImage.sprite = sprite;
        _fillingImage.sprite = sprite;
    }

    public void OnAbilityStateChanged(float percentCharged)
    {
        // While inactive in the hierarchy the fill is left as it was, so a reactivated widget
        // shows its old fill until the next charge update.
        if (gameObject.activeInHierarchy)
        {
            _fillingImage.fillAmount = percentCharged;
        }
    }
}
