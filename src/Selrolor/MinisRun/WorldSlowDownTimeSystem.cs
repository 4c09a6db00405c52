using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Plays a ChangeScaleTime request on the world's time scale: it moves from the initial to the
    /// final scale over the transition duration. With no slow-down duration the final scale stays,
    /// as for a new stage speed; otherwise it is held for that long and then eased back to the
    /// initial scale over the transition duration, as for the slow-down at the mission goal.
    /// </summary>
    public class WorldSlowDownTimeSystem : IExecuteSystem
    {
        readonly GameContext gameContext;

        public WorldSlowDownTimeSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Execute()
        {
            GameEntity world = gameContext.worldEntity;
            if (world == null || !world.hasChangeScaleTime || world.isPaused)
                return;

            ChangeScaleTimeComponent change = world.changeScaleTime;
            // Unscaled time, so the change takes as long whatever scale it has reached.
            float timer = change.timer + GameTime.UnscaledDeltaTime;
            float holdEnd = change.transitionDuration + change.slowDownDuration;

            if (timer < change.transitionDuration)
            {
                world.ReplaceWorldTimeScale(Mathf.Lerp(change.initialTimeScale, change.finalTimeScale, timer / change.transitionDuration));
            }
            else if (change.slowDownDuration <= 0f)
            {
                world.ReplaceWorldTimeScale(change.finalTimeScale);
                world.RemoveChangeScaleTime();
                return;
            }
            else if (timer < holdEnd)
            {
                world.ReplaceWorldTimeScale(change.finalTimeScale);
            }
            else if (timer < holdEnd + change.transitionDuration)
            {
                world.ReplaceWorldTimeScale(Mathf.Lerp(change.finalTimeScale, change.initialTimeScale, (timer - holdEnd) / change.transitionDuration));
            }
            else
            {
                world.ReplaceWorldTimeScale(change.initialTimeScale);
                world.RemoveChangeScaleTime();
                return;
            }

            world.ReplaceChangeScaleTime(change.initialTimeScale, change.finalTimeScale, change.transitionDuration, change.slowDownDuration, timer);
        }
    }
}
