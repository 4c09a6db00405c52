using System.Collections.Generic;
using Entitas;
using UnityEngine.SceneManagement;

namespace Selrolor.MinisRun
{
    /// <summary>
    /// Hands a scene change request to the scene's listener, which loads the scene. The scene that
    /// is left is kept as the last scene, the one the back button returns to. Until the new scene
    /// is loaded the UI does not count as loaded.
    /// </summary>
    public class ChangeSceneSystem : ReactiveSystem<UIEntity>
    {
        private readonly UIContext uiContext;
        private readonly StateContext stateContext;
        private readonly ISceneChangeRequestListener listener;

        public ChangeSceneSystem(Contexts contexts, ISceneChangeRequestListener listener) : base(contexts.uI)
        {
            uiContext = contexts.uI;
            stateContext = contexts.state;
            this.listener = listener;
        }

        protected override ICollector<UIEntity> GetTrigger(IContext<UIEntity> context)
        {
            return context.CreateCollector(UIMatcher.ChangeScene.Added());
        }

        protected override bool Filter(UIEntity entity)
        {
            return entity.hasChangeScene;
        }

        protected override void Execute(List<UIEntity> entities)
        {
            // The last request of the frame wins.
            ChangeSceneComponent request = entities[entities.Count - 1].changeScene;
            string sceneName = request.Name;
            bool initialLoading = request.InitialLoading;
            foreach (UIEntity e in entities)
            {
                e.Destroy();
            }

            uiContext.uIEntity.isNewSceneLoaded = false;

            StateEntity lastScene = stateContext.GetEntitiesWithName("LastScene").SingleEntity();
            lastScene.ReplaceStringData(SceneManager.GetActiveScene().name);
            lastScene.isToSave = true;

            listener.OnSceneChange(sceneName, initialLoading);
        }
    }
}
