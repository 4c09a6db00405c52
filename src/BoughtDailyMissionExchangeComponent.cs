/*
 * State-context component carrying the DailyMissionGroup id of an exchange.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class BoughtDailyMissionExchangeComponent : Entitas.IComponent
{
    public DailyMissionGroup Id;
}
