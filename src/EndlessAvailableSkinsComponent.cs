/*
 * Game-context component holding a list of Land values offered as skins.
 */
using System.Collections.Generic;
using Entitas;

[Game]
public sealed class EndlessAvailableSkinsComponent : IComponent
{
    public List<Land> AvailableSkins;
}
