/*
 * State-context component that holds a list of country code strings.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[State]
public sealed class ValvaTorCountryCodes : IComponent {
  public List<string> codes;
}
