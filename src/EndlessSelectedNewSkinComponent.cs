/*
 * Game component holding the single Land value picked as the new skin.
 */
using Entitas;

[Game]
public sealed class EndlessSelectedNewSkinComponent : IComponent
{
	public Land SelectedSkin;
}
