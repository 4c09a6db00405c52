/*
 * Game component listing the Land values that have already been used as skins.
 */
using System.Collections.Generic;
using Entitas;

[Game]
public sealed class EndlessSkinsAlreadyUsedComponent : IComponent
{
	public List<Land> skinsAlreadyUsed;
}
