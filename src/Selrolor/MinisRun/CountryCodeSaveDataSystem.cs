/*
 * Stores the current country code as a string. Initialize creates it empty. Each saved-data
 * request named currentCountryCodeSendKey has its string copied into the stored entity, which is
 * then marked to be saved. The request is then flagged destroyed.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CountryCodeSaveDataSystem : ReactiveSystem<StateEntity>,
        IInitializeSystem
    {
        private readonly StateContext stateContext;
        
        /// <summary>
        /// The stored name and the send name differ, so Filter never matches the stored entity
        /// itself.
        /// </summary>
        public const string currentCountryCodeKey = "countryCodeKey";
        public const string currentCountryCodeSendKey = "countryCodeSendKey";

        public CountryCodeSaveDataSystem(Contexts context) : base(context.state)
        {
            stateContext = context.state;
        }

        public void Initialize()
        {
            stateContext.CreateStringData(currentCountryCodeKey, string.Empty, false);
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.SavedData);
        }

        protected override bool Filter(StateEntity entity)
        {
            return entity.isSavedData && entity.name.Name == currentCountryCodeSendKey;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            // The stored entity is fetched once per batch, so when several requests arrive
            // together the last string wins.
            var targetEntity =
                stateContext.GetEntitiesWithName(currentCountryCodeKey).SingleEntity();
            
            foreach (var e in entities)
            {
                targetEntity.ReplaceStringData(e.stringData.Value);
                targetEntity.isToSave = true;

                e.isDestroyed = true;
            }
        }
    }
}
