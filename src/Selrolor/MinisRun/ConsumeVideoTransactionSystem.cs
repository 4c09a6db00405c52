/*
 * When a granted transaction came from a rewarded ad, clears the awarded marker on the ValvaTor
 * singleton entity. If that transaction also holds a prepared bought chest, it requests a free
 * chest opening by creating a new state entity flagged isOpenFreeChest.
 */
using System.Collections.Generic;
using Entitas;

namespace Selrolor.MinisRun {
  public class ConsumeVideoTransactionSystem : ReactiveSystem<StateEntity> {
    readonly StateContext stateContext;

    public ConsumeVideoTransactionSystem(Contexts contexts) : base(contexts.state) {
      this.stateContext = contexts.state;
    }

    protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context) {
      return context.CreateCollector(StateMatcher.TransactionGranted.Added());
    }

    protected override bool Filter(StateEntity entity) {
      return entity.isTransaction && !entity.isTransactionComplete && entity.isValvaTorRewardAdsShow;
    }

    protected override void Execute(List<StateEntity> entities) {
      foreach (var e in entities) {
        if( e.isValvaTorRewardAdsShow ){
          // The has check guards the remove, since Entitas rejects removing a component the entity
          // does not have.
          if( Contexts.sharedInstance.state.valvaTorEntity.hasValvaTorRewardAwarded == true){
            Contexts.sharedInstance.state.valvaTorEntity.RemoveValvaTorRewardAwarded();
          }

          if(e.hasBoughtChestPrepared == true){
            Contexts.sharedInstance.state.CreateEntity().isOpenFreeChest = true;
          }
        }
      }
    }
  }
}
