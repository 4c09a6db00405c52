/*
 * Opens a web view for each UI entity that receives a UIOpenWebview component, passing its
 * viewType to ValvaTorHelpers.ShowWebView. Each entity is then destroyed, so every request is
 * handled only once.
 */
using System.Collections.Generic;
using Entitas;
namespace Selrolor.MinisRun
{
    public class ValvaTorWebViewSystem : ReactiveSystem<UIEntity>
    {
        public readonly StateContext stateContext;
        public readonly UIContext uiContext;

        public ValvaTorWebViewSystem(Contexts contexts)
            : base(contexts.uI)
        {
            stateContext = contexts.state;
            uiContext = contexts.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.UIOpenWebview);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (UIEntity entity in entities)
            {
                // A collected entity can lose the component before Execute runs. It is then
                // destroyed without opening anything.
                if(entity.hasUIOpenWebview)
                {
                    ValvaTorHelpers.ShowWebView(entity.uIOpenWebview.viewType);
                }
                entity.isDestroyed = true;
            }
        }
    }
}
