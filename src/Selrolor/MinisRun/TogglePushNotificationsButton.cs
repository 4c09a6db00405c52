/*
 * Push-notification toggle. Start registers for status callbacks and reads the
 * "PushNotificationEnabled" state, a press raises a toggle input entity, and each status callback
 * redraws the images.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class TogglePushNotificationsButton : MonoBehaviour, IO7SdkPushNotificationStatusListener
  {
    [SerializeField]
    private List<ToggleImageData> imageData;

    private void Start()
    {
      Contexts.sharedInstance.uI.CreateEntity().AddValvaTorPushNotificationStatusListener((IO7SdkPushNotificationStatusListener) this);
      HashSet<StateEntity> entitiesWithName = Contexts.sharedInstance.state.GetEntitiesWithName("PushNotificationEnabled");
      // With no such state entity, notifications count as enabled.
      this.SetButtonState(entitiesWithName.Count <= 0 || entitiesWithName.SingleEntity<StateEntity>().boolean.Value);
    }

    /// <summary>
    /// Does not redraw; the images change only when a status callback arrives.
    /// </summary>
    public void OnToggleNotifications()
    {
      Contexts.sharedInstance.input.CreateEntity().isPushNotificationToggled = true;
    }

    public void OnValvaTorPushNotificationStatus(UIEntity entity, bool status)
    {
      this.SetButtonState(status);
    }

    private void SetButtonState(bool status)
    {
      foreach (ToggleImageData toggleImageData in this.imageData)
      {
        toggleImageData.destImage.sprite = status ? toggleImageData.activeState : toggleImageData.inactiveState;
        // Images left with a null sprite are hidden.
        toggleImageData.destImage.gameObject.SetActive((Object) toggleImageData.destImage.sprite != (Object) null);
      }
    }
  }
}
