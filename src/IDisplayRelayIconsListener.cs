/*
 * Receives a UI entity and a list of character ids for relay icons.
 */
using System.Collections.Generic;

public interface IDisplayRelayIconsListener {
    void OnDisplayRelayIcons(UIEntity entity, List<int> CharIds);
}
