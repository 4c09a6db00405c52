public sealed partial class StateEntity {

    /// <summary>
    /// Read KeepLocalData only after hasUserStateSolveConflict; this getter throws when the
    /// component is absent.
    /// </summary>
    public UserStateSolveConflictComponent userStateSolveConflict { get { return (UserStateSolveConflictComponent)GetComponent(StateComponentsLookup.UserStateSolveConflict); } }
    public bool hasUserStateSolveConflict { get { return HasComponent(StateComponentsLookup.UserStateSolveConflict); } }

    /// <summary>
    /// Having the component and its KeepLocalData value are separate facts: an entity with false
    /// still has the component attached.
    /// </summary>
    public void AddUserStateSolveConflict(bool newKeepLocalData) {
        var index = StateComponentsLookup.UserStateSolveConflict;
        var component = (UserStateSolveConflictComponent)CreateComponent(index, typeof(UserStateSolveConflictComponent));
        component.KeepLocalData = newKeepLocalData;
        AddComponent(index, component);
    }

    /// <summary>
    /// Switching the choice from true to false goes through Replace; Add would throw because the
    /// slot is already occupied.
    /// </summary>
    public void ReplaceUserStateSolveConflict(bool newKeepLocalData) {
        var index = StateComponentsLookup.UserStateSolveConflict;
        var component = (UserStateSolveConflictComponent)CreateComponent(index, typeof(UserStateSolveConflictComponent));
        component.KeepLocalData = newKeepLocalData;
        ReplaceComponent(index, component);
    }

    public void RemoveUserStateSolveConflict() {
        RemoveComponent(StateComponentsLookup.UserStateSolveConflict);
    }
}
