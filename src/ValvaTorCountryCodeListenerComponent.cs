/*
 * UI-context component that holds a country code listener to be notified.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UI]
public sealed class ValvaTorCountryCodeListenerComponent : IComponent {
  public IO7SdkCountryCodeListener listener;
}
