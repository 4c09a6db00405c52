using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Hands each setup entity to the dialog it names, with whatever responses the data provider
    /// systems have added to it; so it has to run after them. The entity is used up.
    /// </summary>
    public class SetupDialogSystem : ReactiveSystem<UIEntity> {

        public SetupDialogSystem(Contexts contexts) : base(contexts.uI) {
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
            return context.CreateCollector(UIMatcher.Setup);
        }

        protected override bool Filter(UIEntity entity) {
            return entity.hasSetup;
        }

        protected override void Execute(List<UIEntity> entities) {
            foreach (UIEntity entity in entities) {
                BaseUI dialog = entity.setup.dialog;
                // A dialog destroyed since the request, e.g. by a scene change, gets nothing.
                if (dialog != null) {
                    dialog.SetData(entity);
                }
                entity.isDestroyed = true;
            }
        }
    }
}
