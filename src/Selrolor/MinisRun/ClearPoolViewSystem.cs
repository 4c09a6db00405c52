/*
 * When an input entity gets DestroyOldSkin, it destroys every pooled object whose asset name
 * contains the old suffix. It also removes those names from the world's cache of loaded prefabs.
 * The pool keys themselves are kept, so their stacks stay in place but empty.
 */
using Entitas;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ClearPoolViewSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext gameContext;

        /// <summary>
        /// Reused scratch list, cleared before and after each use.
        /// </summary>
        private List<String> resourcesToRemove = new List<String>();
        public ClearPoolViewSystem(Contexts contexts) : base(contexts.input)
        {
            gameContext = contexts.game;
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDestroyOldSkin;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.DestroyOldSkin);
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var e in entities)
            {
                RemoveObjectsFromPool(e);
                RemoveLoadedResources(e);
            }
        }

        private void RemoveObjectsFromPool(InputEntity e)
        {
            Dictionary<string, Stack<GameObject>> pools = gameContext.poolContainer.Pools;
            var poolEnumerator = pools.GetEnumerator();
            while(poolEnumerator.MoveNext())
            {
                // This is a substring test, so a suffix "_a" matches both "Tree_a" and "Tree_ab".
                if (poolEnumerator.Current.Key.Contains(e.destroyOldSkin.oldSuffix))
                {
                    // Only the stack's contents change here, not the dictionary, so enumerating
                    // the pools while clearing is allowed.
                    ClearStack(poolEnumerator.Current.Value);
                }
            }
            poolEnumerator.Dispose();
        }

        private void ClearStack(Stack<GameObject> stack)
        {
            while(stack.Count > 0)
            {
                UnityEngine.Object.Destroy(stack.Pop());
            }
        }

        private void RemoveLoadedResources(InputEntity e)
        {
            resourcesToRemove.Clear();
            // Keys are gathered first because removing from a Dictionary during foreach throws
            // InvalidOperationException.
            foreach(var dictionaryPair in gameContext.worldEntity.loadedResources.Map)
            {
                if (dictionaryPair.Key.Contains(e.destroyOldSkin.oldSuffix))
                {
                    resourcesToRemove.Add(dictionaryPair.Key);
                }
            }
            foreach (var resourceKey in resourcesToRemove)
            {
                if (gameContext.worldEntity.loadedResources.Map.ContainsKey(resourceKey))
                {
                    gameContext.worldEntity.loadedResources.Map.Remove(resourceKey);
                }
            }
            resourcesToRemove.Clear();
        }
    }
}
