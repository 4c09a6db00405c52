/*
 * Holds SpecialOffersBalancingData entries keyed by integer on a State-context entity.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine.UI;

[State]
public sealed class SpecialOffersBalancingDataComponent : Entitas.IComponent
{
    public Dictionary<int, SpecialOffersBalancingData> Map;
}
