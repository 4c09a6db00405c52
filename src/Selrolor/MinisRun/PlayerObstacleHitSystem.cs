/*
 * Reacts to Collision components newly added between the player and an obstacle. Each hit reads
 * the per-hit stamina loss from the balancing data, lowers stamina, and creates an input entity
 * carrying CollisionFeedback for the later feedback systems. A hit that leaves stamina at zero or
 * below marks the player Dead and skips the slowdown and protection. Otherwise, the world speed,
 * invulnerability and blinking are set from the settings.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// An obstacle the player runs into costs the stamina the balancing gives per hit; with none
    /// left the player dies, otherwise the world slows to HitSpeed and the player is invulnerable
    /// and blinks for InvulnerabilityTime. God mode and invulnerability take no hits.
    /// </summary>
    public class PlayerObstacleHitSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;
        private readonly InputContext inputContext;
        private readonly StateContext stateContext;

        public PlayerObstacleHitSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
            inputContext = contexts.input;
            stateContext = contexts.state;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) =>
            context.CreateCollector(InputMatcher.Collision.Added());

        protected override bool Filter(InputEntity entity) =>
            entity.hasCollision &&
            entity.collision.from != null &&
            entity.collision.to != null &&
            entity.collision.from.isPlayer &&
            entity.collision.to.isObstacle;

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (InputEntity e in entities)
            {
                GameEntity player = e.collision.from;
                // A skipped hit costs nothing and creates no feedback. The invulnerability granted
                // below is what makes the next hits in its window skip here.
                if (player.isDead || player.isGodMode || player.hasInvulnerability)
                    continue;

                float lostPerHit = stateContext.balancingDataEntity.staminaSettingsBalancingData.Map[StaminaSettings.StaminaLostPerHit];
                player.ReplaceStamina(player.stamina.Value - lostPerHit);

                InputEntity feedback = inputContext.CreateEntity();
                feedback.isInput = true;
                // The flag is true when the hit point is lower than the player's view position;
                // for example, a point at y 1.2 against a player at y 2.0 gives true. It is
                // created before the death check, so a fatal hit gets feedback too.
                feedback.ReplaceCollisionFeedback(e.collision.collisionPoint.y < player.view.gameObject.transform.position.y);

                // For example, stamina 1 with a loss of 1 gives 0, which already counts as death.
                if (player.stamina.Value <= 0)
                {
                    player.isDead = true;
                    continue;
                }

                gameContext.worldEntity.world.Speed = SettingsService.SettingsSO.HitSpeed;
                float defenseTime = SettingsService.SettingsSO.InvulnerabilityTime;
                // Invulnerability was checked absent above, so this yields InvulnerabilityTime
                // itself.
                player.ReplaceInvulnerability(PowerupsHelper.GetInvulnerability(defenseTime));
                player.ReplacePlayerBlinking(defenseTime, defenseTime, SettingsService.GetSetting<SettingsVisualFeedbackSO>().NumberOfCycles);
            }
        }
    }
}
