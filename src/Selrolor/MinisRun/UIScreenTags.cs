using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Empty tag components mark the entity of the screen that is open.
    /// </summary>
    [UI]
    public sealed class RelayPlayerScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class RestorePlayerScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class WorldSelectScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class CharacterSelectScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class ChestShopScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class ShopScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class LandsPreviewScreenComponent: Entitas.IComponent { }

    /// <summary>
    /// The name lacks the Component suffix, so the generated members will not follow the usual
    /// naming.
    /// </summary>
    [UI]
    public sealed class WinChestOnResultScreen : Entitas.IComponent {}
    [UI]
    public sealed class ChestRevealScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class AbilityPopupComponent: Entitas.IComponent { }
    [UI]
    public sealed class HomeScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class CompanionSelectScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class SettingsScreenComponent: Entitas.IComponent { }
    [UI]
    public sealed class EndScreenShowComponent: Entitas.IComponent { }
}
