/*
 * Opens the shop dialog for UI action entities that carry a UIOpenShop request. Each request
 * passes its entry point to OpenChestShopScreen and is then marked destroyed, so it is handled
 * only once.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DisplayChestShopSystem : ReactiveSystem<UIEntity>
	{
		private readonly UIContext uiContext;
		
		public DisplayChestShopSystem(Contexts contexts) : base(contexts.uI)
		{
			uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.hasUIOpenShop;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
			    OpenChestShopScreen(e.uIOpenShop.EntryPoint);
			    e.isDestroyed = true;
			}
		}

        void OpenChestShopScreen(ShopGroupType groupType)
        {
            ShopScreen shopScreen = (ShopScreen)uiContext.OpenDialog<ShopScreen>();
            // The entry point is set on the opened dialog before RefreshScreen runs, the same
            // sequence HomeScreenInputSystem uses for its shop request.
            shopScreen.ShopEntryPoint = groupType;
            uiContext.RefreshScreen();
        }
    }
}
