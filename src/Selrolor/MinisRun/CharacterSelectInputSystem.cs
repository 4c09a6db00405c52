/*
 * Turns character-select screen events from the UI context into state-context requests. Depending
 * on the event, it creates a selection request, an upgrade purchase transaction plus a tutorial
 * progress action, or a rewritten list of newly unlocked character ids to be saved. Each collected
 * UI entity is handled by at most one branch and is then flagged destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CharacterSelectInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public CharacterSelectInputSystem( Contexts contexts ) : base( contexts.uI )
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.CharacterSelectScreen);
        }

        protected override bool Filter(UIEntity entity)
        {
            // Every collected entity passes this filter. An entity that carries none of the three
            // handled components is still flagged destroyed, without any other effect.
            return true; 
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The branches are exclusive and are checked in this order. An entity carrying
                // both a selection and an upgrade only triggers the selection.
                if (entity.hasUICharacterSelected)
                {
                    SetCharacter(entity.uICharacterSelected.FirstCharIndex);
                }
                else if(entity.hasUICharacterUpgraded)
                {
                    UpgradeCharacter(entity.uICharacterUpgraded.CharId);
                }
                else if(entity.hasUINewUnlockedCharacterDisplayed)
                {
                    NewCharacterDisplayed(entity.uINewUnlockedCharacterDisplayed.CharacterId);
                }
                entity.isDestroyed = true;
            }
        }

        private void SetCharacter(int firstChar)
        {
            var entity = this.stateContext.CreateEntity();
            entity.AddCharacterSelected(firstChar);
        }

        private void UpgradeCharacter(int charId)
        {
            var charData = DataProviderHelper.GetCharData(charId);
            int levelCost = charData.GetNextUpgradeCostSC();
            int partsCost = charData.GetNextUpgradeCostParts();
            // The transaction entity gets the soft-currency price, the parts price and the bought
            // upgrade before isTransactionBegin is set as the last step.
            var entity = this.stateContext.CreateEntity();

            entity.isTransaction = true;
            entity.AddSoftCurrnecyPrice(levelCost);
            entity.AddCharacterPartsPrice(charId, partsCost);
            entity.AddBoughtCharacterUpgrade(charId);
            entity.isTransactionBegin = true;

            // This is queued on every upgrade request, whether or not the transaction later
            // succeeds.
            this.stateContext.CreateEntity().AddPassLevelAction(TutorialOutgameLevel.UpgradeCharacter);
        }

        private void NewCharacterDisplayed(int charId)
        {
            var entity = stateContext.GetEntitiesWithName("NewCharactersUnlocked").SingleEntity();
            var newUnlocks = JsonUtility.FromJson<NewUnlocksData>(entity.stringData.Value);
            if (newUnlocks == null)
            {
                return;
            }

            // Removing an id that is not in the list leaves the list unchanged, but the serialized
            // data is still written out below.
            newUnlocks.UnlockedIds.Remove(charId);

            string json = JsonUtility.ToJson(newUnlocks);

            // The stored "NewCharactersUnlocked" entity is left as it is. The updated list goes
            // onto a new saved-data entity under the "Send" name.
            var stateEntity = this.stateContext.CreateEntity();
            stateEntity.isSavedData = true;
            stateEntity.AddName("NewCharactersUnlockedSend");
            stateEntity.AddStringData(json);
        }
    }
}
