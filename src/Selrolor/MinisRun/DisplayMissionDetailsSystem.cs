/*
 * Shows or hides the mission details popup from UI action entities. Showing stores the chosen
 * level id in the settings object and in the SelectedLevel state entity, then opens the popup. It
 * also creates a fresh UI entity that holds the dialog as Setup and asks for its mission and chest
 * lists. Hiding closes the popup only if one is found, and each request entity is marked destroyed
 * either way.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    
    public class DisplayMissionDetailsSystem : ReactiveSystem<UIEntity>
	{
		private readonly UIContext uiContext;
		private readonly StateContext stateContext;
		public DisplayMissionDetailsSystem(Contexts contexts) : base(contexts.uI)
		{
		    this.uiContext = contexts.uI;
		    this.stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.hasUIDisplayMissionDetails
			       || entity.isUIHideMissionsDetails;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
			    if (e.hasUIDisplayMissionDetails)
			    {
                    SaveLastSelectedMission(e.uIDisplayMissionDetails.LevelId);
			        OpenMissionDetailsPopup(e.uIDisplayMissionDetails.LevelId);
			    }
			    else if (e.isUIHideMissionsDetails)
			    {
			        CloseMissionDetailsPopup();
			    }
			    e.isDestroyed = true;
			}
		}

        private void SaveLastSelectedMission(int levelId)
        {
            // The same level id goes to WorldIndex and to the integer of the SelectedLevel entity,
            // so both hold the last selected level.
            SettingsService.SettingsSO.WorldIndex = levelId;

            StateEntity selectedLevelEntity = stateContext.GetEntitiesWithName("SelectedLevel").SingleEntity();
            selectedLevelEntity.integer.Amount = levelId;
        }

        private void OpenMissionDetailsPopup(int level)
        {
            BaseDialog dialog = uiContext.OpenDialog<MissionDetailsPopup>();
            if (dialog != null)
            {
                // The new entity carries UIDisplayMissionDetails but no UIAction flag, so this
                // system's collector does not pick it up again; only the original request is
                // destroyed.
                UIEntity uiEntity = uiContext.CreateEntity();
                uiEntity.isUIMissionListRequest = true;
                uiEntity.isUIChestListRequest = true;
                uiEntity.AddSetup(dialog);
                uiEntity.AddUIDisplayMissionDetails(level);
            }
        }

        private void CloseMissionDetailsPopup()
        {
            MissionDetailsPopup dialog = uiContext.GetDialog<MissionDetailsPopup>();
            if (dialog != null)
            {
                uiContext.CloseDialog(dialog);
            }
        }
    }
}
