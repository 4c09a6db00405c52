/*
 * Starts a player ability run whenever an AbilityTriggered component is added in the game context.
 * All the work happens on the single player entity: the countdown is refilled, invulnerability is
 * extended to cover the run, isAbilityRun is raised, and a per-ability usage counter is bumped
 * before an AbilityActivated entity is created. Execute ignores the collected list, so several
 * triggers gathered in one frame still produce one activation.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class PlayerAbilityActivateSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext gameContext;

        public PlayerAbilityActivateSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AbilityTriggered.Added());
        }

        /// <summary>
        /// Only player state is checked, so every collected entity passes or fails together;
        /// without the AbilityDuration that the setup system provides, nothing starts.
        /// </summary>
        protected override bool Filter(GameEntity entity)
        {
            GameEntity player = gameContext.playerEntity;
            return player.hasAbilityDuration;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity player = gameContext.playerEntity;
            // Refilling progress to the full duration restarts the countdown that the duration
            // system decrements each frame.
            player.ReplaceAbilityDurationProgress(player.abilityDuration.Duration);

            // Existing invulnerability is never shortened: with a 5 s duration and 8 s left, 8 is
            // kept; with 2 s left, it becomes 5.
            float timeLeft = player.hasInvulnerability ? player.invulnerability.TimeLeft : 0;
            float time = Mathf.Max(player.abilityDuration.Duration, timeLeft);
            player.ReplaceInvulnerability(time);

            player.isAbilityRun = true;
            UpdateAbilityCounter();
        }

        /// <summary>
        /// Counts activations per ability name, adding the name with a count of 1 on first use;
        /// when the player has no dictionary, the AbilityActivated entity is skipped as well.
        /// </summary>
        private void UpdateAbilityCounter()
        {
            GameEntity player = gameContext.playerEntity;
            if (!player.hasEndlessAbilityCollectionDictionary)
            {
                return;
            }

            if (player.endlessAbilityCollectionDictionary.Map
                .ContainsKey(player.currentCharacterAbiltyName.AbilityName))
            {
                player.endlessAbilityCollectionDictionary.Map[player.currentCharacterAbiltyName.AbilityName]++;
            }
            else
            {
                player.endlessAbilityCollectionDictionary.Map.Add(player.currentCharacterAbiltyName.AbilityName, 1);
            }

            // A separate entity carries the ability type in an AbilityActivated component and is
            // flagged isDestroyed immediately after creation.
            GameEntity activatedEntity = gameContext.CreateEntity();
            activatedEntity.AddAbilityActivated(player.ability.AbilityType);
            activatedEntity.isDestroyed = true;
        }
    }
}
