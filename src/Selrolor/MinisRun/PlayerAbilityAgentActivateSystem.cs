/*
 * When an ability is triggered and the player holds the agent ability, applies the agent's effects
 * to the player. These are an obstacle range for shooting, a speed-up and a magnet lasting the
 * ability duration, and flight.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentActivateSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentActivateSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Filters on the player, not on the triggering entity, so any AbilityTriggered marker
            // activates the agent while the player holds it.
            GameEntity player = gameContext.playerEntity;
            return player.hasAbilityAgent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                GameEntity player = gameContext.playerEntity;
                // The magnet reuses the Superman settings. Only the shooting range comes from the
                // agent settings.
                AbilitiesSettingsSO.SupermanSettings supermanSettings =
                    SettingsService.GetSetting<AbilitiesSettingsSO>().Superman;
                AbilitiesSettingsSO.AgentSettings agentSettings =
                    SettingsService.GetSetting<AbilitiesSettingsSO>().Agent;

                player.ReplaceAbilityObstacleRange(agentSettings.shootingRange, 0);
                // Requires abilityDuration on the player. The speed factor comes from the agent
                // component, and Replace calls make repeated markers in one batch harmless.
                player.ReplaceSpeedUp(player.abilityDuration.Duration, player.abilityAgent.Factor);
                player.ReplaceMagnetized(player.abilityDuration.Duration,
                    supermanSettings.MagnetForce, supermanSettings.MagnetDistance, supermanSettings.MagnetMinRadius);
                player.isFlying = true;
            }
        }
    }
}
