/*
 * Declares eight field-less State-context components, which Entitas generates as boolean flags on
 * entities; nothing in them enforces an order or exclusivity between them.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class TransactionComponent : Entitas.IComponent
{
}

[State]
public sealed class TransactionBeginComponent : Entitas.IComponent
{
}

/// <summary>
/// Validated and NotValidated are independent flags; keeping at most one set is left to the code
/// that sets them.
/// </summary>
[State]
public sealed class TransactionValidatedComponent : Entitas.IComponent
{
}

[State]
public sealed class TransactionNotValidatedComponent : Entitas.IComponent
{
}

[State]
public sealed class TransactionProposeExchangeIfNeededComponent : Entitas.IComponent
{
}

[State]
public sealed class TransactionGrantedComponent : Entitas.IComponent
{
}

[State]
public sealed class TransactionCompleteComponent : Entitas.IComponent
{
}

[State]
public sealed class TransactionRequireConfirmationComponent : Entitas.IComponent
{
}
