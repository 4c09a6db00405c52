/*
 * Flag set on the world at startup and cleared by WorldEndlessCleanUpSystem.
 */
using Entitas;

[Game]
public sealed class EndlessInitialComponent : IComponent
{
}
