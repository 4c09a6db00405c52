/*
 * Defines State-context price components: a field-less free flag, soft and hard currency amounts,
 * and character or companion part amounts that also name their character or companion by integer
 * id.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class FreePriceComponent : Entitas.IComponent
{
}

[State]
public sealed class SoftCurrnecyPriceComponent : Entitas.IComponent
{
    public int Amount;
}

[State] 
public sealed class HardCurrencyPriceComponent : Entitas.IComponent
{
    public int Amount;
}

[State]
public sealed class CharacterPartsPriceComponent : Entitas.IComponent
{
    /// <summary>
    /// The id says which character's parts the Amount counts.
    /// </summary>
    public int CharacterId;
    public int Amount;
}

[State]
public sealed class CompanionPartsPriceComponent : Entitas.IComponent
{
    /// <summary>
    /// The id says which companion's parts the Amount counts.
    /// </summary>
    public int CompanionId;
    public int Amount;
}
