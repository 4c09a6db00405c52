/*
 * Defines State-context components for tutorial steps: a trigger list, step groups keyed by
 * string, a step queue, a field-less triggered flag, and six components each referencing a single
 * TutorialBaseStep.
 */
using Entitas.CodeGeneration.Attributes;
using Selrolor.MinisRun;
using System.Collections.Generic;

[State]
public sealed class TutorialTriggersListComponent : Entitas.IComponent
{
    /// <summary>
    /// Triggers are kept in a List, so they keep insertion order.
    /// </summary>
    public List<TutorialTrigger> Triggers;
}

[State]
public sealed class TutorialPossibleGroupsComponent : Entitas.IComponent
{
    /// <summary>
    /// Each string key maps to an ordered list of TutorialBaseStep entries.
    /// </summary>
    public Dictionary<string, List<TutorialBaseStep>> StepsGroups;
}

[State]
public sealed class TutorialTriggerTriggeredComponent : Entitas.IComponent
{
}   
       
[State]
public sealed class TutorialStepsQueueComponent : Entitas.IComponent
{
    /// <summary>
    /// Queue is first-in first-out, so steps leave in the order they were enqueued.
    /// </summary>
    public Queue<TutorialBaseStep> stepsQueue;
}

[State]
public sealed class TutorialActiveStepComponent : Entitas.IComponent
{
    /// <summary>
    /// Holds one step, separate from the queue.
    /// </summary>
    public TutorialBaseStep Step;
}

[State]
public sealed class TutorialStepEnableTriggeredComponent : Entitas.IComponent
{
    /// <summary>
    /// Enable and disable triggered components each carry one step, so both can coexist on
    /// different entities.
    /// </summary>
    public TutorialBaseStep TutorialStep;
}

[State]
public sealed class TutorialStepDisableTriggeredComponent : Entitas.IComponent
{
    public TutorialBaseStep TutorialStep;
}

[State]
public sealed class TutorialEnableStepComponent : Entitas.IComponent
{
    public TutorialBaseStep Step;
}

[State]
public sealed class TutorialSkipStepComponent : Entitas.IComponent
{
    public TutorialBaseStep Step;
}

[State]
public sealed class TutorialDisableStepComponent : Entitas.IComponent
{
    public TutorialBaseStep Step;
}          
