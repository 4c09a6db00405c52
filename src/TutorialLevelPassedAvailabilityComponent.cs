/*
 * UI-context component holding a listener object typed by interface.
 */
using Entitas.CodeGeneration.Attributes;

[UI]
public sealed class TutorialLevelPassedAvailabilityComponent : Entitas.IComponent
{
    public ITutorialLevelPassedAvailibilityListener Listener;
}
