/*
 * Keeps one instance alive across scene loads and turns an Escape key press into an input entity
 * marked isInput and isGoBack. Before that, it drops the press and logs an error in three cases:
 * the active screen is IngameHUD and TTCR_Tutorial.doneEndless is 0; the HUD has a dialog present
 * and a "newCharacter(Clone)" object is active; or MidenoUIGlobal.EntertheHelloween is set.
 */
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class GlobalBackButton : MonoBehaviour
  {
    private static GlobalBackButton backButtonBehaviour;

    private void Awake()
    {
      // The first instance claims the static slot and survives scene loads; later copies destroy
      // their whole GameObject.
      if ((UnityEngine.Object) GlobalBackButton.backButtonBehaviour == (UnityEngine.Object) null)
      {
        GlobalBackButton.backButtonBehaviour = this;
        UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object) this.gameObject);
      }
      else
        UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject);
    }

    private void Update()
    {
      if ((UnityEngine.Object) GlobalBackButton.backButtonBehaviour == (UnityEngine.Object) this && Input.GetKeyDown(KeyCode.Escape))
      {
        if (MidenoUtil.instance._stateContext.activeScreen.ScreenId == ScreenId.IngameHUD && TTCR_Tutorial.doneEndless == 0)
        {
          UnityEngine.Debug.LogError((object) "GlobalBackButton     ： ScreenId.IngameHUD+ TTCR_Tutorial.doneEndless == 0");
          return;
        }
        try
        {
          // If the first two checks hold and no such object exists, Find returns null, activeSelf
          // throws, and the catch below drops the press too.
          if (MidenoUtil.instance._stateContext.activeScreen.ScreenId == ScreenId.IngameHUD && MidenoDialogStateManage.Instance.IsCurrentDialogPresent() && UnityEngine.GameObject.Find("newCharacter(Clone)").activeSelf)
          {
            UnityEngine.Debug.LogError((object) "GlobalBackButton     ：activeScreen.ScreenId == ScreenId.IngameHUD+IsCurrentDialogPresent()+activeSelf");
            return;
          }
        }
        catch
        {
          UnityEngine.Debug.LogError((object) "GlobalBackButton     1：Exception");
          return;
        }
        try
        {
          if (MidenoUIGlobal.EntertheHelloween)
          {
            UnityEngine.Debug.LogError((object) "jdoe   :pree backbutton          DialogStateActiveSelf==true");
            return;
          }
        }
        catch
        {
          UnityEngine.Debug.LogError((object) "GlobalBackButton    2 ：Exception");
          return;
        }
      }
      if (!((UnityEngine.Object) GlobalBackButton.backButtonBehaviour == (UnityEngine.Object) this) || !Input.GetKeyDown(KeyCode.Escape))
        return;
      InputEntity entity = Contexts.sharedInstance.input.CreateEntity();
      entity.isInput = true;
      entity.isGoBack = true;
    }
  }
}
