/*
 * Game-context components: an asset name indexed for lookup, where several entities may share one
 * name; a load-async flag; and a Unity ResourceRequest with a callback, usable in both the Game
 * and UI contexts.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Game]
public sealed class AssetComponent : Entitas.IComponent
{
    [EntityIndex]
    public string name;
}

[Game]
public sealed class LoadAssetAsyncComponent : Entitas.IComponent { }

[Game] [UI]
public sealed class AsyncRequestComponent : Entitas.IComponent
{
    public ResourceRequest Request;
    public System.Action callback;
}
