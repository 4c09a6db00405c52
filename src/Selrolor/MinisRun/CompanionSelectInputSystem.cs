/*
 * Turns companion-select screen events into state-context requests. Depending on the event, it
 * creates a companion selection, an upgrade purchase transaction priced in soft currency and
 * companion parts, or an updated list of newly unlocked companion ids to be saved. Each collected
 * UI entity is handled by at most one branch and is flagged destroyed afterwards.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class CompanionSelectInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;
        private readonly UIContext uiContext;

        public CompanionSelectInputSystem( Contexts contexts ) : base( contexts.uI )
        {
            this.stateContext = contexts.state;
            this.uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.CompanionSelectScreen);
        }

        protected override bool Filter(UIEntity entity)
        {
            // All collected entities pass this filter. Entities with none of the handled
            // components are only flagged destroyed.
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The components are checked in this order, and only the first match on an entity
                // is acted on.
                if (entity.hasUICompanionSelected)
                {
                    SetCompanion(entity.uICompanionSelected.CompId);
                }
                else if (entity.hasUICompanionUpgraded)
                {
                    UpgradeCompanion(entity.uICompanionUpgraded.CompId);
                }
                else if (entity.hasUINewUnlockedCompanionDisplayed)
                {
                    NewCompanionDisplayed(entity.uINewUnlockedCompanionDisplayed.CompanionId);
                }
                entity.isDestroyed = true;
            }
        }

        private void SetCompanion(int compId)
        {
            var entity = this.stateContext.CreateEntity();
            entity.AddCompanionSelected(compId);
        }

        private void UpgradeCompanion(int compId)
        {
            var compData = DataProviderHelper.GetCompData(compId);
            // Both costs come from the companion's data for its next upgrade and are read at the
            // time of the request.
            int levelCost = compData.GetNextUpgradeCostSC();
            int partsCost = compData.GetNextUpgradeCostParts();
            var entity = this.stateContext.CreateEntity();

            entity.isTransaction = true;
            entity.AddSoftCurrnecyPrice(levelCost);
            entity.AddCompanionPartsPrice(compId, partsCost);
            entity.AddBoughtCompanionUpgrade(compId);
            // This flag is set only after the prices and the bought upgrade are attached. Unlike
            // the character upgrade, no tutorial level action is queued.
            entity.isTransactionBegin = true;
        }

        private void NewCompanionDisplayed(int charId)
        {
            var entity = stateContext.GetEntitiesWithName("NewCompanionsUnlocked").SingleEntity();
            var newUnlocks = JsonUtility.FromJson<NewUnlocksData>(entity.stringData.Value);
            if (newUnlocks == null)
            {
                return;
            }

            // An id missing from the list leaves the data unchanged, but it is still serialized
            // and saved below.
            newUnlocks.UnlockedIds.Remove(charId);

            string json = JsonUtility.ToJson(newUnlocks);

            // The original "NewCompanionsUnlocked" entity keeps its old string. The edited list
            // goes onto a new saved-data entity named with the "Send" suffix.
            var stateEntity = this.stateContext.CreateEntity();
            stateEntity.isSavedData = true;
            stateEntity.AddName("NewCompanionsUnlockedSend");
            stateEntity.AddStringData(json);
        }
    }
}
