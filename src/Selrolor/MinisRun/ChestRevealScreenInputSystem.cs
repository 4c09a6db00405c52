/*
 * Reacts to chest-reveal screen events in the UI context. It either closes the reveal dialog and
 * asks for a screen refresh, or requests a scene change to the character or companion selection
 * scene. Each collected entity runs at most one action and is then flagged destroyed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class ChestRevealScreenInputSystem : ReactiveSystem<UIEntity>
    {
        private readonly UIContext uiContext;

        public ChestRevealScreenInputSystem( Contexts contexts ) : base( contexts.uI )
        {
            this.uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.ChestRevealScreen);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true; 
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var entity in entities)
            {
                // When several flags are set on one entity, close takes priority over the two
                // navigation flags.
                if(entity.isCloseScreen)
                {
                    CloseScreen();
                }
                else if(entity.isUIOpenCharSelection)
                {
                    OpenCharSelectScreen();
                } 
                else if(entity.isUIOpenCompSelection)
                {
                    OpenCompSelectScreen();
                }

                entity.isDestroyed = true;
            }
        }

        private void CloseScreen()
        {
           var dialog = uiContext.GetDialog<ChestRevealScreen>();
           // Closing pops the dialog from the opened-screens stack and makes the next top screen
           // active. The refresh is requested afterwards, as a separate UI entity.
           uiContext.CloseDialog(dialog);
           uiContext.RefreshScreen();
        }

        private void OpenCharSelectScreen()
        {
            var entity = uiContext.CreateEntity();
            // The scene change is only requested here, as a component on a new UI entity.
            entity.AddChangeScene("charSelect", false);
        }

        private void OpenCompSelectScreen()
        {
            var entity = uiContext.CreateEntity();
            entity.AddChangeScene("compSelect", false);
        }
    }
}
