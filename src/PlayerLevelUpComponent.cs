/*
 * State-context component carrying an integer CurrentLevel on an entity.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[State]
public sealed class PlayerLevelUpComponent : Entitas.IComponent
{
    public int CurrentLevel;
}
