/*
 * Music toggle whose images show the music state. Start registers the button as a music-toggle
 * listener and reads the "Music" state, and a press only raises a music-toggled input entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class ToggleMusicButton : MonoBehaviour, IToggleMusicListener
  {
    [SerializeField]
    private List<ToggleImageData> imageData;

    private void Start()
    {
      Contexts.sharedInstance.uI.CreateEntity().AddToggleMusicsListener((IToggleMusicListener) this);
      HashSet<StateEntity> entitiesWithName = Contexts.sharedInstance.state.GetEntitiesWithName("Music");
      // Music counts as enabled when no "Music" state entity exists.
      this.SetState(entitiesWithName.Count <= 0 || entitiesWithName.SingleEntity<StateEntity>().boolean.Value);
    }

    public void OnToggleMusic()
    {
      InputEntity entity = Contexts.sharedInstance.input.CreateEntity();
      entity.isInput = true;
      entity.isMusicToggled = true;
    }

    public void SetState(bool musicEnabled)
    {
      for (int index = 0; index < this.imageData.Count; ++index)
      {
        this.imageData[index].destImage.sprite = musicEnabled ? this.imageData[index].activeState : this.imageData[index].inactiveState;
        // An image whose chosen sprite is null is hidden.
        this.imageData[index].destImage.gameObject.SetActive((Object) this.imageData[index].destImage.sprite != (Object) null);
      }
    }
  }
}
