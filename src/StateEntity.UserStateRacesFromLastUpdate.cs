public sealed partial class StateEntity {

    /// <summary>
    /// Throws if absent, so reading the count before the first Add or Replace fails rather than
    /// yielding 0.
    /// </summary>
    public UserStateRacesFromLastUpdateComponent userStateRacesFromLastUpdate { get { return (UserStateRacesFromLastUpdateComponent)GetComponent(StateComponentsLookup.UserStateRacesFromLastUpdate); } }
    public bool hasUserStateRacesFromLastUpdate { get { return HasComponent(StateComponentsLookup.UserStateRacesFromLastUpdate); } }

    /// <summary>
    /// There is no range check: a zero or negative RacesCount is stored as given.
    /// </summary>
    public void AddUserStateRacesFromLastUpdate(int newRacesCount) {
        var index = StateComponentsLookup.UserStateRacesFromLastUpdate;
        var component = (UserStateRacesFromLastUpdateComponent)CreateComponent(index, typeof(UserStateRacesFromLastUpdateComponent));
        component.RacesCount = newRacesCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// To raise the count from 4 to 5, read it and call Replace(5); Add would throw because the
    /// slot is already filled.
    /// </summary>
    public void ReplaceUserStateRacesFromLastUpdate(int newRacesCount) {
        var index = StateComponentsLookup.UserStateRacesFromLastUpdate;
        var component = (UserStateRacesFromLastUpdateComponent)CreateComponent(index, typeof(UserStateRacesFromLastUpdateComponent));
        component.RacesCount = newRacesCount;
        ReplaceComponent(index, component);
    }

    public void RemoveUserStateRacesFromLastUpdate() {
        RemoveComponent(StateComponentsLookup.UserStateRacesFromLastUpdate);
    }
}
