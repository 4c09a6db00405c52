/*
 * Drives the stamina mission every frame. It converts the player's remaining stamina into a
 * percentage of the starting stamina, stores it as the mission counter, and reports it with the
 * star thresholds to every mission-update listener. It is active only when Initialize found a
 * Have_Stamina mission.
 */
using Entitas;

namespace Selrolor.MinisRun
{
    public class MissionStaminaSystem : IExecuteSystem, IInitializeSystem
    {
        private readonly GameContext gameContext;
        private IGroup<GameEntity> missionListeners;
        private bool isMissionActive;

        public MissionStaminaSystem(Contexts contexts)
        {
            gameContext = contexts.game;
            missionListeners = gameContext.GetGroup(GameMatcher.MissionUpdateListener);
        }

        public void Initialize()
        {
            GameEntity world = gameContext.worldEntity;
            isMissionActive = world.hasMissionType && world.missionType.Type == MissionType.Have_Stamina;
        }

        /// <summary>
        /// Polls rather than reacts, so listeners are updated every frame even when stamina is
        /// unchanged.
        /// </summary>
        public void Execute()
        {
            if (!isMissionActive)
            {
                return;
            }

            RefreshUI();
        }

        private void RefreshUI()
        {
            foreach (GameEntity entity in missionListeners.GetEntities())
            {
                IMissionUpdateListener component = entity.missionUpdateListener.listener;

                GameEntity player = gameContext.playerEntity;
                GameEntity world = gameContext.worldEntity;

                // The float cast forces fractional division: 30 left out of 40 gives 0.75, times
                // 100 is 75. The int casts below truncate, so 74.9 becomes 74.
                float newStamina = ((float)player.stamina.Value / SettingsService.SettingsSO.StartingStamina) * 100;

                world.ReplaceMissionCounter((int)newStamina);
                component.OnMissionUpdate((int)newStamina,
                    world.missionThresholds.FirstStar,
                    world.missionThresholds.SecondStar,
                    world.missionThresholds.ThirdStar);
            }
        }
    }
}
