public sealed partial class StateEntity {

    /// <summary>
    /// Read hasUpgradeCompanion first; this getter throws when nothing is attached rather than
    /// returning null.
    /// </summary>
    public UpgradeCompanionComponent upgradeCompanion { get { return (UpgradeCompanionComponent)GetComponent(StateComponentsLookup.UpgradeCompanion); } }
    public bool hasUpgradeCompanion { get { return HasComponent(StateComponentsLookup.UpgradeCompanion); } }

    /// <summary>
    /// An entity may hold UpgradeCharacter and UpgradeCompanion components at once, since they use
    /// separate index slots.
    /// </summary>
    public void AddUpgradeCompanion(int newCompanionId) {
        var index = StateComponentsLookup.UpgradeCompanion;
        var component = (UpgradeCompanionComponent)CreateComponent(index, typeof(UpgradeCompanionComponent));
        component.CompanionId = newCompanionId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: Replace(3) on an entity holding CompanionId 5 leaves one component with CompanionId
    /// 3 and pushes the old one to the pool.
    /// </summary>
    public void ReplaceUpgradeCompanion(int newCompanionId) {
        var index = StateComponentsLookup.UpgradeCompanion;
        var component = (UpgradeCompanionComponent)CreateComponent(index, typeof(UpgradeCompanionComponent));
        component.CompanionId = newCompanionId;
        ReplaceComponent(index, component);
    }

    public void RemoveUpgradeCompanion() {
        RemoveComponent(StateComponentsLookup.UpgradeCompanion);
    }
}
