/*
 * Pushes the value of the boolean state entity named "AdTrackingEnabled" to every UI entity that
 * holds a ValvaTorAdTrackingListener. Initialize sends the value already present at startup. After
 * that, each Boolean component the collector reports on that named entity sends the value again.
 */
using Entitas;
using Selrolor.MinisRun;
using System.Collections.Generic;
using System.Linq;

namespace Selrolor.MinisRun {
  public class ValvaTorAdTrackingRefreshSystem : ReactiveSystem<StateEntity>, IInitializeSystem {
    private IGroup<UIEntity> adTrackingListeners;
    private StateContext stateContext;
    private UIContext uiContext;

    public ValvaTorAdTrackingRefreshSystem(Contexts context) : base(context.state) {
      uiContext = context.uI;
      stateContext = context.state;
      adTrackingListeners = uiContext.GetGroup(UIMatcher.ValvaTorAdTrackingListener);
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      // This collects on any Boolean component in the state context, and the name check in Filter
      // narrows it to the ad tracking setting.
      return context.CreateCollector(StateMatcher.Boolean);
    }

    protected override bool Filter(StateEntity entity) {
      return entity.hasName && entity.name.Name == "AdTrackingEnabled";
    }

    protected override void Execute(List<StateEntity> entities) {
      InformListeners(entities);
    }

    public void Initialize() {
      HashSet<StateEntity> entities = stateContext.GetEntitiesWithName("AdTrackingEnabled");
      InformListeners(entities.ToList());
    }

    private void InformListeners(List<StateEntity> entities) {
      foreach (StateEntity entity in entities) {
        // GetEntities returns the group's members at this moment, so a listener added later hears
        // only the next reported value.
        foreach (UIEntity adTrackingEntity in adTrackingListeners.GetEntities()) {
          adTrackingEntity.valvaTorAdTrackingListener.listener.UpdateAdTrackingButton(entity.boolean.Value);
        }
      }
    }
  }
}
