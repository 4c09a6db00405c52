/*
 * UI-context components: display requests, listener holders and a few flags. Components marked
 * Event(false) make the Entitas generator emit listener code for them, with listeners not bound to
 * the entity that holds the component. Each hand-written listener component holds one interface
 * reference.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[UI, Event(false)]
public sealed class DisplayHighScoreComponent : Entitas.IComponent { }

[UI, Event(false)]
public sealed class DisplayRelayIconsComponent : Entitas.IComponent
{
    /// <summary>
    /// This is a List reference. Changing the list in place does not replace the component, and
    /// Entitas events fire only when the component is added or replaced.
    /// </summary>
    public System.Collections.Generic.List<int> CharIds;
}

[UI]
public sealed class DisplayUDIDComponent : Entitas.IComponent { }

[UI]
public sealed class DisplayUDIDListenerComponent : Entitas.IComponent
{
    public IDisplayUDIDListener listener;
}

[UI]
public sealed class FreeChestStateListenerComponent : Entitas.IComponent
{
    public IFreeChestStateListener listener;
}

[UI]
public sealed class HardCurrencyListenerComponent : Entitas.IComponent
{
    public IHardCurrencyListener listener;
}

/// <summary>
/// This component has no fields, so it is a flag, and the generated API gives it an is-property.
/// </summary>
[UI]
public sealed class IntialSceneDeciderComponent : Entitas.IComponent { }

[UI, Event(false)]
public sealed class LoadingScreenCharacterComponent : Entitas.IComponent
{
    /// <summary>
    /// Holds a Unity GameObject reference. Once Unity destroys that object, the field still points
    /// at it, and it then compares equal to null.
    /// </summary>
    public GameObject character;
}

[UI]
public sealed class SaveDataLoadedListenerComponent : Entitas.IComponent
{
    public ISaveDataLoadedListener listener;
}

[UI]
public sealed class ToggleMusicsListenerComponent : Entitas.IComponent
{
    public IToggleMusicListener listener;
}

[UI]
public sealed class ToggleSoundsListenerComponent : Entitas.IComponent
{
    public IToggleSoundListener listener;
}

[UI]
public sealed class ValvaTorAdTrackingActiveListenerComponent : Entitas.IComponent
{
    public IO7SdkAdTrackingActiveListener listener;
}

[UI]
public sealed class ValvaTorAdTrackingListenerComponent : Entitas.IComponent
{
    public IO7SdkAdTrackingListener listener;
}

[UI]
public sealed class ValvaTorDataListenerComponent : Entitas.IComponent
{
    public IO7SdkVideoGalleryListener listener;
}

[UI]
public sealed class ValvaTorGdprAdProviderSelectionListenerComponent : Entitas.IComponent
{
    public IO7SdkGdprAdProviderSelectionListener listener;
}

[UI]
public sealed class ValvaTorGdprOptOutListenerComponent : Entitas.IComponent
{
    public IO7SdkGdprOptOutListener listener;
}

[UI]
public sealed class ValvaTorGridButtonUpdateRequestComponent : Entitas.IComponent { }

/// <summary>
/// Unique: the context allows only one entity with this component, and the generator adds accessors
/// for it on the context itself.
/// </summary>
[UI, Unique]
public sealed class ValvaTorManualNewsListenerComponent : Entitas.IComponent
{
    public IO7SdkManualNewsButtonUpdateListener listener;
}

[UI, Event(false)]
public sealed class ValvaTorPushNotificationStatusComponent : Entitas.IComponent
{
    /// <summary>
    /// A single bool. Under Event(false), replacing the component with a new status notifies the
    /// listeners.
    /// </summary>
    public bool status;
}
