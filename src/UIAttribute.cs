/*
 * Marks components for the Entitas context named "UI" in generated code.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class UIAttribute : ContextAttribute {
    public UIAttribute() :base("UI") {
    }
}
