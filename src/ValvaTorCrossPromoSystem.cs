/*
 * Connects the ValvaTor cross-promo manager to the game. Initialize subscribes to the manager's
 * four news callbacks, and TearDown removes them. The ready callbacks record state on the ValvaTor
 * entity, and the manual-close callback asks the UI for a grid button update. The reactive part
 * handles cross-promo request entities, such as those ValvaTorAutoNewsShowSystem creates. It shows
 * whichever news the request asks for and the manager reports ready.
 */
using Entitas;
using VALVATOR;
using System.Collections.Generic;
using UnityEngine;

public class ValvaTorCrossPromoSystem : ReactiveSystem<StateEntity>, IInitializeSystem, ITearDownSystem
{
    private VALVATORCrossPromoManager crossPromoManager;

    readonly StateContext stateContext;
    private readonly UIContext uiContext;
    
    public ValvaTorCrossPromoSystem(Contexts context) : base(context.state)
    {
        stateContext = context.state;
        uiContext = context.uI;
    }

    public void Initialize()
    {
        
        if (stateContext.valvaTorEntity == null)
        {
            return;
        }

        // The manager is stored here for Execute and SetGridButtonImage; when the entity is
        // missing, no handlers are subscribed.
        crossPromoManager = stateContext.valvaTorEntity.valvaTorCrossPromoManager.Manager;
        
        crossPromoManager.OnAutoNewsClosed += OnAutoNewsClosed;
        crossPromoManager.OnManualNewsClosed += OnManualNewsClosed;
        crossPromoManager.OnAutoNewsReady += OnAutoNewsReady;
        crossPromoManager.OnManualNewsReady += OnManualNewsReady;
    }

    public void TearDown()
    {
        if (stateContext.valvaTorEntity == null)
        {
            return;
        }
        
        // The manager is read again from the entity instead of the stored field, so handlers are
        // removed from whichever manager the entity holds at teardown.
        crossPromoManager = stateContext.valvaTorEntity.valvaTorCrossPromoManager.Manager;
        
        crossPromoManager.OnAutoNewsClosed -= OnAutoNewsClosed;
        crossPromoManager.OnManualNewsClosed -= OnManualNewsClosed;
        crossPromoManager.OnAutoNewsReady -= OnAutoNewsReady;
        crossPromoManager.OnManualNewsReady -= OnManualNewsReady;
    }
    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
    {
        return context.CreateCollector(StateMatcher.ValvaTorCrossPromo);
    }

    protected override bool Filter(StateEntity entity)
    {
        // Only entities flagged isValvaTorCall are handled.
        return entity.isValvaTorCall && stateContext.valvaTorEntity != null;
    }

    protected override void Execute(List<StateEntity> entities)
    {
        foreach (var entity in entities)
        {
            //Check for internet
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ShowErrorPopUp(ExplanationType.NoInternet);
                entity.isDestroyed = true;
                // Return leaves the whole method, so later entities in the same batch are neither
                // shown nor destroyed; for example, two requests while offline give one popup and
                // one destroyed entity.
                return;
            }

            if (entity.hasValvaTorCrossPromo)
            {
                // Both flags are checked independently, so one request can show both news types; a
                // flag whose news is not ready is skipped silently.
                if (entity.valvaTorCrossPromo.isAutoNews && crossPromoManager.IsAutoNewsReady())
                {
                    //auto news event
                    crossPromoManager.ShowAutoNews();
                }
                
                if (entity.valvaTorCrossPromo.isManualNews &&
                        crossPromoManager.IsManualNewsReady())
                {
                    //manual news event
                    crossPromoManager.ShowManualNews();
                }
            }
        }
    }

    private void OnManualNewsReady(bool isReady)
    {
        SetGridButtonImage(isReady);
    }

    private void OnAutoNewsReady(bool isReady)
    {
        // The flag is set whatever isReady holds; ValvaTorAutoNewsShowSystem needs it before
        // requesting auto news on the home screen.
        stateContext.valvaTorEntity.isValvaTorAutoNewsRequest = true;
    }
    
    private void OnManualNewsClosed()
    {
        Debug.Log("ValvaTorCrossPromoSystem-->OnManualNewsClosed()");
        UpdateGridButtonImage();
    }

    private void OnAutoNewsClosed()
    {
        
    }

    private void UpdateGridButtonImage()
    {
        var request = uiContext.CreateEntity();
        request.isValvaTorGridButtonUpdateRequest = true;
    }

    /// <summary>
    /// Stores the ready state and the manual news button image path on the ValvaTor entity.
    /// </summary>
    private void SetGridButtonImage(bool isReady)
    {
        var imagePath = crossPromoManager.GetManaulNewsButtonPath();
        stateContext.valvaTorEntity.ReplaceValvaTorData(isReady, imagePath);
    }
    
    private void ShowErrorPopUp(ExplanationType type)
    {
        var showExplanationEvent = uiContext.CreateEntity();
        showExplanationEvent.isUIAction = true;
        showExplanationEvent.AddUIDisplayExplanation(type);
    }
}
