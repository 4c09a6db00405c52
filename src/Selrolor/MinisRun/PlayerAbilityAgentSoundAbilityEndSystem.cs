/*
 * Plays the agent's end-of-ability sound once for each AbilityDisable or RemoveAbility marker,
 * provided the player still has the agent ability.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentSoundAbilityEndSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentSoundAbilityEndSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            // Checked when this system runs. If PlayerAbilityAgentRemoveSystem has already
            // stripped the agent that frame, the markers are dropped and no sound plays.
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
            settings.PlaySound(AgentSoundType.EndAbility);
        }
    }
}
