/*
 * Asks for the automatic cross-promo news after a scene loads, once the player is on the home
 * screen with the tutorials done. It reacts to NewSceneLoaded UI entities and checks shared state.
 * It then creates a state entity that ValvaTorCrossPromoSystem collects and shows. The
 * isValvaTorAutoNewsRequest flag it checks is set by that system's auto-news-ready callback.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ValvaTorAutoNewsShowSystem : ReactiveSystem<UIEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;

        public ValvaTorAutoNewsShowSystem(Contexts contexts) : base(contexts.uI)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.NewSceneLoaded);
        }

        protected override bool Filter(UIEntity entity)
        {
            return stateContext.valvaTorEntity != null;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The conditions read only shared state, not the collected entity, so two
                // scene-loaded entities in one batch produce two requests.
                if (stateContext.activeScreen.ScreenId.Equals(ScreenId.HomeScreen)
                    && stateContext.valvaTorEntity != null
                    && stateContext.valvaTorEntity.isValvaTorAutoNewsRequest
                    && !stateContext.sessionEntity.isGameFirstLaunch 
                    && TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.EndTutorial)
                    )
                {
                    ShowAutoNews();
                }
            }
        }

        private void ShowAutoNews()
        {
            var crossPromoEntity = stateContext.CreateEntity();
            crossPromoEntity.isValvaTorCall = true;
            crossPromoEntity.AddValvaTorCrossPromo(true, false);
        }
    }
}
