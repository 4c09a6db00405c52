/*
 * Decides whether to show relay icons when GameStarted is added in the game context, and writes
 * its result to the UI context. It reads the player's relayable character ids and relay total, and
 * creates a DisplayRelayIcons UI entity only when both allow a relay.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class RelayIconsDisplayDeciderSystem : ReactiveSystem<GameEntity>
	{
        private readonly UIContext uiContext;

        public RelayIconsDisplayDeciderSystem(Contexts contexts) : base(contexts.game)
		{
            this.uiContext = contexts.uI;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
		{
			return context.CreateCollector(GameMatcher.GameStarted);
		}

		protected override bool Filter(GameEntity entity)
		{
			return true;
		}

		protected override void Execute(List<GameEntity> entities)
        {
            foreach (var e in entities)
            {
                GameEntity playerEntity = Contexts.sharedInstance.game.playerEntity;
                
                List<int> relayableCharactersIdList = playerEntity.relayableCharacters.relayCharIds;
                int totalRelays = playerEntity.relaysPossible.Total;

                // Both conditions are needed: ids {3, 7} with a total of 2 show icons, while a
                // single id or a total of 0 shows nothing.
                if (relayableCharactersIdList.Count > 1 && totalRelays > 0)
                {
                    UIEntity uiEntity = uiContext.CreateEntity();
                    uiEntity.AddDisplayRelayIcons(relayableCharactersIdList);
                }
            }
        }
    }
}
