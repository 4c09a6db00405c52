public sealed partial class StateEntity {

    /// <summary>
    /// Throws when no balancing data is attached; check hasWorldSkinsBalancingData first.
    /// </summary>
    public WorldSkinsBalancingDataComponent worldSkinsBalancingData { get { return (WorldSkinsBalancingDataComponent)GetComponent(StateComponentsLookup.WorldSkinsBalancingData); } }
    public bool hasWorldSkinsBalancingData { get { return HasComponent(StateComponentsLookup.WorldSkinsBalancingData); } }

    /// <summary>
    /// Add throws when balancing data is already attached, so loading new data over old needs
    /// Replace.
    /// </summary>
    public void AddWorldSkinsBalancingData(System.Collections.Generic.List<WorldSkinsBalancingData> newMap) {
        var index = StateComponentsLookup.WorldSkinsBalancingData;
        var component = (WorldSkinsBalancingDataComponent)CreateComponent(index, typeof(WorldSkinsBalancingDataComponent));
        component.Map = newMap;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing hands the old component to the pool, and listeners receive both the old and the
    /// new instance in the replaced event.
    /// </summary>
    public void ReplaceWorldSkinsBalancingData(System.Collections.Generic.List<WorldSkinsBalancingData> newMap) {
        var index = StateComponentsLookup.WorldSkinsBalancingData;
        var component = (WorldSkinsBalancingDataComponent)CreateComponent(index, typeof(WorldSkinsBalancingDataComponent));
        component.Map = newMap;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no balancing list is attached.
    /// </summary>
    public void RemoveWorldSkinsBalancingData() {
        RemoveComponent(StateComponentsLookup.WorldSkinsBalancingData);
    }
}
