/*
 * Fills the trophy, gauge, land icon and added-amount parts from a UI entity's trophy progression
 * state, using either current or previous values, and later animates the gain. SetData must run
 * before Animate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Selrolor.MinisRun
{
  public class TrophyProgressionBar : MonoBehaviour
  {
    [SerializeField]
    public TrophyProgressionTrophyPart TrophyPart;
    [SerializeField]
    private TrophyProgressionGaugePart gaugePart;
    [SerializeField]
    private TrophyProgressionLandIconPart landIconPart;
    [SerializeField]
    private TrophyProgressionAddedPart addedPart;
    private TrophyProgressionStateData progressionData;

    public void SetData(UIEntity parameters, bool showPrevious = false)
    {
      if (!parameters.hasUITrophyProgressionStateResponse)
        return;
      this.addedPart.Setup();
      this.progressionData = parameters.uITrophyProgressionStateResponse.Data;
      this.TrophyPart.Setup(!showPrevious ? this.progressionData.CurrentLevel : this.progressionData.LastLevel);
      this.gaugePart.Setup(!showPrevious ? this.progressionData.CurrentAmount : this.progressionData.LastAmount, !showPrevious ? this.progressionData.CurrentRequired : this.progressionData.LastRequired);
      if (!parameters.hasUITrophyProgressionListResponse)
        return;
      try
      {
        // Looks up CurrentLevel + 1, or LastLevel when showing previous values. If no entry
        // matches, FirstOrDefault yields null, .LAND throws, and the catch falls back to
        // CityStreetBg.
        Land land = ((IEnumerable<TrophyLevelsBalancingData>) parameters.uITrophyProgressionListResponse.List).FirstOrDefault<TrophyLevelsBalancingData>((Func<TrophyLevelsBalancingData, bool>) (x => x.Level == (!showPrevious ? this.progressionData.CurrentLevel + 1 : this.progressionData.LastLevel))).LAND;
        this.landIconPart.Setup(land, true);
      }
      catch
      {
        this.landIconPart.Setup(Land.CityStreetBg, true);
      }
    }

    public void Animate(int addedAmount, Action callback, bool newUnlocked)
    {
      // Non-positive amounts return without animating or invoking the callback.
      if (addedAmount <= 0)
        return;
      this.TrophyPart.Animate();
      // With a new unlock the gauge fills to LastRequired, e.g. to 100/100 from 80/100.
      this.gaugePart.Animate(!newUnlocked ? this.progressionData.CurrentAmount : this.progressionData.LastRequired, callback);
      this.addedPart.Animate(addedAmount);
    }
  }
}
