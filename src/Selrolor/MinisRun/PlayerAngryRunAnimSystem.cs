/*
 * Mirrors the player's AngryRun flag into the "AngryRun" animator bool whenever that flag is set
 * or cleared. Nothing is changed while the player is dead or has no view.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAngryRunAnimSystem : ReactiveSystem<GameEntity>
    {
        private const string ANGRY_RUN_BOOL = "AngryRun";

        private readonly GameContext gameContext;

        public PlayerAngryRunAnimSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isPlayer;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AngryRun.AddedOrRemoved());
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            if (player.isDead || !player.hasView)
                return;

            Animator animator = player.viewLinkAnimator.Component;
            // Filter keeps only player entities, so each pass writes that entity's current flag.
            // The last entity in the list decides the value.
            foreach(GameEntity entity in entities)
            {   
                animator.SetBool(ANGRY_RUN_BOOL, entity.isAngryRun);
            }
        }
    }
}
