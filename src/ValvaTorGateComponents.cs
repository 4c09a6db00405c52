/*
 * State-context components for the age, gender and GDPR gates. They hold the gate and GDPR manager
 * objects. Flags mark each stage, from check and request through show and the consent answer to
 * done. Data components carry the year chosen at the age gate, the chosen gender, the ad provider
 * list, one provider's enabled state and the consent tool's show state. Entitas generates a
 * boolean is-property for each field-less flag.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using VALVATOR;
using VALVATOR.O7ADSDK;

[State]
public sealed class ValvaTorAgeGateDeciderComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorAgeGateManagerComponent : Entitas.IComponent
{
    public VALVATORGateManager Manager;
}

[State]
public sealed class ValvaTorAgeGateSelectedComponent : Entitas.IComponent
{
    /// <summary>
    /// A plain int year with no range check, so any value given is stored.
    /// </summary>
    public int year;
}

[State]
public sealed class ValvaTorAgeGateShowComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorForceAgeGateComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorForceCheckProcessedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorForceGdprComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGateDoneComponent : Entitas.IComponent
{
    /// <summary>
    /// newGameStarted travels with the done flag, so a reader learns both from one component.
    /// </summary>
    public bool newGameStarted;
}

[State]
public sealed class ValvaTorGdprAdProvidersComponent : Entitas.IComponent
{
    /// <summary>
    /// This is a List reference. Editing it in place does not replace the component, so no replace
    /// event fires.
    /// </summary>
    public List<AdProvider> providers;
}

[State]
public sealed class ValvaTorGdprAdProvidersFetchComponent : Entitas.IComponent
{
    public int mode;
}

[State]
public sealed class ValvaTorGdprAdProvidersSelectAllComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprAdProvidersSubmitSelectionComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprAdProvidersUnSelectAllComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprCheckComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprConsentAcceptedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprConsentDeclinedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprConsentMustShowComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprConsentPrefSelectedComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprConsentRequiredComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprConsentShowComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprDoneComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprEnableAdProviderComponent : Entitas.IComponent
{
    /// <summary>
    /// Holds one provider's id and its on or off choice. An entity can hold only one component of
    /// this type at a time, so several choices need several entities or successive replaces.
    /// </summary>
    public string providerId;
    public bool isEnabled;
}

[State]
public sealed class ValvaTorGdprManagerComponent : Entitas.IComponent
{
    public VALVATOR.VALVATORGdprManager manager;
}

[State]
public sealed class ValvaTorGdprProvidersSendRequestComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprRequestComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprShowAdProvidersSelectionComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprShowConsentToolComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprShowConsentToolTypeComponent : Entitas.IComponent
{
    public GDPRShowState state;
}

[State]
public sealed class ValvaTorGdprShowDeciderComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGdprShowFromSettingComponent : Entitas.IComponent { }

[State]
public sealed class ValvaTorGenderGateSelectedComponent : Entitas.IComponent
{
    /// <summary>
    /// Stores VALVATORGateManager's nested Gender enum directly.
    /// </summary>
    public VALVATOR.VALVATORGateManager.Gender gender;
}

[State]
public sealed class ValvaTorGenderGateShowComponent : Entitas.IComponent { }
