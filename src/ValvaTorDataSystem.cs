/*
 * Pushes the ValvaTor manual-news state to the UI. When a manual-news listener is added or a
 * grid-button update is requested, the unique listener entity's UpdateGridButton receives the
 * manualNewsReady flag and the button path from the ValvaTor data. Request entities are then
 * flagged destroyed; listener entities stay.
 */
using Entitas;
using System.Collections.Generic;

public class ValvaTorDataSystem : ReactiveSystem<UIEntity>
{
    private readonly UIContext uiContext;
    public ValvaTorDataSystem(Contexts context) : base(context.uI)
    {
        uiContext = context.uI;
    }

    /// <summary>
    /// The state context is read from the shared Contexts instance on each access, not from the
    /// constructor argument.
    /// </summary>
    private StateContext stateContext => Contexts.sharedInstance.state;

    protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
    {
        return context.CreateCollector(UIMatcher.ValvaTorManualNewsListener.Added(), UIMatcher.ValvaTorGridButtonUpdateRequest.Added());
    }

    protected override bool Filter(UIEntity entity) => stateContext.valvaTorEntity != null;

    protected override void Execute(List<UIEntity> entities)
    {
        foreach (var e in entities)
        {
            UIEntity valvaTorEntity = uiContext.valvaTorManualNewsListenerEntity;
            UnityEngine.Debug.Log(string.Format("ValvaTorDataSystem {0}", valvaTorEntity));
            // This returns from the whole method, so without a listener the remaining request
            // entities in the batch are neither handled nor destroyed.
            if (valvaTorEntity == null) return;

            UnityEngine.Debug.Log(string.Format("ValvaTorManualNewsListener {0}", valvaTorEntity.hasValvaTorManualNewsListener));
            if (valvaTorEntity.hasValvaTorManualNewsListener)
            {
                if (stateContext.valvaTorEntity == null)
                    return;
                valvaTorEntity.valvaTorManualNewsListener.listener.UpdateGridButton(stateContext.valvaTorEntity.valvaTorData.manualNewsReady, stateContext.valvaTorEntity.valvaTorData.pathToManualNewsButton);
            }

            if (e.isValvaTorGridButtonUpdateRequest) e.isDestroyed = true;
        }
    }
}
