/*
 * Grants a chest won on the result screen. Every entity with WinChestOnResultScreen is accepted.
 * For those with UIChestWon, the chest id is looked up in the gatcha balancing data and turned
 * into a Race chest transaction that begins at once. Every entity is marked destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ResultScreenInputSystem : ReactiveSystem<UIEntity>
	{
        private readonly StateContext stateContext;

        public ResultScreenInputSystem(Contexts contexts) : base(contexts.uI)
		{
            this.stateContext = contexts.state;
		}

		protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
		{
			return context.CreateCollector(UIMatcher.WinChestOnResultScreen); 
		}

		protected override bool Filter(UIEntity entity)
		{
			return true;
		}

		protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.hasUIChestWon)
                {
                    WinChest(e.uIChestWon.ChestId);
                }
				e.isDestroyed = true;
            }
        }

        private void WinChest(int chestId)
        {
            ChestData chestData = GetChestData(chestId);
            GiveChestReward(chestData);
        }

        private ChestData GetChestData(int chestId)
        {
            return stateContext.balancingDataEntity.gatchaBalancingData.Map[chestId];
        }

        private void GiveChestReward(ChestData chestData)
        {
            StateEntity boughtChestEntity = stateContext.CreateEntity();
            boughtChestEntity.isTransaction = true;
            boughtChestEntity.AddBoughtChest(chestData, ChestType.Race);
            boughtChestEntity.AddTransactionImage(chestData.AssetName);
            // Unlike the daily missions reward, the transaction name gets an empty description
            // instead of the chest's content description.
            boughtChestEntity.AddTransactionName(chestData.Name, string.Empty);
            // Begin is flagged last, once the chest, image and name are attached.
            boughtChestEntity.isTransactionBegin = true;
        }
    }
}
