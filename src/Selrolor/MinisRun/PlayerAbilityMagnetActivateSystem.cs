/*
 * Applies the magnet effect when an ability is triggered on a magnetized player. Magnet force,
 * distance and minimum radius come from the abilities settings, both Magnetized and SpeedUp last
 * for the ability's duration, and a start sound request is placed in the state context.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityMagnetActivateSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityMagnetActivateSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return gameContext.playerEntity.isAbilityMagnetized;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;

            var setting = SettingsService.GetSetting<AbilitiesSettingsSO>();
            var magneto = setting.Magneto;
            // Reads abilityDuration without a check, so the general setup system must have given
            // the player a duration first.
            player.ReplaceMagnetized(player.abilityDuration.Duration, magneto.MagnetForce, magneto.MagnetDistance,
                magneto.MagnetMinRadius);
            player.ReplaceSpeedUp(player.abilityDuration.Duration, 0);

            var ctx = Contexts.sharedInstance.state;
            ctx.CreateEntity().AddPlaySoundEffect("ben_ability_start");
        }
    }
}
