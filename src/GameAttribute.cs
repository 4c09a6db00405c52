/*
 * Declares [Game], the attribute that puts components into the Entitas context named Game.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class GameAttribute : ContextAttribute {
    public GameAttribute() :base("Game") {
    }
}
