/*
 * Records that the daily-missions screen has been seen by creating a saved-data entity whose
 * boolean is true.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
	public class SaveDailyMissionsScreenSeenSystem : ReactiveSystem<UIEntity>
	{
		public SaveDailyMissionsScreenSeenSystem(Contexts contexts) : base(contexts.uI) { }
		
		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) =>
			context.CreateCollector(UIMatcher.UIDailyMissionsScreenSeen.Added());

		protected override bool Filter(UIEntity entity) => 
			entity.isUIDailyMissionsScreenSeen;

		protected override void Execute(List<UIEntity> entities)
		{
			// Runs once per batch, so several seen flags collected together produce a single saved
			// entity.
			SaveDailyMissionScreenAsSeen();
		}
		
		private void SaveDailyMissionScreenAsSeen()
		{
			// Uses the shared contexts instance, because the constructor keeps no reference to the
			// state context.
			var stateContext = Contexts.sharedInstance.state;
			var stateEntity = stateContext.CreateEntity();
			stateEntity.isSavedData = true;
			stateEntity.AddName("DailyMissionsScreenSeenSend");
			stateEntity.AddBoolean(true);
		}
	}
}
