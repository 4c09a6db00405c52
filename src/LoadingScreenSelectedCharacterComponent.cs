/*
 * Singleton State component; [Unique] keeps one integer characterId in the context.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[State]
[Unique]
public sealed class LoadingScreenSelectedCharacterComponent : Entitas.IComponent
{
    public int characterId;
}
