public sealed partial class StateEntity {

    public UDIDHashComponent uDIDHash { get { return (UDIDHashComponent)GetComponent(StateComponentsLookup.UDIDHash); } }
    public bool hasUDIDHash { get { return HasComponent(StateComponentsLookup.UDIDHash); } }

    /// <summary>
    /// Stores the string as given; nothing here hashes, trims or checks it for null or empty.
    /// </summary>
    public void AddUDIDHash(string newUDID) {
        var index = StateComponentsLookup.UDIDHash;
        var component = (UDIDHashComponent)CreateComponent(index, typeof(UDIDHashComponent));
        component.UDID = newUDID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace with the same string still fires the replaced event, because each call attaches a
    /// different component instance.
    /// </summary>
    public void ReplaceUDIDHash(string newUDID) {
        var index = StateComponentsLookup.UDIDHash;
        var component = (UDIDHashComponent)CreateComponent(index, typeof(UDIDHashComponent));
        component.UDID = newUDID;
        ReplaceComponent(index, component);
    }

    public void RemoveUDIDHash() {
        RemoveComponent(StateComponentsLookup.UDIDHash);
    }
}
