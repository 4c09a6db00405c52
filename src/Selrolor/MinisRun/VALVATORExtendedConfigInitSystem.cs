using System;
using Entitas;
using VALVATOR;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Reads the app configuration once at startup and stores it on the ValvaTor entity as the
    /// extended config.
    /// </summary>
    public class VALVATORExtendedConfigInitSystem : IInitializeSystem
    {
        readonly StateContext stateContext;

        private VALVATORDataManager manager;

        public VALVATORExtendedConfigInitSystem(Contexts contexts)
        {
            stateContext = contexts.state;
        }

        public void Initialize()
        {
            // Does nothing when there is no ValvaTor entity or it has no data manager.
            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorDataManager)
            {
                // An existing extended config is kept, so the read happens only once.
                if (!stateContext.valvaTorEntity.hasValvaTorExtConfig)
                {
                    manager = stateContext.valvaTorEntity.valvaTorDataManager.Manager;

                    var configString = manager.GetAppConfiguration();
                
                    
                    // An empty string still stores an empty config, which triggers the update
                    // system's ValvaTorExtConfig collector.
                    if (string.IsNullOrEmpty(configString))
                    {
                        var extConfigEvent = new BalancingDataOverrideConfig();
                        stateContext.valvaTorEntity.ReplaceValvaTorExtConfig(extConfigEvent);
                    }else
                    {
                        try
                        {

                            var extConfigEvent = new BalancingDataOverrideConfig();
                            // Parsed with JsonUtility into a single ExtConfigFile object.
                            var parsedConfig = JsonUtility.FromJson<BalancingDataOverrideConfig.ExtConfigFile>(configString);
                        
                            extConfigEvent.ExtConfig = parsedConfig;

                            stateContext.valvaTorEntity.ReplaceValvaTorExtConfig(extConfigEvent);
                        }
                        catch (Exception e)
                        {
                            if (VALVATORBase.VALVATOR_LOG)
                            {
                                if (!string.IsNullOrEmpty(configString))
                                {
                                    Debug.LogWarning("[VALVATOR] ext config=" + configString);                                
                                }
                                Debug.LogWarning("[VALVATOR] no ext configuration changes: " + e.Message);
                            }
                        }
                    }
                }
            }
        }
    }
}
