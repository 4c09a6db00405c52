/*
 * Each time the world gains the EndlessLevelElementsEmpty flag, shuffles which score-token flavour
 * appears in the world's level elements, separately within the basic, medium and big sizes. The
 * constructor builds three fixed five-type lists, a pool per size that marks which types are
 * already taken, and a replacements map that starts as identity. RefreshReplacementMap gives every
 * type a replacement drawn from its own size's pool without reuse, so each size gets a permutation
 * of its flavours. Execute then rewrites the type and asset name of every enabled collectible
 * whose type is a key in the map. Types outside the three lists are left untouched.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
    public class WorldEndlessRandomizeTokensSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext gameContext;

        /// <summary>
        /// Maps each sized score type to the type that replaces it in the current batch.
        /// </summary>
        Dictionary<CollectibleType, CollectibleType> replacementsMap;

        List<CollectibleType> basicCollectables;
        /// <summary>
        /// Pool entries record which types have already been handed out during one refresh of that
        /// size.
        /// </summary>
        List<CollectibleTypePool> basicPool;

        List<CollectibleType> mediumCollectables;
        List<CollectibleTypePool> mediumPool;

        List<CollectibleType> bigCollectables;
        List<CollectibleTypePool> bigPool;

        public WorldEndlessRandomizeTokensSystem(Contexts contexts) : base(contexts.game)
        {
            gameContext = contexts.game;

            replacementsMap = new Dictionary<CollectibleType, CollectibleType>(new CollectibleTypeComparer());

            // Basic Collectables
            {
                basicCollectables = GetBasicCollectibles();
                basicPool = new List<CollectibleTypePool>();

                for (int i = 0; i < basicCollectables.Count; i++)
                {
                    basicPool.Add(
                        new CollectibleTypePool()
                        {
                            type = basicCollectables[i],
                            selected = false
                        }
                    );

                    // Dictionary.Add throws on a duplicate key, so the three lists must not share
                    // a type.
                    replacementsMap.Add(basicCollectables[i], basicCollectables[i]);
                }
            }

            // Medium Collectables
            {
                mediumCollectables = GetMediumCollectibles();
                mediumPool = new List<CollectibleTypePool>();

                for (int i = 0; i < mediumCollectables.Count; i++)
                {
                    mediumPool.Add(
                        new CollectibleTypePool()
                        {
                            type = mediumCollectables[i],
                            selected = false
                        }
                    );

                    replacementsMap.Add(mediumCollectables[i], mediumCollectables[i]);
                }
            }

            // Big Collectables
            {
                bigCollectables = GetBigCollectibles();
                bigPool = new List<CollectibleTypePool>();

                for (int i = 0; i < bigCollectables.Count; i++)
                {
                    bigPool.Add(
                        new CollectibleTypePool()
                        {
                            type = bigCollectables[i],
                            selected = false
                        }
                    );

                    replacementsMap.Add(bigCollectables[i], bigCollectables[i]);
                }
            }
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.EndlessLevelElementsEmpty);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isEndlessLevelElementsEmpty;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            GameEntity worldEntity = gameContext.worldEntity;

            List<LevelElementData> levelElements = worldEntity.world.levelElements;

            RefreshReplacementMap();

            foreach (LevelElementData item in levelElements)
            {
                // Disabled collectibles keep their type and asset.
                if (!item.Collectible.IsEnabled)
                    continue;

                if (replacementsMap.ContainsKey(item.Collectible.Type))
                {
                    item.Collectible.Type = replacementsMap[item.Collectible.Type];
                    // The asset name is looked up again because it depends on the new type.
                    item.AssetName = LevelElementsHelper.GetAssetNameByType(item.Collectible.Type);
                }
            }
        }

        private void RefreshReplacementMap()
        {
            // Do the basic
            for (int i = 0; i < basicCollectables.Count; i++)
            {
                // leftTypes counts down 5, 4, 3, 2, 1, which is always the number of
                // still-unselected entries in the pool.
                CollectibleType newType = GetNewCollectibleType(basicPool, basicCollectables[i], basicCollectables.Count - i);
                replacementsMap[basicCollectables[i]] = newType;
            }

            // The pool is reset after each size so that all entries are free on the next refresh.
            ResetPool(basicPool);

            // Do the medium
            for (int i = 0; i < mediumCollectables.Count; i++)
            {
                CollectibleType newType = GetNewCollectibleType(mediumPool, mediumCollectables[i], mediumCollectables.Count - i);
                replacementsMap[mediumCollectables[i]] = newType;
            }

            ResetPool(mediumPool);

            // Do the big
            for (int i = 0; i < bigCollectables.Count; i++)
            {
                CollectibleType newType = GetNewCollectibleType(bigPool, bigCollectables[i], bigCollectables.Count - i);
                replacementsMap[bigCollectables[i]] = newType;
            }

            ResetPool(bigPool);
        }

        /// <summary>
        /// Starts at a random pool index and walks forward cyclically, counting only unselected
        /// entries, until it reaches the selectedTarget-th one. It then marks that entry selected
        /// and returns its type. Example: five free entries, target 2, start index 3: index 3
        /// counts 1, index 4 counts 2 and is chosen.
        /// </summary>
        private CollectibleType GetNewCollectibleType(List<CollectibleTypePool> pool, CollectibleType defaultType, int leftTypes)
        {
            CollectibleType newType = defaultType;

            // Integer Random.Range excludes the upper bound, so the target is 1 to leftTypes - 1;
            // with one type left, the range collapses and the target is 1.
            int selectedTarget = Random.Range(1, leftTypes);

            int selected = 0;
            int cursor = 0;
            int index = Random.Range(0, pool.Count);
            // The loop ends because at least selectedTarget entries are still unselected, since
            // leftTypes entries remain free at every step.
            while (selected < selectedTarget)
            {
                cursor = index % pool.Count;

                if (!pool[cursor].selected)
                {
                    selected++;
                    newType = pool[cursor].type;
                }

                index++;
            }

            // cursor is left on the last visited entry, which is the one just chosen.
            pool[cursor].selected = true;

            return newType;
        }

        private void ResetPool(List<CollectibleTypePool> pool)
        {
            for (int i = 0; i < pool.Count; i++)
            {
                pool[i].selected = false;
            }
        }

        private List<CollectibleType> GetBasicCollectibles()
        {
            List<CollectibleType> result = new List<CollectibleType>();

            result.Add(CollectibleType.ScoreJelly);
            result.Add(CollectibleType.ScoreIceCream);
            result.Add(CollectibleType.ScoreCake);
            result.Add(CollectibleType.ScoreFruit);
            result.Add(CollectibleType.ScoreCandy);

            return result;
        }

        private List<CollectibleType> GetMediumCollectibles()
        {
            List<CollectibleType> result = new List<CollectibleType>();

            result.Add(CollectibleType.MediumScoreJelly);
            result.Add(CollectibleType.MediumScoreIceCream);
            result.Add(CollectibleType.MediumScoreCake);
            result.Add(CollectibleType.MediumScoreFruit);
            result.Add(CollectibleType.MediumScoreCandy);

            return result;
        }

        private List<CollectibleType> GetBigCollectibles()
        {
            List<CollectibleType> result = new List<CollectibleType>();

            result.Add(CollectibleType.BigScoreJelly);
            result.Add(CollectibleType.BigScoreIceCream);
            result.Add(CollectibleType.BigScoreCake);
            result.Add(CollectibleType.BigScoreFruit);
            result.Add(CollectibleType.BigScoreCandy);

            return result;
        }

        /// <summary>
        /// A class rather than a struct, so setting selected through the list updates the stored
        /// entry.
        /// </summary>
        class CollectibleTypePool
        {
            public CollectibleType type;
            public bool selected;
        }
    }
}
