/*
 * State-context components for the services SDK layer. They hold the main, data, event, push,
 * restore and utility manager objects. Flags cover rate-me answers, push subscription and
 * readiness to load the game. Data components carry logs, the privacy link and config overrides.
 * ValvaTorComponent is Unique, so the context holds at most one entity with it.
 */
using Entitas.CodeGeneration.Attributes;
using VALVATOR;

[State]
public sealed class ValvaTorCallComponent : Entitas.IComponent { }

[State]
[Unique]
public sealed class ValvaTorComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorDataComponent : Entitas.IComponent
{
    /// <summary>
    /// manualNewsReady and pathToManualNewsButton travel together, so a replace sets both at once.
    /// </summary>
    public bool manualNewsReady;
    public string pathToManualNewsButton;
}

[State]
public sealed class ValvaTorDataManagerComponent : Entitas.IComponent
{
    public VALVATORDataManager Manager;
}

[State]
public sealed class ValvaTorEventManagerComponent : Entitas.IComponent
{
    public VALVATOREventManager Manager;
}

[State]
public sealed class ValvaTorGridDownloadedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorLoggerComponent : Entitas.IComponent
{
    /// <summary>
    /// Holds a StringBuilder by reference. Appending to it changes the text without replacing the
    /// component, so no Entitas replace event fires.
    /// </summary>
    public System.Text.StringBuilder stringBuilder;
}

[State]
public sealed class ValvaTorManagerComponent : Entitas.IComponent
{
    public VALVATOR.VALVATORManager Manager;
}

[State]
public sealed class ValvaTorPrivacyURLComponent : Entitas.IComponent
{
    public string url;
}

[State]
public sealed class ValvaTorPushManagerRegisteredComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorPushNotificationManagerComponent : Entitas.IComponent
{
    public VALVATOR.VALVATORPushNotificationManager manager;
}

[State]
public sealed class ValvaTorPushNotificationSubscribeComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorPushNotificationUnSubscribeComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRateMeClosedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRateMeComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRateMeDontLikeComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRateMeLaterComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRateMeNowComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorRateMeShownInSessionComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorReadyToLoadGame : Entitas.IComponent { }

[State]
public sealed class ValvaTorSendLogsComponent : Entitas.IComponent
{
    public string recipientEmail;
    public string subject;
    public string body;
    /// <summary>
    /// attachmentPaths is an array reference, so its contents can change after the component is
    /// added.
    /// </summary>
    public string[] attachmentPaths;
    public int requestCode;
}

[State]
public sealed class ValvaTorUserStateManagerComponent : Entitas.IComponent
{
    /// <summary>
    /// The field's type is VALVATORRestoreManager, so go by that type, not by the component's name.
    /// </summary>
    public VALVATOR.VALVATORRestoreManager Manager;
}

[State]
public sealed class ValvaTorUtilityManagerComponent : Entitas.IComponent
{
    public VALVATOR.VALVATORUtilityManager Manager;
}

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Both components below carry the same BalancingDataOverrideConfig field type. Keeping them as
    /// separate types lets one entity hold both.
    /// </summary>
    [State]
    public sealed class ValvaTorConfigItemsComponent : Entitas.IComponent
    {
        public BalancingDataOverrideConfig Data;
    }

    [State]
    public sealed class ValvaTorExtConfigComponent : Entitas.IComponent
    {
        public BalancingDataOverrideConfig Data;
    }
}
