/*
 * Reacts to OpenUrl components added in the state context. Each address is handed to
 * Application.OpenURL and the entity is flagged destroyed, so a request is opened only once.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Opens each requested address in the browser, then removes the request entity.
    /// </summary>
    public class OpenUrlSystem : ReactiveSystem<StateEntity>
    {
        public OpenUrlSystem(Contexts contexts) : base(contexts.state)
        {
        }

        protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
        {
            return context.CreateCollector(StateMatcher.OpenUrl.Added());
        }

        protected override bool Filter(StateEntity entity)
        {
            // The component is checked again because it may be gone by the time Execute runs.
            return entity.hasOpenUrl;
        }

        protected override void Execute(List<StateEntity> entities)
        {
            foreach (var e in entities)
            {
                Application.OpenURL(e.openUrl.Url);
                e.isDestroyed = true;
            }
        }
    }
}
