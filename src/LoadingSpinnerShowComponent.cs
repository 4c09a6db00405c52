/*
 * UI-context requests to show or hide the loading spinner. The show request can also ask for
 * raycasts to be blocked.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[UI]
public sealed class LoadingSpinnerShowComponent : Entitas.IComponent {
    public bool blockRaycasts;
}

[UI]
public sealed class LoadingSpinnerHideComponent : Entitas.IComponent {}
