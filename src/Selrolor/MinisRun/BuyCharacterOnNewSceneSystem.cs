using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// When a new scene has loaded, starts the store purchase of each character waiting to be
    /// bought, then removes the waiting entity.
    /// </summary>
    public class BuyCharacterOnNewSceneSystem : ReactiveSystem<UIEntity>
    {
        private readonly StateContext stateContext;
        private readonly IGroup<StateEntity> charactersToBuy;

        public BuyCharacterOnNewSceneSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;
            charactersToBuy = contexts.state.GetGroup(StateMatcher.CharacterToBuy);
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.NewSceneLoaded.Added());
        }

        protected override bool Filter(UIEntity entity)
        {
            return entity.isNewSceneLoaded && charactersToBuy.count > 0;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (StateEntity characterToBuy in charactersToBuy.GetEntities())
            {
                if (characterToBuy.isDestroyed)
                    continue;

                // No button started this purchase, so the reward is shown without an origin.
                stateContext.CreateEntity().AddValvaTorIapBuyRequest(characterToBuy.characterToBuy.productId, null);
                characterToBuy.isDestroyed = true;
            }
        }
    }
}
