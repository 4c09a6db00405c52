using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Runs the game at the world's time scale, which is the mission speed over the base speed, and
    /// holds it at zero while the world is paused. The pause listeners hear of each change, and a
    /// pause shows the pause screen.
    /// </summary>
    public class WorldUpdateTimeScaleSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;
        readonly UIContext uiContext;
        readonly IGroup<GameEntity> pauseListeners;

        public WorldUpdateTimeScaleSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
            uiContext = contexts.uI;
            pauseListeners = contexts.game.GetGroup(GameMatcher.PauseListener);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.WorldTimeScale.Added(), GameMatcher.Paused.AddedOrRemoved());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasWorld && entity.hasWorldTimeScale;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity world = gameContext.worldEntity;
            Time.timeScale = world.isPaused ? 0f : world.worldTimeScale.scale;

            foreach (GameEntity e in pauseListeners.GetEntities())
            {
                e.pauseListener.listener.OnPause(world.isPaused, Time.timeScale);
            }

            if (world.isPaused)
            {
                uiContext.OpenDialog<PauseScreen>();
            }
        }
    }
}
