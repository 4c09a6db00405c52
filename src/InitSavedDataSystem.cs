/*
 * Seeds the saved currency and audio settings once at startup. Coins and hard currency take their
 * starting amounts from the balancing entity's init config map, while sounds and music start on.
 */
using System.Collections.Generic;
using Entitas;

public class InitSavedDataSystem : IInitializeSystem
{
    private readonly StateContext stateContext;
    public const string coinsKey = "Coins";
    public const string gemsKey = "HardCurrency";
    public const string soundsKey = "Sounds";
    public const string musicKey = "Music";

    public InitSavedDataSystem(Contexts contexts)
    {
        stateContext = contexts.state;
    }

    public void Initialize()
    {
        LoadInitData();
    }
    
    private void LoadInitData()
    {
        stateContext.CreateIntegerData(coinsKey, GetDefaultValue(EnumSettings.InitCoins), true);
        stateContext.CreateIntegerData(gemsKey, GetDefaultValue(EnumSettings.InitHardCurrency), true);
        stateContext.CreateBoolData(soundsKey, true, true);
        stateContext.CreateBoolData(musicKey, true, true);
    }

    private int GetDefaultValue(EnumSettings settings)
    {
        Dictionary<EnumSettings, int> initConfigData = stateContext.balancingDataEntity.initConfigData.Map;
        // The dictionary indexer throws if the setting has no entry. Balancing data must therefore
        // be loaded before Initialize and must list both currency settings.
        return initConfigData[settings];
    }
}
