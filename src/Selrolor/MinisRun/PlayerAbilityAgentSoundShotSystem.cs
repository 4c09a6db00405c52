/*
 * Plays the agent shot sound once for each new AbilityShot entity while the player has the agent
 * ability.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentSoundShotSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentSoundShotSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityShot.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            // Checks the player rather than the shot entity, so any AbilityShot counts as long as
            // the agent ability is active.
            return player.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                PlaySound();
            }
        }

        private void PlaySound()
        {
            AgentSoundsSO settings = SettingsService.GetSetting<AgentSoundsSO>();
            settings.PlaySound(AgentSoundType.Shot);
        }
    }
}
