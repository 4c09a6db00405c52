/*
 * Marks components for the Entitas context named "State" in generated code.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class StateAttribute : ContextAttribute {
    public StateAttribute() :base("State") {
    }
}
