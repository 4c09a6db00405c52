/*
 * Entitas components for the State context that carry the parameters of single scripted steps: a
 * hand, a highlight, a lock layer, a target lookup, moving a target to the top, target event
 * actions, closing, showing or going back from screens, and passing a level. IntroDone alone
 * belongs to the UI context.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;

[State]
public sealed class ShowHandAcitonComponent : Entitas.IComponent
{
    public HandOptions Options;
}
[State]
public sealed class HiglightTargetActionComponent : Entitas.IComponent {
    public HighlightOptions Options;
}
[State]
public sealed class DisplayLockLayerActionComponent : Entitas.IComponent {
    public bool LayerTransparent;
}
[State]
public sealed class FindTargetActionComponent : Entitas.IComponent {
    public string TargetId;
}
[State]
public sealed class MoveTargetToTopActionComponent : Entitas.IComponent { }
[State]
public sealed class ReplaceTargetEventComponent : Entitas.IComponent {
    public TutorialAction[] EventActions;
}
[State]
public sealed class AddTargetEventComponent : Entitas.IComponent {
    public TutorialAction[] EventActions;
}
[State]
public sealed class CloseScreenActionComponent : Entitas.IComponent {
    public ScreenId screenId;
    public float delay;
}
[State]
public sealed class ShowScreenActionComponent : Entitas.IComponent {
    public ScreenId screenId;
    public float delay;
}
[State]
public sealed class GoBackActionComponent : Entitas.IComponent {
    public ScreenId ExpectedScreenId;
    public float Delay;
}
[State]
public sealed class PassLevelActionComponent : Entitas.IComponent {
    public TutorialOutgameLevel TutorialLevel;
}
/// <summary>
/// Marked [UI] rather than [State], so its generated flag exists on UI entities only.
/// </summary>
[UI]
public sealed class IntroDoneComponent : Entitas.IComponent {}
