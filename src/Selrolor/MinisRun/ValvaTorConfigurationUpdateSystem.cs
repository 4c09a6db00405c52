/*
 * Merges the remote item config and the extended app config held on the ValvaTor entity into the
 * balancing override config, then applies it and raises an OverrideBalancingConfiguration event.
 * The init systems store those configs with Replace, which adds them the first time and fires this
 * collector. The balancing entity's own override config arriving also fires it, so configs that
 * arrived before the balancing entity existed are still merged once it does.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class ValvaTorConfigurationUpdateSystem : ReactiveSystem<StateEntity>
    {
        readonly StateContext stateContext;
    
        public ValvaTorConfigurationUpdateSystem(Contexts contexts) : base(contexts.state)
        {
            stateContext = contexts.state;
        }
    
        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(
                StateMatcher.ValvaTorConfigItems.Added(),
                StateMatcher.BalancingDataOverrideConfig.Added(),
                StateMatcher.ValvaTorExtConfig.Added()
            );
        }
        protected override bool Filter(StateEntity entity)
        {
            return stateContext.balancingDataEntity != null && stateContext.balancingDataEntity.hasBalancingDataOverrideConfig;
        }
    
        /// <summary>
        /// The collected entities are ignored: each run merges whatever both sources hold now,
        /// items before ext config. So when the ext config arrives after the items, the items are
        /// combined again on that second run.
        /// </summary>
        protected override void Execute(List<StateEntity> entities)
        {
            var configLoaded = false;
            
            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorConfigItems)
            {
                configLoaded = true;
                stateContext.balancingDataEntity.balancingDataOverrideConfig.Data.CombineConfigurations((
                    stateContext.valvaTorEntity.valvaTorConfigItems.Data));
                if (VALVATOR.VALVATORBase.VALVATOR_LOG)
                {
                    UnityEngine.Debug.Log("CDN Items: Configurations combined");                    
                }
            }
            
            if (stateContext.valvaTorEntity != null && stateContext.valvaTorEntity.hasValvaTorExtConfig)
            {
                configLoaded = true;
                stateContext.balancingDataEntity.balancingDataOverrideConfig.Data.CombineConfigurations((
                    stateContext.valvaTorEntity.valvaTorExtConfig.Data));
                if (VALVATOR.VALVATORBase.VALVATOR_LOG)
                {
                    UnityEngine.Debug.Log("EXT: Configurations combined");                    
                }
            }
            
            // Applying and the event happen only if at least one source was merged, so a trigger
            // from the balancing entity alone, with no ValvaTor configs yet, does nothing.
            if (configLoaded)
            {
                stateContext.balancingDataEntity.balancingDataOverrideConfig.Data.OverrideBalancingData();
                if (VALVATOR.VALVATORBase.VALVATOR_LOG)
                {
                    UnityEngine.Debug.Log("Balancing Data Override");                    
                }

                var overrideBalancingConfigurationEvent = stateContext.CreateEntity();
                overrideBalancingConfigurationEvent.isOverrideBalancingConfiguration = true;
            }
        }
    }
}
