using System;
using System.IO;
using Selrolor.MinisRun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace MinisRun.Tests
{
    public class ScreenTests
    {
        public ScreenTests()
        {
            Game.FreshData();
        }

        // The home scene as the start code fills it, after the splash scene has started the session.
        static ShopScreen OpenShopAtHome()
        {
            GameStart.Run();
            PlayerLoop.Tick();
            SceneManager.LoadScene("homeScreen");
            PlayerLoop.Tick();

            UIContext uiContext = Contexts.sharedInstance.uI;
            var shop = (ShopScreen)uiContext.OpenDialog<ShopScreen>();
            uiContext.RefreshScreen();
            PlayerLoop.Tick();
            return shop;
        }

        [Fact]
        public void AnOpenedShopIsVisibleWithThePricesOfTheChestsSoldInIt()
        {
            ShopScreen shop = OpenShopAtHome();

            Assert.True(shop.gameObject.activeInHierarchy);
            Assert.Equal(ScreenId.ShopScreen, Contexts.sharedInstance.state.activeScreen.ScreenId);
            // The first chest sold in the shop is the common one, for 100 coins.
            Assert.Equal("100", shop.transform.Find("Content/Chests/entryPriceTexts").GetComponent<TextMeshProUGUI>().text);
        }
    }
}
