namespace Selrolor.MinisRun
{
    /// <summary>
    /// The outgame tutorial. Triggers are set before their change is announced; the target of a
    /// step is found before the systems that decorate it; progress is saved last, after every
    /// enable, disable and skip of the frame.
    /// </summary>
    public class TutorialManagerSystems : Feature
    {
        public TutorialManagerSystems(Contexts contexts) : base("Tutorial Manager Systems")
        {
            Add(new TutorialInitializeSystem(contexts));
            Add(new TutorialTriggerCharacterUpgradePossibleSystem(contexts));
            Add(new TutorialTriggerEndlessScreenDoneSystem(contexts));
            Add(new TutorialNotifyTriggersChangeSystem(contexts));
            Add(new TutorialSkipStepSystem(contexts));
            Add(new TutorialEnableStepSystem(contexts));

            Add(new TutorialFindTargetSystem(contexts));
            Add(new TutorialSafetyDisableStepSystem(contexts));
            Add(new TutorialAddTargetEventSystem(contexts));
            Add(new TutorialReplaceTargetEventSystem(contexts));
            Add(new TutorialHiglightTartgetSystem(contexts));
            Add(new TutorialMoveTargetToTopSystem(contexts));
            Add(new TutorialShowHandSystem(contexts));
            Add(new TutorialDisplayLockLayerSystem(contexts));

            Add(new TutorialShowScreenSystem(contexts));
            Add(new TutorialCloseScreenSystem(contexts));
            Add(new TutorialGoBackSystem(contexts));

            Add(new TutorialPassLevelSystem(contexts));
            Add(new TutorialSaveProgressSystem(contexts));
        }
    }
}
