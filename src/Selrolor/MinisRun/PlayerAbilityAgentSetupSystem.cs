/*
 * Equips the player with the agent ability when a SetupPlayerAbility request of type Agent
 * appears. It adds the agent component with the upgrade's ability parameter, plus a shooting
 * component configured from the agent settings.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityAgentSetupSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityAgentSetupSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.SetupPlayerAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.setupPlayerAbility.AbilityType == AbilityType.Agent;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (GameEntity entity in entities)
            {
                CharactersUpgradesBalancingData data = entity.setupPlayerAbility.UpgradesBalancingData;
                GameEntity player = gameContext.playerEntity;
                AbilitiesSettingsSO.AgentSettings agentSettings =
                    SettingsService.GetSetting<AbilitiesSettingsSO>().Agent;
                // Uses Add, not Replace. A second Agent setup while the player still has these
                // components would throw in Entitas, so the agent must be removed between setups.
                player.AddAbilityAgent(data.Abilityparameter);
                player.AddAbilityShooting(agentSettings.shootingElementName, agentSettings.shootingSpeed, true);
            }
        }
    }
}
