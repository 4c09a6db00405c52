/*
 * Sounds toggle. Start registers the button as a sounds-toggle listener and sets the images from
 * the "Sounds" state, while a press only raises an input entity marked isInput and
 * isSoundsToggled.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class ToggleSoundsButton : MonoBehaviour, IToggleSoundListener
  {
    [SerializeField]
    private List<ToggleImageData> imageData;

    private void Start()
    {
      Contexts.sharedInstance.uI.CreateEntity().AddToggleSoundsListener((IToggleSoundListener) this);
      HashSet<StateEntity> entitiesWithName = Contexts.sharedInstance.state.GetEntitiesWithName("Sounds");
      // Sounds count as enabled when no "Sounds" state entity exists.
      this.SetState(entitiesWithName.Count <= 0 || entitiesWithName.SingleEntity<StateEntity>().boolean.Value);
    }

    public void OnToggleSounds()
    {
      InputEntity entity = Contexts.sharedInstance.input.CreateEntity();
      entity.isInput = true;
      entity.isSoundsToggled = true;
    }

    public void SetState(bool soundsEnabled)
    {
      // Tolerates a null list and entries without an image; an image whose chosen sprite is null
      // is hidden.
      if (this.imageData == null)
        return;
      for (int index = 0; index < this.imageData.Count; ++index)
      {
        if ((Object) this.imageData[index].destImage != (Object) null)
        {
          this.imageData[index].destImage.sprite = soundsEnabled ? this.imageData[index].activeState : this.imageData[index].inactiveState;
          this.imageData[index].destImage.gameObject.SetActive((Object) this.imageData[index].destImage.sprite != (Object) null);
        }
      }
    }
  }
}
