/*
 * Sends one "finish"/"run" event when a run ends, either because the level-end animation finished
 * or because the player lost. It gathers the end reason, character, run count, score, last chest
 * rarity and duration from the game and state contexts. It also attaches a JSON payload built from
 * a serializable run summary, with the ability map spliced in.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Mideno.Common;
using Mideno.Common.UI;
using VALVATOR;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Selrolor.MinisRun
{
    public class LogGameFinishedSystem : ReactiveSystem<InputEntity>
    {
        readonly GameContext gameContext;
        readonly StateContext stateContext;

        public LogGameFinishedSystem(Contexts contexts) : base(contexts.input)
        {
            this.gameContext = contexts.game;
            this.stateContext = contexts.state;
        }
        
        protected override bool Filter(InputEntity entity)
        {
            return true;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // Either trigger marks a run end; Execute ignores the collected entities and sends a
            // single log per batch, so both firing together yield one event.
            return context.CreateCollector(
                InputMatcher.LevelEndAnimationFinished.Added(),
                InputMatcher.PlayerLost.Added());
        }

        protected override void Execute(List<InputEntity> entities)
        {
            SendGameFinishLog();
        }

        /// <summary>
        /// Serialized by JsonUtility, so these field names become the JSON keys; renaming a field
        /// changes the payload.
        /// </summary>
        [System.Serializable()]
        public class RunFinishSerializable
        {
            public string companion;
            public List<string> characters;
            public double dist;
            public float speed;
            public int coins;
            public string stage;
            public string part;
        }

        void SendGameFinishLog()
        {
            // The event is queued as a state entity flagged for the SDK call rather than sent
            // directly; another system is expected to pick up entities carrying isValvaTorCall.
            StateEntity newStateEntity = stateContext.CreateEntity();
            newStateEntity.isValvaTorCall = true;

            // A dead player reads as "no-energy"; any other end, including a finished level, reads
            // as "cancel".
            string endReason = gameContext.playerEntity.isDead ? "no-energy" : "cancel";

            int selectedCharacterId = gameContext.playerEntity.currentCharacterId.CharId;
            int playedScore = gameContext.worldEntity.score.Value;
            StateEntity endlessCounterEntity = stateContext.GetEntitiesWithName("EndlessRunCount").SingleEntity();
            int prevCounter = endlessCounterEntity.integer.Amount;
            // The stored count is not incremented here; the event reports the next value, e.g. 4
            // stored gives 5.
            int playCounter = prevCounter + 1;
            Rarity chestId = GetChestId();
            string characterName = stateContext.balancingDataEntity.characterStaticBalancingData.Names[selectedCharacterId].ToLower();
            float gameplayDuration = gameContext.worldEntity.runDuration.Duration_MS;
            
            newStateEntity.AddEventCustom(
                "finish",
                "run",
                endReason,
                characterName,
                playCounter,
                playedScore,
                ValvaTorEventsConstants.GetRarityName(ChestType.Race, chestId),
                gameplayDuration,
                GetResJson(), false);
        }

        /// <summary>
        /// Picks the rarity of the last chest collected this run. Without a collected list, a
        /// tutorial-forced chest counts as Common; otherwise, or when the list is empty, the result
        /// is Rarity.None.
        /// </summary>
        Rarity GetChestId()
        {
            List<Rarity> chestsCollectedInOrder = new List<Rarity>();
            
            if (gameContext.playerEntity.hasChestsCollectedList)
                chestsCollectedInOrder = gameContext.playerEntity.chestsCollectedList.ChestsList;
            else if (TutorialHelpers.ForceChestForEndless())
                chestsCollectedInOrder.Add(Rarity.Common);

            return chestsCollectedInOrder.Count > 0 ? chestsCollectedInOrder[chestsCollectedInOrder.Count - 1] : Rarity.None;
        }
        
        string GetResJson()
        {
            List<string> characters = EndlessHelper.GetRelayedCharacterList();

            // speed
            var speed = Contexts.sharedInstance.game.worldEntity.missionData.MissionData.Worldspeed;
            
            // stages
            int stageId = gameContext.worldEntity.endlessCurrentStage.StageId;
            string stageName = stateContext.balancingDataEntity.endlessStagesBalancingData.Map[stageId].Levelid;
            string part;
            // GetDistanceFromPart also fills part through its out parameter; the distance is
            // rounded to two decimals.
            double dist = Math.Round(EndlessHelper.GetDistanceFromPart(gameContext.worldEntity.endlessCurrentPart.PartIndex, out part), 2);
            
            // Without a companion entity the companion field is an empty string.
            var companion = gameContext.companionEntity != null ? gameContext.companionEntity.companionSelectedName.CompName : string.Empty;
            RunFinishSerializable res = new RunFinishSerializable()
            {
                companion = companion,
                speed = speed,
                coins = gameContext.worldEntity.coins.Value,
                stage = stageName,
                characters = characters,
                dist = dist,
                part = part
            };
            string json = JsonUtility.ToJson(res);

            // JsonUtility does not serialize dictionaries, so the ability map goes through
            // JsonHelper and is inserted as an "ability" property into the summary JSON.
            string ability = JsonHelper.ToJson(gameContext.playerEntity.endlessAbilityCollectionDictionary.Map);
            
            return JsonHelper.InsertProperty(json, "ability", ability);
        }
    }
}
