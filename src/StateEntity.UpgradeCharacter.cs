public sealed partial class StateEntity {

    public UpgradeCharacterComponent upgradeCharacter { get { return (UpgradeCharacterComponent)GetComponent(StateComponentsLookup.UpgradeCharacter); } }
    public bool hasUpgradeCharacter { get { return HasComponent(StateComponentsLookup.UpgradeCharacter); } }

    /// <summary>
    /// Any int is accepted, including zero and negatives; no id lookup happens here.
    /// </summary>
    public void AddUpgradeCharacter(int newCharacterId) {
        var index = StateComponentsLookup.UpgradeCharacter;
        // A pooled instance may still carry an earlier CharacterId, for example 7, until the next
        // line sets the new one.
        var component = (UpgradeCharacterComponent)CreateComponent(index, typeof(UpgradeCharacterComponent));
        component.CharacterId = newCharacterId;
        AddComponent(index, component);
    }

    public void ReplaceUpgradeCharacter(int newCharacterId) {
        var index = StateComponentsLookup.UpgradeCharacter;
        var component = (UpgradeCharacterComponent)CreateComponent(index, typeof(UpgradeCharacterComponent));
        component.CharacterId = newCharacterId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when the entity lacks this component.
    /// </summary>
    public void RemoveUpgradeCharacter() {
        RemoveComponent(StateComponentsLookup.UpgradeCharacter);
    }
}
