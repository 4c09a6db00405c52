/*
 * Passes each newly added loading-screen character value on a UI entity to every listener held by
 * listener entities. The collector gathers entities when the component is added, and Execute then
 * calls each listener with the source entity and its character.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LoadingScreenCharacterEventSystem : ReactiveSystem<UIEntity> {

    readonly IGroup<UIEntity> _listeners;

    public LoadingScreenCharacterEventSystem(Contexts contexts) : base(contexts.uI) {
        _listeners = contexts.uI.GetGroup(UIMatcher.LoadingScreenCharacterListener);
    }

    protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context) {
        return context.CreateCollector(UIMatcher.LoadingScreenCharacter.Added());
    }

    /// <summary>
    /// The component can be removed between collection and execution, so entities without it are
    /// skipped here.
    /// </summary>
    protected override bool Filter(UIEntity entity) {
        return entity.hasLoadingScreenCharacter;
    }

    protected override void Execute(List<UIEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.loadingScreenCharacter;
            // Every listener entity is visited once per changed entity, and it may hold several
            // listeners in its list.
            foreach (var listenerEntity in _listeners) {
                foreach (var listener in listenerEntity.loadingScreenCharacterListener.value) {
                    listener.OnLoadingScreenCharacter(entity, component.character);
                }
            }
        }
    }
}
