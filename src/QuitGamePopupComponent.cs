/*
 * Declares four field-less State-context components, each generated as its own flag on entities.
 */
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class RewardVideoBeginTransactionComponent : Entitas.IComponent
{
}

[State]
public sealed class QuitGamePopupShowComponent : Entitas.IComponent
{
}

[State]
public sealed class QuitGamePopupHideComponent : Entitas.IComponent
{
}

[State]
public sealed class QuitGameConfirmComponent : Entitas.IComponent
{
}
