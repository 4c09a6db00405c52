using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    /// <summary>
    /// An obstacle changed into candies leaves the level, and the candies, one of each type given,
    /// stand in its place moved by the offset, one unit apart in a row.
    /// </summary>
    public class ChangeIntoCandiesSystem : ReactiveSystem<GameEntity> {
        private readonly GameContext gameContext;

        public ChangeIntoCandiesSystem(Contexts contexts) : base(contexts.game) {
            gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.ChangeIntoCandies.Added());
        }

        protected override bool Filter(GameEntity entity) {
            return entity.hasChangeIntoCandies && entity.hasPosition;
        }

        protected override void Execute(List<GameEntity> entities) {
            foreach (GameEntity entity in entities) {
                Vector3 position = entity.position.Value + (Vector3)entity.changeIntoCandies.Offset;
                foreach (CollectibleType type in entity.changeIntoCandies.TokensToUse) {
                    var candy = new LevelElementData();
                    candy.AssetName = LevelElementsHelper.GetAssetNameByType(type);
                    candy.Position = position;
                    candy.Collectible.IsEnabled = true;
                    candy.Collectible.Type = type;
                    gameContext.CreateLevelElement(candy, false);
                    position += Vector3.right;
                }

                entity.isDestroyed = true;
            }
        }
    }
}
