/*
 * Game component carrying a Land skin plus its back, middle and front layer transforms.
 */
using Entitas;
using Sirenix.OdinInspector;
using UnityEngine;

[Game]
public sealed class EndlessNewSkinLoadedComponent : IComponent
{
	public Land Skin;
	public Transform BackLayer;
	public Transform MiddleLayer;
	public Transform FrontLayer;
}
