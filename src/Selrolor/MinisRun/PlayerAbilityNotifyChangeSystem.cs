/*
 * Tells every AbilityChangedListener entity which ability asset belongs to the player's character
 * whenever SetupAbility is added to the player. The lookup runs from the character id on
 * SetupAbility to the character data, its ability type, the balancing entry for that type in the
 * state context, and finally its asset name. Nothing is sent when the level's tutorial settings
 * disable character abilities.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public sealed class PlayerAbilityNotifyChangeSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;
        private readonly StateContext stateContext;
        private readonly IGroup<GameEntity> abilityChangedListenersGroup;

        public PlayerAbilityNotifyChangeSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            stateContext = contexts.state;
            abilityChangedListenersGroup = contexts.game.GetGroup(GameMatcher.AbilityChangedListener);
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
            GameEntity player = gameContext.playerEntity;

            // This check comes before any lookup, so character data is not read when abilities are
            // off.
            if (gameContext.worldEntity.levelSettings.levelTutorialSettings.CharacterAbilityEnabeld == false)
            {
                return;
            }

            int charID = player.setupAbility.CharId;

            var charData = DataProviderHelper.GetCharData(charID);
            AbilityType abilityType = charData.Ability.ABILITYTYPE;
            var abilityData = stateContext.balancingDataEntity.abilitiesBalancingData.Map[abilityType];

            SendSingalToAbilityChangedListeners(abilityData.Assetname);
        }

        private void SendSingalToAbilityChangedListeners(string assetName)
        {
            // Each listener receives the same asset name; with no listeners, nothing happens.
            foreach (var e in abilityChangedListenersGroup.GetEntities())
            {
                e.abilityChangedListener.listener.OnAbilityChanged(assetName);
            }
        }
    }
}
