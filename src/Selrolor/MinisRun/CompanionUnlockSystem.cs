/*
 * Turns each companion-unlock event from the UI context into saved state. For every event it
 * records a true flag labelled with the companion id, then appends that id to the JSON list of
 * newly unlocked companions. Both results are written as new entities flagged isSavedData; the
 * existing state entities are left unchanged.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class CompanionUnlockSystem : ReactiveSystem<UIEntity>
	{
		private readonly StateContext stateContext;
		
		public CompanionUnlockSystem(Contexts contexts) : base(contexts.uI)
		{
			stateContext = contexts.state;
		}
		
		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) => 
			context.CreateCollector(UIMatcher.UICompanionUnlocked);
		
		/// <summary>
		/// The component is checked again because it may have been removed between collection and
		/// execution.
		/// </summary>
		protected override bool Filter(UIEntity entity) => entity.hasUICompanionUnlocked;

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var entity in entities)
			{
				// For CompId 2 the label is "CompUnlockData2".
				var label = "CompUnlockData" + entity.uICompanionUnlocked.CompId;
				var characterDataEntity = stateContext.CreateEntity();
				characterDataEntity.isSavedData = true;
				characterDataEntity.AddName("CompUnlockDataSend");
				characterDataEntity.AddLabel(label);
				characterDataEntity.AddBoolean(true);
				
				StoreNewUnlocked(entity.uICompanionUnlocked.CompId);
			}
		}

		private void StoreNewUnlocked(int charId)
		{
			var dataEntity = stateContext.GetEntitiesWithName("NewCompanionsUnlocked").SingleEntity();
			// If parsing returns null, an empty NewUnlocksData is used instead. Ids are not
			// deduplicated, so a repeated id is appended again.
			var data = JsonUtility.FromJson<NewUnlocksData>(dataEntity.stringData.Value) ?? new NewUnlocksData();
			data.UnlockedIds ??= new List<int>();
			data.UnlockedIds.Add(charId);

			var newDataString = JsonUtility.ToJson(data);
			
			var newUnlocksEntity = stateContext.CreateEntity();
			newUnlocksEntity.isSavedData = true;
			newUnlocksEntity.AddName("NewCompanionsUnlockedSend");
			newUnlocksEntity.AddStringData(newDataString);
		}
	}
}
