/*
 * Plays the agent's start sound once per AbilityTriggered marker while the player has the agent
 * ability. It reacts to the same marker as PlayerAbilityAgentActivateSystem.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentSoundAbilityStartSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentSoundAbilityStartSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            return player.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                PlaySound();
            }
        }

        /// <summary>
        /// The sounds asset is looked up on every play rather than cached in the system.
        /// </summary>
        private void PlaySound()
        {
            AgentSoundsSO settings = SettingsService.GetSetting<AgentSoundsSO>();
            settings.PlaySound(AgentSoundType.StartAbility);
        }
    }
}
