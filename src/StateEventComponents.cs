/*
 * Data components of the State context, one for each kind of game event: an achievement, a custom
 * event, currency earned or spent, a purchase, a level completed or gained, content selected, and
 * a tutorial step begun or completed. The Entitas generator gives State entities add, replace and
 * remove methods for each component, with these fields as arguments.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class EventAchievementCompleteComponent : Entitas.IComponent
{
    public string achievementId;
}

[State]
public sealed class EventCustomComponent : Entitas.IComponent
{
    public string eid;
    public string gid;
    public string p1;
    public string p2;
    /// <summary>
    /// These fields are nullable, so p3, p4 and res can be left unset instead of reading as 0.
    /// </summary>
    public double? p3;
    public double? p4;
    public string p5;
    public double? res;
    public string jsonData;
    public bool isOnDemand;
}

[State]
public sealed class EventCustomSendComponent : Entitas.IComponent
{
    /// <summary>
    /// Holds a reference to a whole EventCustomComponent object, not copies of its fields.
    /// </summary>
    public EventCustomComponent component;
}

[State]
public sealed class EventEarnVirtualCurrencyComponent : Entitas.IComponent
{
    public string currencyId;
    public string gameplayId;
    public int currencyChange;
    public int currencyBalance;
}

[State]
public sealed class EventInAppPurchaseComponent : Entitas.IComponent
{
    public string productId;
    public string productName;
    public string currency;
    public int quantity;
    public int value;
}

[State]
public sealed class EventLevelCompleteComponent : Entitas.IComponent
{
    public string levelId;
}

[State]
public sealed class EventLevelUpComponent : Entitas.IComponent
{
    public string levelId;
}

[State]
public sealed class EventSelectContentComponent : Entitas.IComponent
{
    public string contentId;
}

[State]
public sealed class EventSpendVirtualCurrencyComponent : Entitas.IComponent
{
    public string currencyId;
    public string gameplayId;
    public int currencyChange;
    public int currencyBalance;
}

[State]
public sealed class EventTutorialBeginComponent : Entitas.IComponent
{
    public string stepId;
}

[State]
public sealed class EventTutorialCompleteComponent : Entitas.IComponent
{
    public string stepId;
}
