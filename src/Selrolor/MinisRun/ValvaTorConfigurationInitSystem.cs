using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Reads the remote item configuration once at startup and stores it on the ValvaTor entity as
    /// override config items.
    /// </summary>
    public class ValvaTorConfigurationInitSystem : IInitializeSystem
    {
        readonly StateContext stateContext;
    
        private VALVATORDataManager manager;
    
        public ValvaTorConfigurationInitSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }
    
        public void Initialize()
        {
            // Does nothing when there is no ValvaTor entity or it has no data manager.
            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorDataManager)
            {
                // Leaves config items already on the entity untouched, so only the first load sets
                // them.
                if (!stateContext.valvaTorEntity.hasValvaTorConfigItems)
                {
                    manager = stateContext.valvaTorEntity.valvaTorDataManager.Manager;

                    var configsString = manager.GetCDNItemsConfiguration();
                
                    // An empty or null string still stores an empty config, so the update system
                    // sees ValvaTorConfigItems added.
                    if (string.IsNullOrEmpty(configsString))
                    {
                        var configItems = new BalancingDataOverrideConfig();
                        stateContext.valvaTorEntity.ReplaceValvaTorConfigItems(configItems);
                    }else
                    {
                        try
                        {   
                            var configItems = new BalancingDataOverrideConfig();
                            // The string is parsed as an array of CDNConfigItem entries through
                            // JsonHelper.
                            var parsedConfigs = JsonHelper.FromJson<BalancingDataOverrideConfig.CDNConfigItem>(configsString);
                            configItems.ConfigItems = parsedConfigs;
                            configItems.DownloadData();
                        }
                        catch (System.Exception e)
                        {
                            if (VALVATORBase.VALVATOR_LOG)
                            {
                                if (!string.IsNullOrEmpty(configsString))
                                {
                                    Debug.LogWarning("[VALVATOR] CDN items=" + configsString);                                
                                }
                                Debug.LogWarning("[VALVATOR] no CDN items changes: " + e.Message);
                            }
                        }
                    }
                }
            }
        }
    }
}
