using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class SettingsFooterInputSystem : ReactiveSystem<UIEntity>
	{
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;


        public SettingsFooterInputSystem(Contexts contexts) : base(contexts.uI)
		{
            stateContext = contexts.state;
            uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
            return entity.hasUISettingsFooterPress;
        }

		protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                // Link types are compared with Equals one at a time; any other link type only
                // leads to the request being destroyed.
                if(e.uISettingsFooterPress.LinkType.Equals(SettingsFooter.SettingsFooterHyperlink.App_Name))
                {
                    UIEntity uiEntityEntity = uiContext.CreateEntity();
                    // The new entity carries only the isDisplayUDID flag.
                    uiEntityEntity.isDisplayUDID = true;
                }
                else if (e.uISettingsFooterPress.LinkType.Equals(SettingsFooter.SettingsFooterHyperlink.Outfit_Copyright))
                {
                    stateContext.CreateEntity().AddOpenUrl(stateContext.balancingDataEntity.privacyAndLegacyBalancingData.Data.Renrebexhome);
                }
                else if (e.uISettingsFooterPress.LinkType.Equals(SettingsFooter.SettingsFooterHyperlink.Others_Copyright))
                {
                    stateContext.CreateEntity().AddOpenUrl(stateContext.balancingDataEntity.privacyAndLegacyBalancingData.Data.Otherscopyright);
                }
                e.isDestroyed = true;
            }
        }

    }
}
