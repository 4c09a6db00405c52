/*
 * Game component holding back, middle and front layer transforms for a tunnel.
 */
using Entitas;
using Sirenix.OdinInspector;
using UnityEngine;

[Game]
public sealed class EndlessTunnelSkinComponent : IComponent
{
	public Transform BackLayer;
	public Transform MiddleLayer;
	public Transform FrontLayer;
}
