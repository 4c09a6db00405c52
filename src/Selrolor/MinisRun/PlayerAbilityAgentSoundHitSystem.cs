/*
 * Plays the agent hit sound once for each shot that reaches its target while the player holds the
 * agent ability. It reacts to the same marker as PlayerAbilityAgentChangeObstaclesSystem, which
 * turns the target into candies.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentSoundHitSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentSoundHitSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityShotTargetReached.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Requires both the marker on the shot and the agent on the player. Shots reaching
            // targets after the agent is gone stay silent.
            return entity.hasAbilityShotTargetReached && gameContext.playerEntity.hasAbilityAgent;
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
            settings.PlaySound(AgentSoundType.Hit);
        }
    }
}
