/*
 * Shared UI-context state: a unique UI marker, a map from screen type to its GameObject under a
 * root, the HUD dialog, the tutorial layer and the list of opened dialogs.
 */
using System;
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Selrolor.MinisRun
{
    [UI]
    [Unique]
    public sealed class UIComponent : Entitas.IComponent { }

    [UI]
    public sealed class ScreenMapComponent : Entitas.IComponent
    {
        public GameObject Root;
        public Dictionary<Type, GameObject> ScreenMap; 
    }

    [UI]
    public sealed class HUDComponent : Entitas.IComponent
    {
        public BaseDialog hud;
    }
    
    [UI]
    public sealed class TutorialLayerComponent : Entitas.IComponent
    {
        public TutorialLayer layer;
    }

    [UI]
    public sealed class OpenedScreensComponent : Entitas.IComponent
    {
        public List<BaseDialog> Dialogs;
    }
}
