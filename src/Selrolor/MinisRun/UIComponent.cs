/*
 * UI-context components for the screen lifecycle: close and refresh flags, a dialog to set up, a
 * generic UI action flag, a scene-change request with its name and an initial-loading bool, and a
 * signal that a new scene has loaded.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [UI]
    public sealed class CloseScreenComponent : Entitas.IComponent { }
    [UI]
    public sealed class RefreshScreenComponent : Entitas.IComponent { }
    [UI]
    public sealed class SetupComponent : Entitas.IComponent
    {
        public BaseUI dialog;
    }
    [UI]
    public sealed class UIActionComponent : Entitas.IComponent {}

    [UI]
    public sealed class ChangeSceneComponent : Entitas.IComponent {
        public string Name;
        public bool InitialLoading;
    }

    [UI]
    public sealed class NewSceneLoadedComponent : Entitas.IComponent { }
}
