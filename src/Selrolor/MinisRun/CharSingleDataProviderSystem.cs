/*
 * Answers single-character requests: each UI entity that gains Setup and has a character single
 * request receives the data for its own CharId from DataProviderHelper.GetCharData.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    public class CharSingleDataProviderSystem : ReactiveSystem<UIEntity> {

        public CharSingleDataProviderSystem(Contexts contexts) : base(contexts.uI) {
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.hasUICharSingleRequest;
        }

        /// <summary>
        /// The lookup runs per entity because each request carries its own id;
        /// RefreshCharacterSelectionSystem creates entities of exactly this shape.
        /// </summary>
        protected override void Execute(List<UIEntity> entities) {
            foreach (UIEntity entity in entities) {
                CSCharacterData character = DataProviderHelper.GetCharData(entity.uICharSingleRequest.CharId);
                entity.AddUICharSingleResponse(character);
            }
        }
    }
}
