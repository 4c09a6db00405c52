/*
 * Counts collectibles picked up during a run toward collect-type daily missions and records first
 * pickups of the four Christmas parts. Initialize caches whether the world has a
 * DailyMissionCollect dictionary and loads which Christmas pictures MidenoUserPrefs already holds.
 * Each batch of collected entities with collectible data raises the per-type counter in the
 * dictionary that DailyMissionInitSystem filled, and DailyMissionResultSendSystem adds those
 * counters to saved progress at run end. The Christmas checks sit inside CountTokens, so they only
 * run when the collect dictionary exists.
 */
using Entitas;
using System.Collections.Generic;
using Mideno.Common.UI;

namespace Selrolor.MinisRun
{
    public class DailyMissionCountTokenSystem : ReactiveSystem<GameEntity>, IInitializeSystem
    {
        private readonly GameContext gameContext;

        private bool isMissionActive;

        private int CharCollectMissionProcess;

        private string targetItem;

        /// <summary>
        /// These mirror the Christmas_pics prefs, so each key is written only on the first pickup
        /// of its part.
        /// </summary>
        private bool hadPics1;
        private bool hadPics2;
        private bool hadPics3;
        private bool hadPics4;

        public DailyMissionCountTokenSystem(Contexts contexts) : base(contexts.game)
        {
            this.gameContext = contexts.game;
        }

        /// <summary>
        /// Must run after DailyMissionInitSystem so hasDailyMissionCollect reflects this run's
        /// missions; the feature adds that system first.
        /// </summary>
        public void Initialize()
        {
            CharCollectMissionProcess = MidenoUserPrefs.GetInt("CharCollectProcess", 0);
            GameEntity world = gameContext.worldEntity;
            isMissionActive = world.hasDailyMissionCollect;

            // Any non-zero stored value counts as already owned.
            if (MidenoUserPrefs.GetInt("Christmas_pics1", 0) != 0)
            {
                hadPics1 = true;
            }
            if (MidenoUserPrefs.GetInt("Christmas_pics2", 0) != 0)
            {
                hadPics2 = true;
            }
            if (MidenoUserPrefs.GetInt("Christmas_pics3", 0) != 0)
            {
                hadPics3 = true;
            }
            if (MidenoUserPrefs.GetInt("Christmas_pics4", 0) != 0)
            {
                hadPics4 = true;
            }
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCollectibleData;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Collected);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (isMissionActive)
            {
                CountTokens(entities);
            }      
        }

        private void CountTokens(List<GameEntity> entities)
        {
            foreach (GameEntity e in entities)
            {
                // Maps a collectible type to the mission group it feeds and the count gathered
                // this run; types absent from the map are not counted.
                Dictionary<CollectibleType, System.Collections.Generic.KeyValuePair<DailyMissionGroup, int>> missionDict = gameContext.worldEntity.dailyMissionCollect.MissionDict;
                if (missionDict.ContainsKey(e.collectibleData.Type))
                {
                    // KeyValuePair is immutable, so the entry is rebuilt with the same group and
                    // the count plus one, e.g. (group, 2) becomes (group, 3).
                    missionDict[e.collectibleData.Type] = new System.Collections.Generic.KeyValuePair<DailyMissionGroup, int>(missionDict[e.collectibleData.Type].Key, missionDict[e.collectibleData.Type].Value + 1);
                }

                // A part picked up before TTCR_Tutorial.isTutorialOver is set is not recorded.
                if (e.collectibleData.Type == CollectibleType.Christmas_part1 && TTCR_Tutorial.isTutorialOver)
                {
                    if (!hadPics1)
                    {
                        MidenoUserPrefs.SetInt("Christmas_pics1", 1);
                        hadPics1 = true;
                    }
                }
                if (e.collectibleData.Type == CollectibleType.Christmas_part2 && TTCR_Tutorial.isTutorialOver)
                {
                    if (!hadPics2)
                    {
                        MidenoUserPrefs.SetInt("Christmas_pics2", 1);
                        hadPics2 = true;
                    }
                }
                if (e.collectibleData.Type == CollectibleType.Christmas_part3 && TTCR_Tutorial.isTutorialOver)
                {
                    if (!hadPics3)
                    {
                        MidenoUserPrefs.SetInt("Christmas_pics3", 1);
                        hadPics3 = true;
                    }
                }
                if (e.collectibleData.Type == CollectibleType.Christmas_part4 && TTCR_Tutorial.isTutorialOver)
                {
                    if (!hadPics4)
                    {
                        MidenoUserPrefs.SetInt("Christmas_pics4", 1);
                        hadPics4 = true;
                    }
                }
            }
        }
    }
}
