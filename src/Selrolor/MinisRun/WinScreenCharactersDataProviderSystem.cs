using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Answers win screen character requests with the ids of the characters the player played in
    /// the run; outside a run there is no answer.
    /// </summary>
    public class WinScreenCharactersDataProviderSystem : ReactiveSystem<UIEntity> {
        private readonly GameContext gameContext;

        public WinScreenCharactersDataProviderSystem(Contexts contexts) : base(contexts.uI) {
            gameContext = contexts.game;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.isUIWinScreenCharactersequest;
        }

        protected override void Execute(List<UIEntity> entities) {
            GameEntity player = gameContext.playerEntity;
            if (player == null || !player.hasPlayedCharacters) {
                return;
            }

            foreach (UIEntity entity in entities) {
                entity.AddUIWinScreenCharactersResponse(player.playedCharacters.CharIds);
            }
        }
    }
}
