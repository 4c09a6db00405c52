/*
 * Each newly added data listener on a UI entity is told once whether the video gallery is
 * available. Its listener component is then removed and the entity flagged destroyed.
 */
using Entitas;
using System;
using System.Collections.Generic;
using VALVATOR;
using VALVATOR.O7ADSDK;
using UnityEngine;

/// <summary>
/// Updates the video gallery button state.
/// </summary>
public class ValvaTorUIModifierSystem : ReactiveSystem<UIEntity>
{
    private readonly StateContext stateContext;

    public ValvaTorUIModifierSystem(Contexts context) : base(context.uI)
    {
        stateContext = context.state;
    }

    protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
    {
        return context.CreateCollector(UIMatcher.ValvaTorDataListener.Added());
    }

    protected override bool Filter(UIEntity entity) => stateContext.valvaTorEntity != null;
    protected override void Execute(List<UIEntity> entities)
    {
        foreach (var e in entities)
        {
            // This returns from the whole method, leaving later listeners in the batch without an
            // update.
            if (stateContext.valvaTorEntity == null)
                return;

            O7ADVideoGalleryAdManager manager = stateContext.valvaTorEntity.valvaTorVideoGalleryManager.Manager;
            bool isVideoGalleryAvailable = false;
            // An exception from the availability query is logged and counted as unavailable, so
            // the button is still updated with false.
            try 
            {
                isVideoGalleryAvailable = manager.IsVideoGalleryAvailable();
            }
            catch(System.Exception exc)
            {
                Debug.LogError("[VALVATOR - video gallery]"+exc);
            }

            e.valvaTorDataListener.listener.UpdateVideoGalleryButton(isVideoGalleryAvailable);
            e.RemoveValvaTorDataListener();
            e.isDestroyed = true;
        }
    }
}
