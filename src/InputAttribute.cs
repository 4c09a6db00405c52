/*
 * Attribute that assigns the types it decorates to the context named Input.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class InputAttribute : ContextAttribute {
    public InputAttribute() :base("Input") {
    }
}
