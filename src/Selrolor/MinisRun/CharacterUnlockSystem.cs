/*
 * Turns each character-unlock event from the UI context into saved state. For every event it
 * records a true flag labelled with the character id, then appends that id to the JSON list of
 * newly unlocked characters. Both results are written as new entities flagged isSavedData; the
 * existing state entities are left unchanged.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
	public class CharacterUnlockSystem : ReactiveSystem<UIEntity>
	{
		private readonly StateContext stateContext;
		
		public CharacterUnlockSystem(Contexts contexts) : base(contexts.uI)
		{
			stateContext = contexts.state;
		}
		
		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) => 
			context.CreateCollector(UIMatcher.UICharacterUnlocked);
		
		/// <summary>
		/// The component is checked again because it may have been removed between collection and
		/// execution.
		/// </summary>
		protected override bool Filter(UIEntity entity) => entity.hasUICharacterUnlocked;

		protected override void Execute(List<UIEntity> entities)
		{
			foreach (var entity in entities)
			{
				// For CharId 7 the label is "CharUnlockData7".
				var label = "CharUnlockData" + entity.uICharacterUnlocked.CharId;

				var charDataEntity = stateContext.CreateEntity();
				charDataEntity.isSavedData = true;
				charDataEntity.AddName("CharUnlockDataSend");
				charDataEntity.AddLabel(label);
				charDataEntity.AddBoolean(true);
				
				StoreNewUnlocked(entity.uICharacterUnlocked.CharId);
			}
		}

		private void StoreNewUnlocked(int charId)
		{
			var dataEntity = stateContext.GetEntitiesWithName("NewCharactersUnlocked").SingleEntity();
			// If parsing returns null, an empty NewUnlocksData is used instead. Ids are not
			// deduplicated, so an id that is already in the list is appended again.
			var data = JsonUtility.FromJson<NewUnlocksData>(dataEntity.stringData.Value) ?? new NewUnlocksData();
			data.UnlockedIds ??= new List<int>();
			data.UnlockedIds.Add(charId);

			var newDataString = JsonUtility.ToJson(data);
			
			var newUnlocksEntity = stateContext.CreateEntity();
			newUnlocksEntity.isSavedData = true;
			newUnlocksEntity.AddName("NewCharactersUnlockedSend");
			newUnlocksEntity.AddStringData(newDataString);
		}
	}
}
