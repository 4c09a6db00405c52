/*
 * Configures the player's ability when SetupAbility is added to the player and character abilities
 * are enabled for the level. It resolves the character data and current upgrade level and sends a
 * one-off SetupPlayerAbility entity for the per-ability setup systems. It then sets the ability
 * type and duration, leaving the countdown at 0, so nothing runs until a trigger.
 */
using Entitas;
using System.Collections.Generic;

namespace Selrolor.MinisRun
{
    public class PlayerAbilitySetupSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;

        public PlayerAbilitySetupSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.SetupAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (gameContext.worldEntity.levelSettings.levelTutorialSettings.CharacterAbilityEnabeld == false)
            {
                return;
            }

            GameEntity player = gameContext.playerEntity;
            int charID = player.setupAbility.CharId;

            CSCharacterData charData = DataProviderHelper.GetCharData(charID);

            // The upgrade level is stored on a named state entity; character 3, for example, reads
            // "CharUpgradeData3", and a single match is expected.
            string upgradeDataName = "CharUpgradeData" + charID;
            StateEntity upgradeData = stateContext.GetEntitiesWithName(upgradeDataName).SingleEntity();

            // The level read from that entity must match an entry in the character's upgrade list,
            // because List.Find returns null otherwise and the duration read below depends on it.
            CharactersUpgradesBalancingData upgradeBalancingData =
                charData.Upgrades.Find(up => up.Level == upgradeData.integer.Amount);

            AbilityType abilityType = charData.Ability.ABILITYTYPE;

            var abilityEntity = gameContext.CreateEntity();
            abilityEntity.AddSetupPlayerAbility(abilityType, upgradeBalancingData);
            abilityEntity.isDestroyed = true;

            player.ReplaceAbility(abilityType);
            player.ReplaceAbilityDuration(upgradeBalancingData.Abilityduration);
            player.ReplaceAbilityDurationProgress(0);
        }
    }
}
