/*
 * Handles UI action entities flagged UIOpenDailyMissions. For each one it opens the daily missions
 * dialog only when the state context holds daily mission data. It then records the DailyMissions
 * tutorial step as passed and marks the request destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class DisplayDailyMissionSystem : ReactiveSystem<UIEntity>
	{
		readonly StateContext stateContext;
		readonly UIContext uiContext;
		
		public DisplayDailyMissionSystem(Contexts contexts) : base(contexts.uI)
		{
			stateContext = contexts.state;
			uiContext = contexts.uI;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.UIAction);
		}

		protected override bool Filter(UIEntity entity)
		{
			return entity.isUIOpenDailyMissions;
		}

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var e in entities)
			{
			    OpenDailyMissions();
			    // let the system know we already clicked the missions
			    stateContext.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.DailyMissions);

                e.isDestroyed = true;
			}
		}

        private void OpenDailyMissions()
        {
            var dataEntities = Contexts.sharedInstance.state.GetEntitiesWithName("DailyMissionData");
            // When no state entity is named DailyMissionData the dialog stays closed, yet Execute
            // still creates the pass-level action and destroys the request.
            if (dataEntities.Count > 0)
            {
                uiContext.OpenDialog<DailyMissionsScreen>();
                uiContext.RefreshScreen();
            }
        }
        
    }
}
