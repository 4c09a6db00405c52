/*
 * Reacts to each UI entity that gains the IntialSceneDecider component and picks the first scene
 * to load. During intro time it sets world 0 and endless-run gameplay in the shared settings and
 * targets "ingame"; otherwise it targets "homeScreen". It then queues a ChangeScene entity and
 * marks the trigger entity destroyed.
 */
using System.Collections.Generic;

using Entitas;
namespace Selrolor.MinisRun
{
    public class InitialSceneDeciderSystem : ReactiveSystem<UIEntity>

    {
        private readonly UIContext uiContext;

        public InitialSceneDeciderSystem(Contexts context) : base(context.uI)
        {
            uiContext = context.uI;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.IntialSceneDecider);
        }

        protected override bool Filter(UIEntity entity)
        {
            return true;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            foreach (var e in entities)
            {
                string targetScene;
                if (GameIntroHelper.IsIntroTime())
                {
                    // The settings are written before the ChangeScene request below is created, so
                    // they are already in place when that request exists.
                    SettingsService.SettingsSO.WorldIndex = 0;
                    SettingsService.SettingsSO.GameplayType = GameplayType.EndlessRun;
                    targetScene = "ingame";
                }
                else
                {
                    bool playAgainFromLevelEnd = TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.PlayAgain)
                                             && !TutorialHelpers.IsTutorialLevelUnlocked(TutorialOutgameLevel.SelectCharacter);

                    targetScene = "homeScreen";
                }

                // Each trigger entity gets its own new UI entity for the scene request, so two
                // trigger entities in one batch queue two scene changes.
                uiContext.CreateEntity().AddChangeScene(targetScene, true);

                e.isDestroyed = true;
            }
        }
    }
}
