/*
 * Game-context component holding a TutorialStep, a StopTime flag and two float x positions.
 */
using Entitas;using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class TutorialPlayStepComponent : IComponent
{
    public TutorialStep Step;
    public bool StopTime;
    public float StartPosX;
    public float EndPosX;
}
