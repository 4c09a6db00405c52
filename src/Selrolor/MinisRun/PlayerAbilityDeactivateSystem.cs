/*
 * Ends a running ability when AbilityDisable, which the duration system sets at zero, or
 * RemoveAbility is added: it grants a protection window, clears isAbilityRun and emits an
 * AbilityDeactivated entity. Other systems that react to the same triggers and check isAbilityRun
 * must execute before this one in the same frame, because each reactive filter is evaluated when
 * its system executes.
 */
using System.Collections.Generic;
using Entitas;
using Sirenix.OdinInspector;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityDeactivateSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityDeactivateSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityDisable.Added(), GameMatcher.RemoveAbility.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return gameContext != null && gameContext.playerEntity != null && gameContext.playerEntity.isAbilityRun;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            float defenseTime = SettingsService.SettingsSO.AbilityProtectionTime;
            player.ReplaceInvulnerability(PowerupsHelper.GetInvulnerability(defenseTime));
            player.isAbilityRun = false;

            // Blinking is only replaced when none exists or it would end sooner: with a 2 s
            // protection time, 3 s of blinking left is kept, while 1 s left is reset to 2 s.
            if (!player.hasPlayerBlinking || player.playerBlinking.TimeLeft < defenseTime)
            {
                int count = SettingsService.GetSetting<SettingsVisualFeedbackSO>().NumberOfCycles;
                player.ReplacePlayerBlinking(defenseTime, defenseTime, count);
            }

            GameEntity deactivated = gameContext.CreateEntity();
            deactivated.AddAbilityDeactivated(player.ability.AbilityType);
            deactivated.isDestroyed = true;
        }
    }
}
