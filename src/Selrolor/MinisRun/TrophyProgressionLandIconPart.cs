/*
 * Sets the icon to the land's skinIcon from LandsSettingsSO and shows exactly one of the locked
 * and unlocked parts, chosen by isLocked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
  [Serializable]
  public class TrophyProgressionLandIconPart
  {
    [SerializeField]
    private GameObject unlockedPart;
    [SerializeField]
    private GameObject lockedPart;
    [SerializeField]
    private Image iconImage;

    public void Setup(Land land, bool isLocked)
    {
      this.iconImage.sprite = SettingsService.GetSetting<LandsSettingsSO>().Settings[land].skinIcon;
      this.unlockedPart.SetActive(!isLocked);
      this.lockedPart.SetActive(isLocked);
    }
  }
}
