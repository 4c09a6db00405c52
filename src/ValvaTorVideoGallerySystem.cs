/*
 * Shows the ad video gallery when the ValvaTorVideoGallery component is added to a state entity.
 * Initialize caches the gallery manager from the valvaTor entity and returns early when that
 * entity is missing. Execute then uses the cached manager. With no internet it creates a UI action
 * entity carrying a NoInternet explanation instead, and when the gallery is unavailable it only
 * logs.
 */
using System.Collections.Generic;
using Entitas;
using VALVATOR;
using UnityEngine;

public class ValvaTorVideoGallerySystem : ReactiveSystem<StateEntity>, IInitializeSystem
{
    private O7ADVideoGalleryAdManager videoGalleryManager;

    public ValvaTorVideoGallerySystem(Contexts context) : base(context.state)
    {
    }

    /// <summary>
    /// Reads the shared Contexts instance on each access, not the contexts passed to the
    /// constructor.
    /// </summary>
    private StateContext stateContext => Contexts.sharedInstance.state;

    public void Initialize()
    {
        if (stateContext.valvaTorEntity == null)
        {
            return;
        }
        videoGalleryManager = stateContext.valvaTorEntity.valvaTorVideoGalleryManager.Manager;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.ValvaTorVideoGallery.Added());
    }

    protected override bool Filter(StateEntity entity)
    {
        return stateContext.valvaTorEntity != null;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        // Reachability is checked first, so when offline the manager is not queried at all.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowErrorPopUp(ExplanationType.NoInternet);
        }
        else if (videoGalleryManager.IsVideoGalleryAvailable())
        {
            videoGalleryManager.ShowVideoGallery(string.Empty);
        }
        else if (VALVATORBase.VALVATOR_LOG)
        {
            UnityEngine.Debug.Log("Video Gallery is not available");
        }
    }

    private void ShowErrorPopUp(ExplanationType type)
        {
            // The popup is requested as data: a new UI entity flagged isUIAction that carries the
            // explanation type, which this system does not display itself.
            UIEntity uiEntity = Contexts.sharedInstance.uI.CreateEntity();
            uiEntity.isUIAction = true;
            uiEntity.AddUIDisplayExplanation(type);
        }
}
