/*
 * Routes home screen presses, each arriving as a UI entity with a HomeScreen component, to dialogs
 * or scene changes. Filter accepts every collected entity, and Execute checks the request flags in
 * a fixed order, so only the first flag present is acted on. Shop and settings open dialogs in
 * place, while character, land collection and compSelect create a ChangeScene entity naming the
 * target scene. Every entity is marked destroyed, including one with no matching flag.
 */
using System.Collections.Generic;
using Entitas;
using Renrebex.LogAnalytics.Settings;

namespace Selrolor.MinisRun
{
    public class HomeScreenInputSystem : ReactiveSystem<UIEntity>
	{
        private readonly UIContext uiContext;

        public HomeScreenInputSystem(Contexts contexts) : base(contexts.uI)
		{
            uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.HomeScreen); 
		}

		protected override bool Filter(UIEntity entity)
		{
			return true;
		}

		protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                // Order matters: an entity carrying UIOpenShop and another flag only opens the
                // shop.
                if (e.hasUIOpenShop)
                {
                    OpenShopScreen(e.uIOpenShop.EntryPoint);
                }
                else if (e.isUIOpenCharSelection)
                {
                    OpenCharSelectScreen();
                }
                else if (e.isUIOpenLevelCollection)
                {
                    OpenLevelCollectionScreen();
                }
                else if (e.isUIOpenPvE)
                {
                    OpenPvEScreen();
                }
                else if (e.isUIOpenSettings)
                {
                    OpenSettingsScreen();
                }
                else if(e.isUIOpenCompSelection)
                {
                    OpenCompSelectScreen();
                }
				e.isDestroyed = true;
            }
        }

        private void OpenShopScreen(ShopGroupType entryPoint)
        {
            ShopScreen shopScreen = (ShopScreen)uiContext.OpenDialog<ShopScreen>();
            shopScreen.ShopEntryPoint = entryPoint;
            uiContext.RefreshScreen();
        }

        private void OpenCharSelectScreen()
        {
            // A scene switch is requested by creating a new UI entity with the scene name and
            // false, not by loading the scene here.
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.AddChangeScene("charSelect", false);
        }

        private void OpenLevelCollectionScreen()
        {
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.AddChangeScene("landsCollection", false);
        }
        private void OpenCompSelectScreen()
        {
            UIEntity uiEntity = uiContext.CreateEntity();
            uiEntity.AddChangeScene("compSelect", false);
        }

        private void OpenPvEScreen()
        {

        }

        private void OpenSettingsScreen()
        {
            uiContext.OpenDialog<SettingsScreen>();
            uiContext.RefreshScreen();
        }

    }
}
