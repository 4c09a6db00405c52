/*
 * State-context component that holds one selected country code string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[State]
public sealed class ValvaTorSelectCountryCodeComponent : IComponent {
  public string countryCode;
}
